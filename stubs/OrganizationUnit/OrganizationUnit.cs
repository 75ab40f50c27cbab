// Stand-in for the maker's OrganizationUnit module: departments, employee types and employees read
// from the "OrganizationUnit" section of the settings, and the employee query page base.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.AspNetCore.Mvc.UI.RazorPages;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Modularity;
using Zalvotia.Ics.OrganizationUnit.Departments;
using Zalvotia.Ics.OrganizationUnit.Departments.Dtos;
using Zalvotia.Ics.OrganizationUnit.Employees;
using Zalvotia.Ics.OrganizationUnit.Employees.Dtos;
using Zalvotia.Ics.OrganizationUnit.Enums;

namespace Zalvotia.Ics.OrganizationUnit.Enums
{
    public enum EmployeeGender
    {
        Male = 0,
        Female = 1
    }
}

namespace Zalvotia.Ics.OrganizationUnit.Localization
{
    public class OrganizationUnitResource
    {
    }
}

namespace Zalvotia.Ics.OrganizationUnit.Departments.Dtos
{
    public class DepartmentDto
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public bool IsAdmin { get; set; }
        public int Index { get; set; }
    }
}

namespace Zalvotia.Ics.OrganizationUnit.Employees.Dtos
{
    public class EmployeeTypeDto
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
    }

    public class EmployeeDto
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public Guid DepartmentId { get; set; }
        public Guid TypeId { get; set; }
        public EmployeeGender Gender { get; set; }
    }
}

namespace Zalvotia.Ics.OrganizationUnit
{
    public abstract class SettingsListAppService
    {
        private readonly IConfiguration _configuration;

        protected SettingsListAppService(IConfiguration configuration)
        {
            _configuration = configuration;
        }

        protected Task<List<T>> ReadAsync<T>(string name) =>
            Task.FromResult(_configuration.GetSection("OrganizationUnit:" + name).Get<List<T>>() ?? new List<T>());
    }
}

namespace Zalvotia.Ics.OrganizationUnit.Departments
{
    public interface IDepartmentAppService
    {
        Task<List<DepartmentDto>> GetAllListAsync();
    }

    public class DepartmentAppService : SettingsListAppService, IDepartmentAppService, ITransientDependency
    {
        public DepartmentAppService(IConfiguration configuration) : base(configuration)
        {
        }

        public Task<List<DepartmentDto>> GetAllListAsync() => ReadAsync<DepartmentDto>("Departments");
    }
}

namespace Zalvotia.Ics.OrganizationUnit.Employees
{
    public interface IEmployeeTypeAppService
    {
        Task<List<EmployeeTypeDto>> GetAllListAsync();
    }

    public interface IEmployeeAppService
    {
        Task<List<EmployeeDto>> GetAllListAsync();
    }

    public class EmployeeTypeAppService : SettingsListAppService, IEmployeeTypeAppService, ITransientDependency
    {
        public EmployeeTypeAppService(IConfiguration configuration) : base(configuration)
        {
        }

        public Task<List<EmployeeTypeDto>> GetAllListAsync() => ReadAsync<EmployeeTypeDto>("EmployeeTypes");
    }

    public class EmployeeAppService : SettingsListAppService, IEmployeeAppService, ITransientDependency
    {
        public EmployeeAppService(IConfiguration configuration) : base(configuration)
        {
        }

        public Task<List<EmployeeDto>> GetAllListAsync() => ReadAsync<EmployeeDto>("Employees");
    }
}

namespace Zalvotia.Ics.OrganizationUnit.Web
{
    public class OrganizationUnitWebSharedModule : AbpModule
    {
    }
}

namespace Zalvotia.Ics.OrganizationUnit.Web.Pages.OrganizationUnit.Employees.Employee
{
    public class EmployeeQueryPageModel : AbpPageModel
    {
        private readonly IDepartmentAppService _departmentAppService;
        private readonly IEmployeeTypeAppService _employeeTypeAppService;

        public List<DepartmentDto> DepartmentList { get; set; }
        public List<EmployeeTypeDto> EmployeeTypeList { get; set; }
        public List<EmployeeDto> EmployeeList { get; set; }

        public EmployeeQueryPageModel(IDepartmentAppService departmentAppService, IEmployeeTypeAppService employeeTypeAppService)
        {
            _departmentAppService = departmentAppService;
            _employeeTypeAppService = employeeTypeAppService;
        }

        public virtual async Task OnGetAsync()
        {
            DepartmentList = await _departmentAppService.GetAllListAsync();
            EmployeeTypeList = await _employeeTypeAppService.GetAllListAsync();
            EmployeeList = await LazyServiceProvider.GetRequiredService<IEmployeeAppService>().GetAllListAsync();
        }
    }
}
