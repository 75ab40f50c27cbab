/*
 * Backs the face client create dialog. On GET it fills the group list through the base class and
 * starts an empty form. On POST it maps the bound form to a create DTO, calls the client service
 * and answers 204.
 */
using System.Threading.Tasks;
using Zalvotia.Ics.Face.Clients;
using Zalvotia.Ics.Face.Clients.Dtos;
using Zalvotia.Ics.Face.Web.Pages.Face.Clients.FaceClient.ViewModels;
using Microsoft.AspNetCore.Mvc;

namespace Zalvotia.Ics.Face.Web.Pages.Face.Clients.FaceClient;

public class CreateModalModel : FaceClientPageModel
{
    private readonly IFaceClientAppService _service;

    public CreateModalModel(IFaceClientAppService service)
    {
        _service = service;
    }

    [BindProperty]
    public CreateEditFaceClientViewModel ViewModel { get; set; }

    public override async Task OnGetAsync()
    {
        // This call must run first so that GroupList exists for the GroupId dropdown.
        await base.OnGetAsync();

        ViewModel = new CreateEditFaceClientViewModel();
    }

    public virtual async Task<IActionResult> OnPostAsync()
    {
        CreateUpdateFaceClientDto mapped = ObjectMapper.Map<CreateEditFaceClientViewModel, CreateUpdateFaceClientDto>(ViewModel);
        await _service.CreateAsync(mapped);
        return NoContent();
    }
}
