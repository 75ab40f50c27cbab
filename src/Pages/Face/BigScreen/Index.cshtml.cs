/*
 * Supplies data for the big-screen page. It loads every department, drops the admin ones and sorts
 * the rest by Index for the view. When a GroupId arrives with the request, it also fetches that
 * client group and exposes its name. Without a GroupId, no group lookup happens and GroupName
 * stays null.
 */
using Microsoft.AspNetCore.Mvc;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Zalvotia.Ics.OrganizationUnit.Departments.Dtos;
using Zalvotia.Ics.OrganizationUnit.Departments;
using Zalvotia.Ics.OrganizationUnit.Employees.Dtos;
using Zalvotia.Ics.OrganizationUnit.Employees;
using Zalvotia.Ics.Face.Clients;
using Zalvotia.Ics.Face.Clients.Dtos;
using System.ComponentModel.DataAnnotations;


namespace Zalvotia.Ics.Face.Web.Pages.Face.BigScreen
{

    public class IndexModel : FacePageModel
    {
        private readonly IDepartmentAppService _departmentAppService;

        private readonly IFaceClientGroupAppService _groupService;

        /// <summary>
        /// Nullable, so a request without this value leaves it null and skips the group lookup
        /// below.
        /// </summary>
        [BindProperty(SupportsGet = true)]
        [HiddenInput]
        public Guid? GroupId { get; set; }

        public string? GroupName { get; set; }

        public List<DepartmentDto> DepartmentList { get; set; }


        public IndexModel(
            IDepartmentAppService departmentAppService,
            IFaceClientGroupAppService groupService)
        {
            _departmentAppService = departmentAppService;
            _groupService = groupService;
        }

        public virtual async Task OnGetAsync()
        {
            var departments = await _departmentAppService.GetAllListAsync();

            // Admin departments are removed, then the rest are sorted ascending by Index. For
            // example, Index values 3, 1, 2 come out as 1, 2, 3. OrderBy is stable, so departments
            // with equal Index keep the order the service returned.
            DepartmentList = departments
                .Where(i => !i.IsAdmin)
                .OrderBy(i => i.Index)
                .ToList();

            if (GroupId is not null)
            {
                var faceClientGroupDto = await _groupService.GetAsync((Guid)GroupId);

                // Name is read straight from the returned group, with no null check on the dto.
                GroupName = faceClientGroupDto.Name;
            }

        }
    }
}
