/*
 * Handles the create modal's form post: the bound ViewModel is mapped to a create DTO and passed
 * to the authorization app service, and the page answers with an empty response instead of
 * rendering anything back.
 */
using System.Threading.Tasks;
using Zalvotia.Ics.Face.Authorizations;
using Zalvotia.Ics.Face.Authorizations.Dtos;
using Zalvotia.Ics.Face.Web.Pages.Face.Authorizations.FaceClientGroupEmployeeAuthorization.ViewModels;
using Microsoft.AspNetCore.Mvc;

namespace Zalvotia.Ics.Face.Web.Pages.Face.Authorizations.FaceClientGroupEmployeeAuthorization;

public class CreateModalModel : FacePageModel
{
    private readonly IFaceClientGroupEmployeeAuthorizationAppService _service;

    [BindProperty]
    public CreateFaceClientGroupEmployeeAuthorizationViewModel ViewModel { get; set; }

    public CreateModalModel(IFaceClientGroupEmployeeAuthorizationAppService service)
    {
        _service = service;
    }

    public virtual async Task<IActionResult> OnPostAsync()
    {
        var x = ObjectMapper.Map<CreateFaceClientGroupEmployeeAuthorizationViewModel, CreateFaceClientGroupEmployeeAuthorizationDto>(ViewModel);

        await _service.CreateAsync(x);

        // NoContent returns HTTP 204 with no body, so after a successful create nothing is
        // re-rendered from this handler.
        return NoContent();

    }

}
