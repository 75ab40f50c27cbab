/*
 * Backs the client copy edit dialog. On GET it loads the record by Id and maps it into the form.
 * On POST it maps the form to an update DTO and saves it under that Id.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.Face.Clients;
using Zalvotia.Ics.Face.Clients.Dtos;
using Zalvotia.Ics.Face.Web.Pages.Face.Clients.FaceClientCopy.ViewModels;
using Microsoft.AspNetCore.Mvc;

namespace Zalvotia.Ics.Face.Web.Pages.Face.Clients.FaceClientCopy;

public class EditModalModel : FacePageModel
{
    /// <summary>
    /// The Id is bound from the query string on GET and rendered hidden so that POST carries it
    /// back.
    /// </summary>
    [HiddenInput]
    [BindProperty(SupportsGet = true)]
    public Guid Id { get; set; }

    [BindProperty]
    public EditFaceClientCopyViewModel ViewModel { get; set; }

    private readonly IFaceClientCopyAppService _service;

    public EditModalModel(IFaceClientCopyAppService service)
    {
        _service = service;
    }

    public virtual async Task OnGetAsync()
    {
        FaceClientCopyDto dto = await _service.GetAsync(Id);
        ViewModel = ObjectMapper.Map<FaceClientCopyDto, EditFaceClientCopyViewModel>(dto);
    }

    public virtual async Task<IActionResult> OnPostAsync()
    {
        UpdateFaceClientCopyDto mapped = ObjectMapper.Map<EditFaceClientCopyViewModel, UpdateFaceClientCopyDto>(ViewModel);
        await _service.UpdateAsync(Id, mapped);
        return NoContent();
    }
}
