using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;
using System;
using Zalvotia.Ics.Face.Clients;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.ComponentModel.DataAnnotations;

namespace Zalvotia.Ics.Face.Web.Pages.Face.Authorizations.FaceEmployeeAuthorization
{
    /// <summary>
    /// Resolves a bind id to its face terminal and forwards to that terminal's employee
    /// authorization list.
    /// </summary>
    public class BindModel : PageModel
    {
        private readonly IFaceClientAppService _faceClientAppService;

        [BindProperty(SupportsGet = true)]
        [HiddenInput]
        public Guid BindId { get; set; } = Guid.Empty;

        public BindModel(IFaceClientAppService faceClientAppService)
        {
            _faceClientAppService = faceClientAppService;
        }

        public async Task<IActionResult> OnGetAsync()
        {
            var client = await _faceClientAppService.GetByBindIdAsync(BindId);
            // When no terminal matches, the page itself is rendered instead of redirecting; a
            // missing bind id arrives as Guid.Empty.
            if (client is not null)
            {
                return Redirect($"/Face/Authorizations/FaceEmployeeAuthorization?clientId={client.Id}");
            }

            return Page();
        }
    }
}
