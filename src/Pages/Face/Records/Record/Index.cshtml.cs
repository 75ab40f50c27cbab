/*
 * Prepares the combined record page for one product module named in the route. The module code
 * picks a module provider that decides whether groups are shown, which extra flags are visible,
 * and which client groups belong to the module. Clients are fetched for the same code, while
 * employee types and departments are loaded without a module filter. Every dropdown list gets a
 * blank first entry, and the filter carries the module code and visibility flags as hidden fields
 * so they travel with the form back to the server.
 */
using Zalvotia.Ics.Face.Clients;
using Zalvotia.Ics.Face.Enums;
using Zalvotia.Ics.Face.Units;
using Zalvotia.Ics.OrganizationUnit.Localization;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.DependencyInjection;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Zalvotia.Ics.OrganizationUnit.Departments;
using Zalvotia.Ics.OrganizationUnit.Employees;
using Zalvotia.Ics.Face.Web.Units;

namespace Zalvotia.Ics.Face.Web.Pages.Face.Records.Record;

public class IndexModel : FacePageModel
{
    private readonly IFaceClientAppService _clientService;
    private readonly IFaceClientGroupAppService _clientGroupService;
    private readonly IEmployeeTypeAppService _employeeTypeAppService;
    private readonly IDepartmentAppService _departmentAppService;

    public string ModuleName { get; set; }
    
    /// <summary>
    /// 是否显示群组列表
    /// </summary>
    public bool ShowGroupList { get; set; }

    /// <summary>
    /// 群组列表
    /// </summary>
    public List<SelectListItem> ClientGroupList { get; set; }

    /// <summary>
    /// 客户端列表
    /// </summary>
    public List<SelectListItem> ClientList { get; set; }

    /// <summary>
    /// 员工类型列表
    /// </summary>
    public List<SelectListItem> EmployeeTypes { get; set; }

    /// <summary>
    /// 员工部门列表
    /// </summary>
    public List<SelectListItem> Departments { get; set; }
    public MyFilter Filter { get; set; }

    public IndexModel(IFaceClientAppService clientService,
        IFaceClientGroupAppService clientGroupService,
        IEmployeeTypeAppService employeeTypeAppService,
        IDepartmentAppService departmentAppService)
    {
        _clientService = clientService;
        _clientGroupService = clientGroupService;
        _employeeTypeAppService = employeeTypeAppService;
        _departmentAppService = departmentAppService;
    }

    /// <summary>
    /// 显示的数据包含归属这个产品下的信息（包括客户端、组、扩展的员工、部门类型名称）
    /// </summary>
    /// <param name="moduleCode">产品编号</param>
    /// <returns></returns>
    public virtual async Task OnGetAsync([FromRoute] string moduleCode)
    {
        // The filter is created first because the module branch below writes its visibility flags.
        Filter = new MyFilter()
        { 
            ModuleCode = moduleCode
        };

        // With no module code the group list stays empty, and ShowGroupList and the three
        // visibility flags stay false.
        if (!string.IsNullOrEmpty(moduleCode))
        {
            // The factory is resolved only when a code is present; GetRequiredService throws if no
            // factory is registered.
            var faceModuleOptionsFactory = LazyServiceProvider.GetRequiredService<IFaceModuleOptionsFactory>();
            var provider = faceModuleOptionsFactory.Create(moduleCode);

            // 获取当前产品是否显示分组
            ShowGroupList = provider.ShowGroupList;

            // 获取模块的设置
            var settings = await provider.GetSettingsAsync();
            Filter.TemparetureVisible = settings.TemperatureVisible;
            Filter.HealthVisible = settings.HealthVisible;
            Filter.KQExportVisible = settings.KQExportVisible;

            // 获取产品模块对应的群组id
            var groupIds = await provider.GetClientGroupIdListAsync();

            // All groups are fetched and only those whose id is in the module's list are kept, so
            // module ids with no matching group are dropped silently.
            var groups = (await _clientGroupService.GetAllListAsync()).Items.Where(i => groupIds.Contains(i.Id)).ToList();
            ClientGroupList = groups.Select(item =>
                        new SelectListItem(item.Name, item.Id.ToString())).ToList();
        }
        else
        {
            ClientGroupList = new List<SelectListItem>();
        }

        // This is inserted after both branches so the group list always starts with a blank
        // option, even when it has no other entries.
        ClientGroupList.Insert(0, new SelectListItem("", ""));

        // 获取对应产品模块的客户端信息
        var clients = (await _clientService.GetAllListAsync(moduleCode)).Items;
        ClientList = clients.Select(x =>
                new SelectListItem(text: x.Name, value: x.Id.ToString()))
                .ToList();
        // The client list is fetched for moduleCode even when it is null or empty, since the call
        // sits outside the branch above.
        ClientList.Insert(0, new SelectListItem("", ""));

        // 获取员工类型
        var employeeTypes = await _employeeTypeAppService.GetAllListAsync();
        EmployeeTypes = employeeTypes.Select(item => new SelectListItem(item.Name, item.Id.ToString())).ToList();
        EmployeeTypes.Insert(0, new SelectListItem("", ""));

        // 获取部门
        var departments = await _departmentAppService.GetAllListAsync();
        Departments = departments.Select(item => new SelectListItem(item.Name, item.Id.ToString())).ToList();
        Departments.Insert(0, new SelectListItem("", ""));

        // The default range covers the last seven days plus today: StartTime is midnight seven
        // days ago and EndTime is 23:59:59 today, one second before the next midnight, so records
        // from the whole current day fall inside it.
        Filter.StartTime = DateTime.Today.AddDays(-7);
        Filter.EndTime = DateTime.Today.AddDays(1).AddSeconds(-1);
    }

    public class MyFilter
    {
        /// <summary>
        /// 模块编号
        /// </summary>
        [HiddenInput]
        [BindProperty(SupportsGet = true)]
        public string ModuleCode { get; set; }

        /// <summary>
        /// These hidden flags are copied from the module settings; SupportsGet lets them bind from
        /// the query string on GET requests as well as on posts.
        /// </summary>
        [HiddenInput]
        [BindProperty(SupportsGet = true)]
        public bool TemparetureVisible { get; set; }

        [HiddenInput]
        [BindProperty(SupportsGet = true)]
        public bool HealthVisible { get; set; }

        [HiddenInput]
        [BindProperty(SupportsGet = true)]
        public bool KQExportVisible { get; set; }

        [Display(Name = "FaceRecordEmployeeName")]
        public string EmployeeName { get; set; }

        [Display(Name = "FaceRecordGroupId")]
        public Guid? GroupId { get; set; }

        [Display(Name = "FaceRecordClientName")]
        public Guid? ClientId { get; set; }

        /// <summary>
        /// Unlike the other record filters, these dates are not nullable, so they always carry a
        /// value.
        /// </summary>
        public DateTime StartTime { get; set; }

        public DateTime EndTime { get; set; }

        [Display(Name = "FaceRecordIsStranger")]
        public FaceRecordStrangerType StrangerType { get; set; }

        /// <summary>
        /// 部门类型id
        /// </summary>
        [DisplayName("FaceRecordDepartmentName")]
        public Guid? DepartmentId { get; set; }

        /// <summary>
        /// 雇员类型id
        /// </summary>
        [DisplayName("FaceRecordEmployeeTypeName")]
        public Guid? EmployeeTypeId { get; set; }
    }
}
