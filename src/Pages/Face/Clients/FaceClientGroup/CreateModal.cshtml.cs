/*
 * Backs the client group create dialog with a POST handler only. It maps the bound form to a
 * CreateUpdateFaceClientGroupDto, creates the group through the service and answers 204.
 */
using System.Threading.Tasks;
using Zalvotia.Ics.Face.Clients;
using Zalvotia.Ics.Face.Clients.Dtos;
using Zalvotia.Ics.Face.Web.Pages.Clients.FaceClientGroup.ViewModels;
using Microsoft.AspNetCore.Mvc;

namespace Zalvotia.Ics.Face.Web.Pages.Clients.FaceClientGroup;

public class CreateModalModel : FacePageModel
{
    private readonly IFaceClientGroupAppService _service;

    public CreateModalModel(IFaceClientGroupAppService service)
    {
        _service = service;
    }
    [BindProperty]
    public CreateEditFaceClientGroupViewModel ViewModel { get; set; }

    public virtual async Task<IActionResult> OnPostAsync()
    {
        CreateUpdateFaceClientGroupDto mapped = ObjectMapper.Map<CreateEditFaceClientGroupViewModel, CreateUpdateFaceClientGroupDto>(ViewModel);
        await _service.CreateAsync(mapped);
        return NoContent();
    }
}
