/*
 * Builds the record page for one client group: it loads the group's clients into a dropdown list
 * and seeds a filter with the group id and a one month date range. ClientList must be filled
 * before the form renders, since the filter's client field reads its options from that property by
 * name.
 */
using Zalvotia.Ics.Face.Clients;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.AspNetCore.Mvc.UI.Bootstrap.TagHelpers.Form;

namespace Zalvotia.Ics.Face.Web.Pages.Face.Records.GroupRecord;

public class IndexModel : FacePageModel
{
    private readonly IFaceClientAppService _clientService;

    public MyFilter Filter { get; set; }
    public List<SelectListItem> ClientList { get; set; }

    public IndexModel(IFaceClientAppService clientService)
    {
        _clientService = clientService;
    }

    /// <summary>
    /// 分组的相关记录
    /// </summary>
    /// <param name="groupId">群组ID</param>
    /// <returns></returns>
    public virtual async Task OnGetAsync([FromQuery] Guid groupId)
    {
        {
            // Each client of the group becomes an option whose text is its name and whose value is
            // its id as a string.
            var clients = await _clientService.GetGroupListAsync(groupId);
            ClientList = clients.Items.Select(i =>
                new SelectListItem(
                    text: i.Name,
                    value: i.Id.ToString()))
                    .ToList();
            // A blank first option lets the user pick no client, so the dropdown does not default
            // to the group's first client.
            ClientList.Insert(0, new SelectListItem("", ""));
        }

        Filter = new MyFilter
        {
            GroupId = groupId,
            StartTime = DateTime.Today.AddMonths(-1),
            EndTime = DateTime.Today
        };
    }

    public class MyFilter
    {
        public Guid? GroupId { get; set; }

        /// <summary>
        /// The options come from the page model's ClientList property, which is looked up by this
        /// name.
        /// </summary>
        [Display(Name = "FaceRecordClientId")]
        [SelectItems(nameof(ClientList))]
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
