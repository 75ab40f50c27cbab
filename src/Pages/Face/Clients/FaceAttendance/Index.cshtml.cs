/*
 * Prepares the attendance page. It builds a month drop-down holding the current month and the
 * eleven before it, as "yyyy-M" strings, and records the current month in that same format. It
 * also creates a default filter for the client id taken from the query, covering one month back to
 * today, and sets a fixed default department label. The attendance settings are read only so their
 * count can be logged. MyFilter carries the page's filter fields; its Days, Month and other fields
 * are not set here.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Globalization;
using Zalvotia.Ics.Face.Clients;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Authorization;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Logging;
using System.ComponentModel.DataAnnotations;
using Zalvotia.Ics.Face.Clients.Dtos;

namespace Zalvotia.Ics.Face.Web.Pages.Face.Clients.FaceAttendance
{
    public class IndexModel : FacePageModel
    {
        public List<string> LastTwelveMonths { get; private set; }
        public string CurrentMonth { get; private set; }
        public string CurrentDepartment { get; private set; }

        public MyFilter Filter { get; set; }

        /// <summary>
        /// Filter holder whose Display names label the department, employee type and employee name
        /// fields in the view.
        /// </summary>
        public class MyFilter
        {
            public Guid? ClientId { get; set; }

            public DateTime? StartTime { get; set; }
            public DateTime? EndTime { get; set; }

            [Display(Name = "FaceRecordDepartmentName")]
            public Guid? DepartmentId { get; set; }

            [Display(Name = "FaceRecordEmployeeTypeName")]
            public Guid? EmployeeTypeId { get; set; }

            [Display(Name = "FaceRecordEmployeeName")]
            public string? EmployeeName { get; set; }

            public int Days { get; set; }

            public string? Month { get; set; }
        }

        private readonly IFaceAttendanceSettingAppService _service;
        public IndexModel(IFaceAttendanceSettingAppService service)
        {
            _service = service;
        }

        public virtual async Task OnGetAsync([FromQuery] Guid? clientId)
        {
            var result = await _service.GetAllListAsync();
            var settingCount = result.Items.Count;
            Logger.LogError($"IndexModel AttendanceSettings List length: {settingCount}");
            // 考勤统计 的月份下拉框
            CurrentMonth = DateTime.Now.ToString("yyyy-M", CultureInfo.InvariantCulture);
            LastTwelveMonths = GetLastTwelveMonths();

            // AddMonths(-1) clamps the day to the length of the earlier month. From the 31st,
            // landing in a 30-day month, StartTime falls on the 30th.
            Filter = new MyFilter
            {
                ClientId = clientId,
                StartTime = DateTime.Today.AddMonths(-1),
                EndTime = DateTime.Today,
            };

            CurrentDepartment = "厂部";

        }

        private List<string> GetLastTwelveMonths()
        {
            List<string> months = new List<string>();
            // The current time is read once, and each pass steps back exactly one month. Index 0
            // is the current month and index 11 is eleven months earlier. Stepping back from month
            // 1 crosses into month 12 of the previous year. Day clamping from a 31st changes only
            // the day, so no month is skipped or repeated.
            DateTime currentDate = DateTime.Now;

            for (int i = 0; i < 12; i++)
            {
                months.Add(currentDate.ToString("yyyy-M", CultureInfo.InvariantCulture));
                currentDate = currentDate.AddMonths(-1);
            }
            return months;
        }



    }
}
