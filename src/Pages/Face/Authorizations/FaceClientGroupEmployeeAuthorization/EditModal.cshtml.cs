/*
 * Loads one authorization record into the edit modal and saves changes back to it. The GET handler
 * fetches the DTO by Id and maps it into ViewModel for the form. The POST handler maps the posted
 * ViewModel to an update DTO and sends it with the same Id, which the form carries back separately
 * from ViewModel.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.Face.Authorizations;
using Zalvotia.Ics.Face.Authorizations.Dtos;
using Zalvotia.Ics.Face.Web.Pages.Face.Authorizations.FaceClientGroupEmployeeAuthorization.ViewModels;
using Microsoft.AspNetCore.Mvc;

namespace Zalvotia.Ics.Face.Web.Pages.Face.Authorizations.FaceClientGroupEmployeeAuthorization;

public class EditModalModel : FacePageModel
{
    /// <summary>
    /// SupportsGet lets Id bind from the request on GET as well as on POST, and HiddenInput has the
    /// form render it as a hidden field, which is how the POST receives the Id that OnGetAsync
    /// loaded.
    /// </summary>
    [HiddenInput]
    [BindProperty(SupportsGet = true)]
    public Guid Id { get; set; }

    [BindProperty]
    public EditFaceClientGroupEmployeeAuthorizationViewModel ViewModel { get; set; }
    private readonly IFaceClientGroupEmployeeAuthorizationAppService _service;

    public EditModalModel(IFaceClientGroupEmployeeAuthorizationAppService service)
    {
        _service = service;
    }

    public virtual async Task OnGetAsync()
    {
        var faceClientGroupEmployeeAuthorizationDto = await _service.GetAsync(Id);
        ViewModel = ObjectMapper.Map<FaceClientGroupEmployeeAuthorizationDto, EditFaceClientGroupEmployeeAuthorizationViewModel>(faceClientGroupEmployeeAuthorizationDto);
    }

    public virtual async Task<IActionResult> OnPostAsync()
    {
        // The edit view model has no Id of its own, so the record to update is chosen only by the
        // page's Id property.
        var x = ObjectMapper.Map<EditFaceClientGroupEmployeeAuthorizationViewModel, UpdateFaceClientGroupEmployeeAuthorizationDto>(ViewModel);

        await _service.UpdateAsync(Id, x);

        return NoContent();

    }

}
