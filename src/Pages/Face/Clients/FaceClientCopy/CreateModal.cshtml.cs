/*
 * Backs the client copy create dialog with a POST handler only. It maps the bound form to a
 * CreateFaceClientCopyDto, calls the copy service and answers 204 with no body.
 */
using System.Threading.Tasks;
using Zalvotia.Ics.Face.Clients;
using Zalvotia.Ics.Face.Clients.Dtos;
using Zalvotia.Ics.Face.Web.Pages.Face.Clients.FaceClientCopy.ViewModels;
using Microsoft.AspNetCore.Mvc;

namespace Zalvotia.Ics.Face.Web.Pages.Face.Clients.FaceClientCopy;

public class CreateModalModel : FacePageModel
{
    private readonly IFaceClientCopyAppService _service;

    public CreateModalModel(IFaceClientCopyAppService service)
    {
        _service = service;
    }

    [BindProperty]
    public CreateFaceClientCopyViewModel ViewModel { get; set; }

    public virtual async Task<IActionResult> OnPostAsync()
    {
        CreateFaceClientCopyDto mapped = ObjectMapper.Map<CreateFaceClientCopyViewModel, CreateFaceClientCopyDto>(ViewModel);
        await _service.CreateAsync(mapped);
        return NoContent();
    }
}
