/*
 * Checks the face dashboard pages (Home, HomeV2, the big screen, the image modal) and the record
 * and attendance filter forms. Most tests fetch pages from a fresh FaceHost and read the options
 * of named selects or the values of named inputs. Groups and devices are created through the app
 * services first. Departments and employee types come from the host's OrganizationUnit settings,
 * so their names and order in the expected lists follow those settings. One test builds
 * FaceModuleOptionsItem values directly and resolves IFaceModuleOptionsFactory from the host to
 * check module setting defaults.
 */
using System;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;
using Zalvotia.Ics.Face.Clients;
using Zalvotia.Ics.Face.Clients.Dtos;
using Zalvotia.Ics.Face.Units;
using Zalvotia.Ics.Face.Web.Units;

namespace Zalvotia.Ics.Face.Web.Tests;

public class DashboardAndRecordTests
{
    /// <summary>
    /// Returns the text of each option inside the first select whose name attribute is exactly the
    /// given name, in page order. The outer pattern is lazy and Singleline, so it stops at the
    /// first &lt;/select&gt; even across lines. When no such select exists, the failed match gives
    /// an empty group and the result is an empty array. For &lt;select
    /// name="Filter.ClientId"&gt;&lt;option
    /// value=""&gt;&lt;/option&gt;&lt;option&gt;闸机1&lt;/option&gt;&lt;/select&gt; the result is
    /// ["", "闸机1"].
    /// </summary>
    private static string[] Options(string page, string name) =>
        Regex.Matches(Regex.Match(page, $"<select[^>]*name=\"{Regex.Escape(name)}\"[^>]*>(.*?)</select>", RegexOptions.Singleline).Groups[1].Value,
            "<option[^>]*>([^<]*)</option>").Select(m => m.Groups[1].Value).ToArray();

    [Fact]
    public async Task Home_ListsTheGroupsWithTheirRecordsAndBigScreen()
    {
        await using var host = new FaceHost();
        var group = await host.Service<IFaceClientGroupAppService>().CreateAsync(new CreateUpdateFaceClientGroupDto { Name = "东门" });

        // The home page must list each group by name with links to its record page and its big
        // screen, both keyed by the group id.
        var page = await host.GetAsync("/Face/Home");
        Assert.Contains("东门", page);
        Assert.Contains($"/Face/Records/GroupRecord?groupId={group.Id}", page);
        Assert.Contains($"/Face/BigScreen?groupId={group.Id}", page);
    }

    [Fact]
    public async Task HomeV2AndBigScreen_ShowTheNonAdminDepartmentsInIndexOrder()
    {
        await using var host = new FaceHost();
        var group = await host.Service<IFaceClientGroupAppService>().CreateAsync(new CreateUpdateFaceClientGroupDto { Name = "东门" });

        // Carriage returns are stripped so the check holds with either line ending. The expected
        // text pins both the order, 行政部 before 生产部, and the eight-space indent between the items.
        Assert.Contains("<li>行政部</li>\n        <li>生产部</li>", (await host.GetAsync("/Face/HomeV2")).Replace("\r", ""));
        var screen = await host.GetAsync($"/Face/BigScreen?groupId={group.Id}");
        Assert.Contains("<h2>大屏 东门</h2>", screen);
        Assert.Contains("<li>行政部</li>\n        <li>生产部</li>", screen.Replace("\r", ""));
        // 厂部 must not appear on the screen, although the record filters below list it among the
        // departments.
        Assert.DoesNotContain("<li>厂部</li>", screen);
        // Without a groupId the big screen still renders, with an empty group name after 大屏.
        Assert.Contains("<h2>大屏 </h2>", await host.GetAsync("/Face/BigScreen"));
    }

    [Fact]
    public async Task BigScreen_RefusesAUserWithoutItsPermission()
    {
        // This host grants only Face.Home, so the big screen must answer 403. The raw client is
        // used so that the status code can be read.
        await using var host = FaceHost.WithPermissions("Face.Home");
        Assert.Equal(HttpStatusCode.Forbidden, (await host.Client.GetAsync("/Face/BigScreen")).StatusCode);
    }

    [Fact]
    public async Task ImageModal_ShowsTheImage()
    {
        await using var host = new FaceHost();
        // The url query value becomes the image source as given.
        Assert.Contains("<img src=\"/faces/1.png\"", await host.GetAsync("/Face/ImageModal?url=/faces/1.png"));
    }

    [Fact]
    public async Task DeviceAndGroupRecordFilters_StartFromTheirDeviceOrGroup()
    {
        await using var host = new FaceHost();
        var group = await host.Service<IFaceClientGroupAppService>().CreateAsync(new CreateUpdateFaceClientGroupDto { Name = "东门" });
        var clients = host.Service<IFaceClientAppService>();
        var inGroup = await clients.CreateAsync(new CreateUpdateFaceClientDto { Name = "闸机1", GroupId = group.Id });
        await clients.CreateAsync(new CreateUpdateFaceClientDto { Name = "闸机2" });

        // The device record page carries the device id in a Filter.ClientId input, so its filter
        // starts on that device.
        Assert.Contains($"name=\"Filter.ClientId\" value=\"{inGroup.Id}\"", await host.GetAsync($"/Face/Records/FaceRecord?clientId={inGroup.Id}"));
        var page = await host.GetAsync($"/Face/Records/GroupRecord?groupId={group.Id}");
        // The group record page offers only the blank option and the devices of that group; 闸机2,
        // which has no group, is left out.
        Assert.Equal(new[] { "", "闸机1" }, Options(page, "Filter.ClientId"));
        // The group id travels in a Filter.GroupId input.
        Assert.Contains($"name=\"Filter.GroupId\" value=\"{group.Id}\"", page);
    }

