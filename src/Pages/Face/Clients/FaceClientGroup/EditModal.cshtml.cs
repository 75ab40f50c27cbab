/*
 * Backs the client group edit dialog. On GET it loads the group by Id and maps it into the shared
 * create/edit form. On POST it maps the form back and updates that Id.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.Face.Clients;
using Zalvotia.Ics.Face.Clients.Dtos;
using Zalvotia.Ics.Face.Web.Pages.Clients.FaceClientGroup.ViewModels;
using Microsoft.AspNetCore.Mvc;

namespace Zalvotia.Ics.Face.Web.Pages.Clients.FaceClientGroup;

public class EditModalModel : FacePageModel
{
    /// <summary>
    /// The Id is bound from the query string on GET and kept as a hidden field so that the POST
    /// updates the same group.
    /// </summary>
    [HiddenInput]
    [BindProperty(SupportsGet = true)]
    public Guid Id { get; set; }

    [BindProperty]
    public CreateEditFaceClientGroupViewModel ViewModel { get; set; }

    private readonly IFaceClientGroupAppService _service;

    public EditModalModel(IFaceClientGroupAppService service)
    {
        _service = service;
    }

    public virtual async Task OnGetAsync()
    {
        FaceClientGroupDto dto = await _service.GetAsync(Id);
        ViewModel = ObjectMapper.Map<FaceClientGroupDto, CreateEditFaceClientGroupViewModel>(dto);
    }

    public virtual async Task<IActionResult> OnPostAsync()
    {
        CreateUpdateFaceClientGroupDto mapped = ObjectMapper.Map<CreateEditFaceClientGroupViewModel, CreateUpdateFaceClientGroupDto>(ViewModel);
        await _service.UpdateAsync(Id, mapped);
        return NoContent();
    }
}
