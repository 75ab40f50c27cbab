/*
 * Prepares the attendance record filter. It builds a month dropdown covering the current month and
 * the eleven before it, and a department dropdown with a blank first entry. The filter defaults to
 * the current month and to the first department the service returns. Filter has no BindProperty,
 * so its values come only from this handler and not from the request.
 */
using Microsoft.AspNetCore.Mvc.Rendering;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;
using Zalvotia.Ics.OrganizationUnit.Departments;
using Zalvotia.Ics.OrganizationUnit.Departments.Dtos;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Mvc;
using System.ComponentModel;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Volo.Abp.Application.Dtos;

namespace Zalvotia.Ics.Face.Web.Pages.Face.Records.Attendance;

public class IndexModel : FacePageModel
{
    public List<SelectListItem> MonthList { get; set; }
    public List<SelectListItem> Departments { get; set; }

    public MyFilter Filter { get; set; }

    private readonly IDepartmentAppService _departmentAppService;

    public IndexModel(
        IDepartmentAppService departmentAppService
    )
    {
        _departmentAppService = departmentAppService;
    }

    /// <summary>
    /// Holds the two filter fields. Each field is rendered as a dropdown whose options come from
    /// the page property named in SelectItems.
    /// </summary>
    public class MyFilter
    {
        [SelectItems(nameof(MonthList))]
        [DisplayName("FaceRecordMonthly")]
        public string Monthly { get; set; }

        [SelectItems(nameof(Departments))]
        [DisplayName("FaceRecordDepartmentName")]
        public Guid? DepartmentId { get; set; }
    }

    public async virtual Task OnGetAsync([FromRoute] string moduleCode)
    {
        this.Filter = new MyFilter
        {
            Monthly = DateTime.Today.ToString("yyyy-MM")
        };

        this.MonthList = new List<SelectListItem>();

        // Each entry is computed from Today, not from the previous entry, so a late day of the
        // month cannot drift. A March today gives March back to the previous April, and only the
        // month is formatted.
        for (var i = 0; i < 12; i++)
        {
            string name = DateTime.Today.AddMonths(-i).ToString("yyyy-MM");
            this.MonthList.Add(new SelectListItem(name, name));
        }

        List<DepartmentDto> departments = await _departmentAppService.GetAllListAsync();

        if (departments.Count > 0)
        {
            this.Departments = new List<SelectListItem>();

            foreach (var item in departments)
            {
                this.Departments.Add(new SelectListItem(item.Name, item.Id.ToString()));
            }

            // Filter was created just above without a DepartmentId, so this branch always picks
            // the first department.
            if (this.Filter.DepartmentId == null)
            {
                this.Filter.DepartmentId = departments.First().Id;
            }
        }
        else
        {
            // An empty list is still created so that the blank entry can be inserted below.
            this.Departments = new List<SelectListItem>();
        }

        // Both branches allocate Departments, so this insert cannot hit a null list, and the blank
        // option always comes first.
        Departments.Insert(0, new SelectListItem("", ""));
    }
}