    [Fact]
    public async Task ModuleRecordFilter_OffersTheModulesGroupsDevicesAndFlags()
    {
        await using var host = new FaceHost();
        var groups = host.Service<IFaceClientGroupAppService>();
        var canteen = await groups.CreateAsync(new CreateUpdateFaceClientGroupDto { Name = "食堂区" });
        var gate = await groups.CreateAsync(new CreateUpdateFaceClientGroupDto { Name = "大门区" });
        var clients = host.Service<IFaceClientAppService>();
        await clients.CreateAsync(new CreateUpdateFaceClientDto { Name = "食堂机", GroupId = canteen.Id, ModuleCode = "Canteen" });
        await clients.CreateAsync(new CreateUpdateFaceClientDto { Name = "大门机", GroupId = gate.Id, ModuleCode = "Gate" });

        // GetUrl gives the record page of the Canteen module. Its group and device lists keep only
        // those tied to a Canteen device, so 大门区 and 大门机 are absent.
        var page = await host.GetAsync(FaceWebPageHelper.GetUrl("Canteen"));
        Assert.Equal(new[] { "", "食堂区" }, Options(page, "Filter.GroupId"));
        Assert.Equal(new[] { "", "食堂机" }, Options(page, "Filter.ClientId"));
        // Employee types and departments come from the settings, each list after a blank option
        // and in the order shown.
        Assert.Equal(new[] { "", "正式员工", "临时工" }, Options(page, "Filter.EmployeeTypeId"));
        Assert.Equal(new[] { "", "厂部", "生产部", "行政部" }, Options(page, "Filter.DepartmentId"));
        // The module's flags are rendered as inputs named Filter.TemparetureVisible and
        // Filter.KQExportVisible, spelled as the page names them. Canteen shows temperature and
        // hides the KQ export.
        Assert.Matches("name=\"Filter.TemparetureVisible\" value=\"True\"", page);
        Assert.Matches("name=\"Filter.KQExportVisible\" value=\"False\"", page);
        // The default range runs from seven days before today at 00:00:00.000 to today at
        // 23:59:59.000, so the whole current day is included.
        Assert.Contains($"value=\"{DateTime.Today.AddDays(-7):yyyy-MM-dd}T00:00:00.000\"", page);
        Assert.Contains($"value=\"{DateTime.Today:yyyy-MM-dd}T23:59:59.000\"", page);

        // The plain Record page has no group select, so Options returns an empty array. Its device
        // list holds every device, in the order they were created.
        var all = await host.GetAsync("/Face/Records/Record");
        Assert.Empty(Options(all, "Filter.GroupId"));
        Assert.Equal(new[] { "", "食堂机", "大门机" }, Options(all, "Filter.ClientId"));
    }

    [Fact]
    public async Task ModuleSettings_PreferTheAsyncFunctionAndDefaultWithoutOne()
    {
        // A temperatureVisible value given to the constructor comes back through GetSettingsAsync
        // when no function is supplied.
        var sync = new FaceModuleOptionsItem("A", "A", temperatureVisible: true);
        // The function receives a settings object and returns it with only KQExportVisible turned
        // on, so temperature and health stay false.
        var async = new FaceModuleOptionsItem("B", "B", s => { s.KQExportVisible = true; return Task.FromResult(s); });
        Assert.True((await sync.GetSettingsAsync()).TemperatureVisible);
        var settings = await async.GetSettingsAsync();
        Assert.Equal((false, false, true), (settings.TemperatureVisible, settings.HealthVisible, settings.KQExportVisible));

        await using var host = new FaceHost();
        // A module code the factory does not know still yields options, with the group list hidden
        // and temperature off, while Canteen shows its group list.
        var unknown = host.Service<IFaceModuleOptionsFactory>().Create("Unknown");
        Assert.False(unknown.ShowGroupList);
        Assert.False((await unknown.GetSettingsAsync()).TemperatureVisible);
        Assert.True(host.Service<IFaceModuleOptionsFactory>().Create("Canteen").ShowGroupList);
    }

    [Fact]
    public async Task MonthlyAttendanceFilter_StartsAtThisMonthAndTheFirstDepartment()
    {
        await using var host = new FaceHost();
        var page = await host.GetAsync("/Face/Records/Attendance");

        // The month select lists this month and the eleven before it, newest first, formatted as
        // yyyy-MM, with this month selected.
        Assert.Equal(Enumerable.Range(0, 12).Select(i => DateTime.Today.AddMonths(-i).ToString("yyyy-MM")), Options(page, "Filter.Monthly"));
        Assert.Contains($"selected=\"selected\">{DateTime.Today:yyyy-MM}</option>", page);
        Assert.Equal(new[] { "", "厂部", "生产部", "行政部" }, Options(page, "Filter.DepartmentId"));
        // The department select has a blank option first but starts on 厂部, the first department
        // after it.
        Assert.Contains("selected=\"selected\">厂部</option>", page);
    }
}
