/*
 * Handles the post from the employee picker. For each submitted employee id, it creates an
 * authorization record that pairs that employee with the ClientId bound from the request, and then
 * answers 204. No result is returned per employee.
 */
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Zalvotia.Ics.Face.Authorizations;
using Zalvotia.Ics.Face.Authorizations.Dtos;
using Zalvotia.Ics.OrganizationUnit.Employees;
using Microsoft.AspNetCore.Mvc;
using Zalvotia.Ics.OrganizationUnit.Web.Pages.OrganizationUnit.Employees.Employee;
using Zalvotia.Ics.OrganizationUnit.Departments;
using Zalvotia.Ics.OrganizationUnit.Employees.Dtos;


namespace Zalvotia.Ics.Face.Web.Pages.Face.Authorizations.FaceEmployeeAuthorization.SelectEmployee
{
    [Authorize]
    public class IndexModel : EmployeeQueryPageModel
    {
        private readonly IFaceEmployeeAuthorizationAppService _service;
        public IndexModel(
            IFaceEmployeeAuthorizationAppService service,
            IDepartmentAppService departmentAppService,
            IEmployeeTypeAppService employeeTypeAppService
            ) : base(departmentAppService, employeeTypeAppService)
        {
            _service = service;
        }

        [BindProperty(SupportsGet = true)]
        [HiddenInput]
        public Guid ClientId { get; set; }

        public virtual async Task<IActionResult> OnPostAsync(Guid[] employeeIds)
        {
            // Ids are created one at a time, in the order they were submitted. A repeated id gets
            // its own CreateAsync call. An empty array creates nothing and still returns 204. If
            // one call throws, the ids after it are not attempted.
            foreach (var e in employeeIds)
            {
                var dto = new CreateUpdateFaceEmployeeAuthorizationDto
                {
                    EmployeeId = e,
                    ClientId = ClientId
                };
                await _service.CreateAsync(dto);
            }
            // Returns 204 with no body, so the caller gets no page back.
            return NoContent();
        }

    }
}
