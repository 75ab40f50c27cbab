/*
 * Covers the device administration pages: face-client groups, devices, device copies, and the
 * attendance month and time settings. Each test posts ViewModel. form fields to a CreateModal or
 * EditModal of a fresh FaceHost. It then reads the result back through the matching app service or
 * checks what the index and edit pages render. Edits send the record id both in the query string
 * and as a plain Id field. The attendance tests also pin the month list format and that attendance
 * times are kept as a single row.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;
using Zalvotia.Ics.Face.Clients;
using Zalvotia.Ics.Face.Clients.Dtos;

namespace Zalvotia.Ics.Face.Web.Tests;

public class DevicePageTests
{
    /// <summary>
    /// Creates a group through its create modal, expecting 204, then finds its id by name among all
    /// groups. Single fails if the name is missing or repeated, so a test must give each group a
    /// distinct name. Every group made here has interval 5 and remark r.
    /// </summary>
    private static async Task<Guid> CreateGroupAsync(FaceHost host, string name)
    {
        Assert.Equal(HttpStatusCode.NoContent, (await host.PostFormAsync("/Face/Clients/FaceClientGroup/CreateModal",
            ("ViewModel.Name", name), ("ViewModel.Interval", "5"), ("ViewModel.Remark", "r"))).StatusCode);
        return (await host.Service<IFaceClientGroupAppService>().GetAllListAsync()).Items.Single(g => g.Name == name).Id;
    }

    [Fact]
    public async Task Groups_AreCreatedListedAndEdited()
    {
        await using var host = new FaceHost();
        await CreateGroupAsync(host, "东门");
        var id = await CreateGroupAsync(host, "西门");

        // The edit modal is prefilled with the stored name.
        Assert.Contains("value=\"西门\"", await host.GetAsync($"/Face/Clients/FaceClientGroup/EditModal?id={id}"));
        // Renaming 西门 to 北门 with interval 9 must update that row in place. Afterwards 西门 is gone
        // from the list, while 东门 keeps 5 and r.
        await host.PostFormAsync($"/Face/Clients/FaceClientGroup/EditModal?id={id}",
            ("Id", id.ToString()), ("ViewModel.Name", "北门"), ("ViewModel.Interval", "9"), ("ViewModel.Remark", "改"));

        var list = await host.GetAsync("/Face/Clients/FaceClientGroup");
        Assert.Contains("<td>东门</td><td>5</td><td>r</td>", list);
        Assert.Contains("<td>北门</td><td>9</td><td>改</td>", list);
        Assert.DoesNotContain("西门", list);
        // Each group row links to choosing employees for the group and to its records, both keyed
        // by id.
        Assert.Contains($"SelectEmployee?groupId={id}", list);
        Assert.Contains($"/Face/Records/GroupRecord?groupId={id}", list);
    }

    [Fact]
    public async Task Devices_AreCreatedListedAndEditedWithTheirGroup()
    {
        await using var host = new FaceHost();
        var groupId = await CreateGroupAsync(host, "东门");
        // A new device starts with no group: the blank option, labelled 全部区域, is selected.
        Assert.Contains("<option value=\"\" selected=\"selected\">全部区域</option>", await host.GetAsync("/Face/Clients/FaceClient/CreateModal"));

        await host.PostFormAsync("/Face/Clients/FaceClient/CreateModal", ("ViewModel.Name", "闸机1"), ("ViewModel.ClientType", "FaceTemperature"),
            ("ViewModel.DeviceNo", "D01"), ("ViewModel.GroupId", groupId.ToString()), ("ViewModel.Direction", "Out"), ("ViewModel.ModuleCode", "Canteen"));

        var client = (await host.Service<IFaceClientAppService>().GetAllListAsync(null)).Items.Single();
        // Whitespace between tags is collapsed so the row check ignores layout. The list shows the
        // client type FaceTemperature as 人脸测温终端, after the name and before the device number.
        Assert.Contains("<tr><td>闸机1</td><td>人脸测温终端</td><td>D01</td>", Regex.Replace(await host.GetAsync("/Face/Clients/FaceClient"), @">\s+<", "><"));
        Assert.Contains($"/Face/Authorizations/FaceEmployeeAuthorization?clientId={client.Id}", await host.GetAsync("/Face/Clients/FaceClient"));
        var edit = await host.GetAsync($"/Face/Clients/FaceClient/EditModal?id={client.Id}");
        // The edit modal selects the stored group and direction.
        Assert.Contains($"<option value=\"{groupId}\" selected=\"selected\">东门</option>", edit);
        Assert.Contains("<option value=\"Out\" selected=\"selected\">", edit);

        // Posting an empty GroupId must clear the group, so it is stored as null. ClientType and
        // Direction are left out of this post and are not checked afterwards.
        await host.PostFormAsync($"/Face/Clients/FaceClient/EditModal?id={client.Id}", ("Id", client.Id.ToString()), ("ViewModel.Name", "闸机2"),
            ("ViewModel.DeviceNo", "D02"), ("ViewModel.GroupId", ""), ("ViewModel.ModuleCode", "Canteen"));
        var stored = await host.Service<IFaceClientAppService>().GetAsync(client.Id);
        Assert.Equal(("闸机2", "D02", null, "Canteen"), (stored.Name, stored.DeviceNo, stored.GroupId, stored.ModuleCode));
    }

    [Fact]
    public async Task DeviceCopies_AreCreatedListedAndEdited()
    {
        await using var host = new FaceHost();
        // A copy pairs a source DeviceNo with a ToDeviceNo. The edit below changes the type and
        // moves the target from D02 to D03.
        await host.PostFormAsync("/Face/Clients/FaceClientCopy/CreateModal", ("ViewModel.Name", "复制"), ("ViewModel.ClientType", "Face"),
            ("ViewModel.DeviceNo", "D01"), ("ViewModel.ToDeviceNo", "D02"));
        var copy = (await host.Service<IFaceClientCopyAppService>().GetAllListAsync()).Items.Single();
        Assert.Contains("value=\"D02\"", await host.GetAsync($"/Face/Clients/FaceClientCopy/EditModal?id={copy.Id}"));

        await host.PostFormAsync($"/Face/Clients/FaceClientCopy/EditModal?id={copy.Id}", ("Id", copy.Id.ToString()), ("ViewModel.Name", "复制2"),
            ("ViewModel.ClientType", "FaceTemperature"), ("ViewModel.DeviceNo", "D01"), ("ViewModel.ToDeviceNo", "D03"));

        // The copy list shows the name, the client type as its display text, then the source and
        // target device numbers.
        Assert.Contains("<td>复制2</td><td>人脸测温终端</td><td>D01</td><td>D03</td>", await host.GetAsync("/Face/Clients/FaceClientCopy"));
    }

    [Fact]
    public async Task AttendancePage_ShowsTwelveMonthsAndTheDefaultRange()
    {
        await using var host = new FaceHost();
        var page = await host.GetAsync("/Face/Clients/FaceAttendance");

        // Months are read from every option that looks like a year, a dash and digits. The
        // expected yyyy-M format has no leading zero, so the third month ends in -3, unlike the
        // yyyy-MM of the record attendance filter. InvariantCulture keeps the digits fixed
        // whatever the machine's culture.
        var months = Regex.Matches(page, "<option[^>]*>(\\d{4}-\\d+)</option>").Select(m => m.Groups[1].Value).ToList();
        Assert.Equal(Enumerable.Range(0, 12).Select(i => DateTime.Now.AddMonths(-i).ToString("yyyy-M", CultureInfo.InvariantCulture)), months);
        // The newest month, first in the list, is the selected one.
        Assert.Contains($"selected=\"selected\">{months[0]}<", page);
        // The default range starts one month before today at midnight, written without
        // milliseconds.
        Assert.Contains($"value=\"{DateTime.Today.AddMonths(-1):yyyy-MM-dd}T00:00:00\"", page);
    }

    [Fact]
    public async Task AttendanceSetting_KeepsOneRow()
    {
        await using var host = new FaceHost();
        var service = host.Service<IFaceAttendanceSettingAppService>();
        (string, string)[] Times(string first) => new[] { ("ViewModel.FirstCheckInTime", first), ("ViewModel.FirstCheckOutTime", "12:00"),
            ("ViewModel.SecondCheckInTime", "13:30"), ("ViewModel.SecondCheckOutTime", "17:30") };

        // Times varies only the first check-in. Posting create twice must leave a single row
        // holding the second value, 08:30, not two rows.
        await host.PostFormAsync("/Face/Clients/FaceAttendance/CreateModal", Times("08:00"));
        await host.PostFormAsync("/Face/Clients/FaceAttendance/CreateModal", Times("08:30"));
        var row = (await service.GetAllListAsync()).Items.Single();
        Assert.Equal(new TimeSpan(8, 30, 0), row.FirstCheckInTime);
        // The create modal is prefilled from that one row.
        Assert.Contains("value=\"08:30\"", await host.GetAsync("/Face/Clients/FaceAttendance/CreateModal"));

        // Creating from an empty DTO through the service is then expected to leave no row: the
        // list is empty and the modal no longer shows 08:30.
        await service.CreateAsync(new CreateUpdateFaceAttendanceSettingDto());
        Assert.DoesNotContain("value=\"08:30\"", await host.GetAsync("/Face/Clients/FaceAttendance/CreateModal"));
        Assert.Empty((await service.GetAllListAsync()).Items);
    }
}
