/*
 * Two page models for employee face authorization. BindModel looks up a face client by BindId; if
 * one is found it redirects to the authorization list with that client's id in the query string,
 * and otherwise it renders its own page. IndexModel requires an authenticated user. It runs the
 * base employee-query setup, then loads the client named by ClientId. The redirect's clientId
 * parameter is what fills ClientId, which links the two pages.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;
using System;
using Zalvotia.Ics.Face.Clients;
using Microsoft.AspNetCore.Mvc.Rendering;
using System.ComponentModel.DataAnnotations;
using Microsoft.AspNetCore.Authorization;
using Zalvotia.Ics.OrganizationUnit.Employees;
using Zalvotia.Ics.OrganizationUnit.Web.Pages.OrganizationUnit.Employees.Employee;
using Zalvotia.Ics.OrganizationUnit.Departments;
using Zalvotia.Ics.Face.Clients.Dtos;

namespace Zalvotia.Ics.Face.Web.Pages.Face.Authorizations.FaceEmployeeAuthorization
{
    public class BindModel : PageModel
    {
        private readonly IFaceClientAppService _faceClientAppService;

        /// <summary>
        /// SupportsGet lets a GET request fill this value. When the request carries no value it
        /// stays Guid.Empty, and Guid.Empty is still passed to the lookup.
        /// </summary>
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
            // The clientId query parameter in the redirect is bound by IndexModel.ClientId, so the
            // list page opens already scoped to the found client.
            if (client is not null)
            {
                return Redirect($"/Face/Authorizations/FaceEmployeeAuthorization?clientId={client.Id}");
            }

            return Page();
        }
    }

    [Authorize]
    public class IndexModel : EmployeeQueryPageModel
    {
        private readonly IFaceClientAppService _faceClientAppService;
        public IndexModel(
            IDepartmentAppService departmentAppService,
            IEmployeeTypeAppService employeeTypeAppService,
            IFaceClientAppService faceClientAppService) : base(departmentAppService, employeeTypeAppService)
        {
            _faceClientAppService = faceClientAppService;
        }

        /// <summary>
        /// SupportsGet makes the clientId query string bind on GET. If the parameter is missing,
        /// this stays Guid.Empty and is still used for the client lookup.
        /// </summary>
        [BindProperty(SupportsGet = true)]
        [HiddenInput]
        public Guid ClientId { get; set; }

        public bool? IsFailed { get; set; }

        //供页面使用--保存记录的Id来找列表
        public FaceClientDto Client { get; set; } = null!;

        public override async Task OnGetAsync()
        {
            // The base query setup runs first, and the client is loaded after it.
            await base.OnGetAsync();
            // A null result is replaced with an empty dto, so the view can read Client without a
            // null check.
            Client = await _faceClientAppService.GetAsync(ClientId) ?? new FaceClientDto();
        }
    }
}
