/*
 * Sets up the filter for the face record list page, optionally narrowed to one client passed in
 * the query string, with a default date range that ends today.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Threading.Tasks;
using Zalvotia.Ics.Face.Clients;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;

namespace Zalvotia.Ics.Face.Web.Pages.Face.Records.FaceRecord;

public class IndexModel : FacePageModel
{
    private readonly IFaceClientAppService _clientService;

    public MyFilter Filter { get; set; }

    public IndexModel(IFaceClientAppService clientService)
    {
        _clientService = clientService;
    }

    public virtual async Task OnGetAsync([FromQuery] Guid? clientId)
    {
        // The default window runs from midnight on the same day one month ago to midnight today,
        // e.g. any request on the 15th gives the 15th of last month through the 15th at 00:00; a
        // missing clientId leaves ClientId null.
        Filter = new MyFilter
        {
            ClientId = clientId,
            StartTime = DateTime.Today.AddMonths(-1),
            EndTime = DateTime.Today
        };
    }

    public class MyFilter
    {
        public Guid? ClientId { get; set; }

        public DateTime? StartTime { get; set; }

        public DateTime? EndTime { get; set; }

        /// <summary>
        /// 部门类型id
        /// </summary>
        [Display(Name = "FaceRecordDepartmentName")]
        public Guid? DepartmentId { get; set; }

        /// <summary>
        /// 雇员类型id
        /// </summary>
        [Display(Name = "FaceRecordEmployeeTypeName")]
        public Guid? EmployeeTypeId { get; set; }

        /// <summary>
        /// 员工姓名
        /// </summary>
        [Display(Name = "FaceRecordEmployeeName")]
        public string EmployeeName { get; set; }
    }
}
