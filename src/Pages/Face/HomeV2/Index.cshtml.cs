/*
 * Supplies the HomeV2 view with the departments that are not marked admin.
 */
using Zalvotia.Ics.OrganizationUnit.Departments;
using Zalvotia.Ics.OrganizationUnit.Departments.Dtos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc.RazorPages;

namespace Zalvotia.Ics.Face.Web.Pages.Face.HomeV2;

public class IndexModel : PageModel
{
    private readonly IDepartmentAppService _departmentAppService;

    public List<DepartmentDto> DepartmentList { get; set; }

    public IndexModel(
        IDepartmentAppService departmentAppService
    )
    {
        _departmentAppService = departmentAppService;
    }

    public async virtual Task OnGetAsync()
    {
        var departments = await _departmentAppService.GetAllListAsync();
        // Keeps only departments with IsAdmin false and sorts them by Index in ascending order.
        // For example, Index values 3 and 1 produce 1, 3, and equal values keep the order the
        // service returned.
        DepartmentList = departments.Where(i => i.IsAdmin == false).OrderBy(i=> i.Index).ToList();
    }
}
