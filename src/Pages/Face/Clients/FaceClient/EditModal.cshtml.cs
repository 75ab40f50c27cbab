/*
 * Backs the face client edit dialog. On GET it fills the group list, loads the client by Id and
 * maps it into the form. On POST it maps the form back to a DTO and updates the same Id.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.Face.Clients;
using Zalvotia.Ics.Face.Clients.Dtos;
using Zalvotia.Ics.Face.Web.Pages.Face.Clients.FaceClient.ViewModels;
using Microsoft.AspNetCore.Mvc;

namespace Zalvotia.Ics.Face.Web.Pages.Face.Clients.FaceClient;

public class EditModalModel : FaceClientPageModel
{
    private readonly IFaceClientAppService _service;

    public EditModalModel(IFaceClientAppService service)
    {
        _service = service;
    }

    /// <summary>
    /// The Id is read from the query string on GET and rendered as a hidden field, so the POST
    /// targets the same record.
    /// </summary>
    [HiddenInput]
    [BindProperty(SupportsGet = true)]
    public Guid Id { get; set; }

    [BindProperty]
    public CreateEditFaceClientViewModel ViewModel { get; set; }

    public override async Task OnGetAsync()
    {
        // Runs before the mapping so that the dropdown options are ready when the form renders.
        await base.OnGetAsync();

        FaceClientDto dto = await _service.GetAsync(Id);
        ViewModel = ObjectMapper.Map<FaceClientDto, CreateEditFaceClientViewModel>(dto);
    }

    public virtual async Task<IActionResult> OnPostAsync()
    {
        CreateUpdateFaceClientDto mapped = ObjectMapper.Map<CreateEditFaceClientViewModel, CreateUpdateFaceClientDto>(ViewModel);
        await _service.UpdateAsync(Id, mapped);
        return NoContent();
    }
}
