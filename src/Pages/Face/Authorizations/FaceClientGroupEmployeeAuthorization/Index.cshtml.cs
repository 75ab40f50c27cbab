/*
 * Prepares the authorization list page. On GET it fetches client groups, departments and employee
 * types and turns each into select-list options whose text is the name and whose value is the id
 * as a string. The filter object binds from the query string on GET, and its SelectItems
 * attributes point the form at these lists by property name, so the lists must be filled before
 * the page renders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.ComponentModel.DataAnnotations;
using Zalvotia.Ics.Face.Authorizations;
using Zalvotia.Ics.Face.Authorizations.Dtos;
using Zalvotia.Ics.Face.Clients;
using Zalvotia.Ics.Face.Clients.Dtos;
using Zalvotia.Ics.OrganizationUnit.Departments;
using Zalvotia.Ics.OrganizationUnit.Departments.Dtos;
using Zalvotia.Ics.OrganizationUnit.Employees;
using Zalvotia.Ics.OrganizationUnit.Employees.Dtos;
using Zalvotia.Ics.OrganizationUnit.Enums;
using Volo.Abp.Application.Dtos;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.Face.Web.Pages.Face.Authorizations.FaceClientGroupEmployeeAuthorization;

public class IndexModel : FacePageModel
{
    /// <summary>
    /// Filled only in OnGetAsync; the filter's SelectItems attributes refer to these three lists by
    /// name, so a rename must be matched there.
    /// </summary>
    public List<SelectListItem> GroupList { get; set; }
    public List<SelectListItem> DepartmentList { get; set; }
    public List<SelectListItem> EmployeeTypeList { get; set; }
    [BindProperty(SupportsGet = true)]
    public FaceClientGroupEmployeeAuthorizationFilterInput FaceClientGroupEmployeeAuthorizationFilter { get; set; }

    /// <summary>
    /// The app services are resolved on demand through the page's lazy service provider rather than
    /// injected through the constructor.
    /// </summary>
    private IFaceClientGroupAppService ClientGroupService => LazyServiceProvider.LazyGetRequiredService<IFaceClientGroupAppService>();
    private IDepartmentAppService DepartmentAppService => LazyServiceProvider.LazyGetRequiredService<IDepartmentAppService>();
    private IEmployeeTypeAppService EmployeeTypeAppService => LazyServiceProvider.LazyGetRequiredService<IEmployeeTypeAppService>();
    public virtual async Task OnGetAsync()
    {
        var groupList = await ClientGroupService.GetAllListAsync();
        // The group service's result exposes Items, while the department and type results are
        // enumerated directly. No blank option is inserted here, so the group dropdown offers no
        // empty choice.
        GroupList = groupList.Items.Select(x => new SelectListItem(x.Name, x.Id.ToString())).ToList();
        var departmentList = await DepartmentAppService.GetAllListAsync();
        DepartmentList = departmentList.Select(x => new SelectListItem(x.Name, x.Id.ToString())).ToList();
        // The blank first option, with empty text and value, lets the user leave the department
        // unfiltered; an empty value binds to a null DepartmentId.
        DepartmentList.Insert(0, new SelectListItem("", ""));
        var typeList = await EmployeeTypeAppService.GetAllListAsync();
        EmployeeTypeList = typeList.Select(x => new SelectListItem(x.Name, x.Id.ToString())).ToList();
        EmployeeTypeList.Insert(0, new SelectListItem("", ""));

    }
    /// <summary>
    /// Every criterion is nullable or a string, so one the user leaves unset binds as null instead
    /// of a default value such as Guid.Empty.
    /// </summary>
    public class FaceClientGroupEmployeeAuthorizationFilterInput
    {
        [SelectItems(nameof(GroupList))]
        [Display(Name = "FaceClientGroupEmployeeAuthorizationGroupId")]
        public Guid? GroupId { get; set; }
        [SelectItems(nameof(DepartmentList))]
        [Display(Name = "FaceClientGroupEmployeeAuthorizationDepartmentId")]
        public Guid? DepartmentId { get; set; }
        [SelectItems(nameof(EmployeeTypeList))]
        [Display(Name = "FaceClientGroupEmployeeAuthorizationTypeId")]
        public Guid? TypeId { get; set; }
        [Display(Name = "FaceClientGroupEmployeeAuthorizationGender")]
        public EmployeeGender? Gender { get; set; }
        [Display(Name = "FaceClientGroupEmployeeAuthorizationName")]
        public string Name { get; set; }
        [Display(Name = "FaceClientGroupEmployeeAuthorizationCode")]
        public string Code { get; set; }
    }
}
