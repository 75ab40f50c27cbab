/*
 * Lets the user pick employees to add to one client group. The employee query setup for GET comes
 * from the base class, after which the group's details are loaded for display. GroupId binds from
 * the query on GET and from a hidden field on POST. The POST handler creates one authorization per
 * selected employee id and returns 204.
 */
using System;
using System.Threading.Tasks;
using Zalvotia.Ics.Face.Authorizations;
using Zalvotia.Ics.Face.Authorizations.Dtos;
using Zalvotia.Ics.Face.Clients;
using Zalvotia.Ics.Face.Clients.Dtos;
using Zalvotia.Ics.OrganizationUnit.Departments;
using Zalvotia.Ics.OrganizationUnit.Employees;
using Zalvotia.Ics.OrganizationUnit.Web.Pages.OrganizationUnit.Employees.Employee;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Face.Web.Pages.Face.Authorizations.FaceClientGroupEmployeeAuthorization.SelectEmployee;

[Authorize]
public class IndexModel : EmployeeQueryPageModel
{
    private readonly IFaceClientGroupEmployeeAuthorizationAppService _service;
    private readonly IFaceClientGroupAppService _groupService;

    [HiddenInput]
    [BindProperty(SupportsGet = true)]
    public Guid GroupId { get; set; }

    public FaceClientGroupDto GroupInfo { get; set; }

    public IndexModel
    (
        IFaceClientGroupEmployeeAuthorizationAppService service,
        IDepartmentAppService departmentAppService,
        IEmployeeTypeAppService employeeTypeAppService,
        IFaceClientGroupAppService groupService
    ) : base(departmentAppService, employeeTypeAppService)
    {
        _service = service;
        _groupService = groupService;
    }

   

    public override async Task OnGetAsync()
    {
        // The base GET runs first so its query setup is done before the group details are added.
        await base.OnGetAsync();
        GroupInfo = await _groupService.GetAsync(GroupId);
    }

    /// <summary>
    /// Creates are awaited one at a time in array order; an empty array creates nothing and still
    /// returns 204, and a repeated id is sent to CreateAsync once for each occurrence.
    /// </summary>
    public virtual async Task<IActionResult> OnPostAsync(Guid[] employeeIds)
    {
        foreach (var empId in employeeIds) {
            await _service.CreateAsync(new CreateFaceClientGroupEmployeeAuthorizationDto()
            {
                EmployeeId = empId,
                GroupId = this.GroupId,
            });
        }


        return NoContent();
    }
}
