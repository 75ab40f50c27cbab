/*
 * Tests the pages that grant employees access by face-client group or by single device. Each test
 * drives the pages through FaceHost with form posts and page fetches, then checks both the
 * rendered HTML and what the authorization app services return. Groups and devices are created
 * through the app services before the pages are touched. Employee, department and type ids are
 * fixed values known to the host's OrganizationUnit settings. Where a page shows an employee's
 * code and name that were never posted, they come from those settings.
 */
using System;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using Xunit;
using Zalvotia.Ics.Face.Authorizations;
using Zalvotia.Ics.Face.Clients;
using Zalvotia.Ics.Face.Clients.Dtos;

namespace Zalvotia.Ics.Face.Web.Tests;

/// <summary>
/// Each test starts a new FaceHost and relies on it holding no authorizations, since the first
/// reads of the list use Single and Empty.
/// </summary>
public class AuthorizationPageTests
{
    // Employees, a department and a type of the host's OrganizationUnit settings.
    private const string ZhangWei = "3a1d0c52-0000-4000-8000-000000000021";
    private const string LiNa = "3a1d0c52-0000-4000-8000-000000000022";
    private const string Production = "3a1d0c52-0000-4000-8000-000000000002";
    private const string Regular = "3a1d0c52-0000-4000-8000-000000000011";

    /// <summary>
    /// Builds the create or edit modal form for one group authorization, with every field under the
    /// ViewModel. prefix. All calls share ZhangWei as EmployeeId, Production, Regular, gender
    /// Female, phone 139 and the same image and card values, so only the group, name and code tell
    /// two entries apart. The name is posted as typed, so Fields(west.Id, "李娜", "E002") stores a 李娜
    /// row whose EmployeeId is still ZhangWei.
    /// </summary>
    private static (string, string)[] Fields(Guid groupId, string name, string code) => new[]
    {
        ("ViewModel.EmployeeId", ZhangWei), ("ViewModel.GroupId", groupId.ToString()), ("ViewModel.DepartmentId", Production),
        ("ViewModel.TypeId", Regular), ("ViewModel.Gender", "Female"), ("ViewModel.Name", name), ("ViewModel.Code", code),
        ("ViewModel.ImageUrl", "/i.png"), ("ViewModel.HeadImageUrl", "/h.png"), ("ViewModel.IdCard", "110"), ("ViewModel.Phone", "139"),
        ("ViewModel.CardNo", "C1"), ("ViewModel.SpecialNo", "S1")
    };

    [Fact]
    public async Task GroupAuthorization_IsStoredAsEnteredAndEdited()
    {
        await using var host = new FaceHost();
        var group = await host.Service<IFaceClientGroupAppService>().CreateAsync(new CreateUpdateFaceClientGroupDto { Name = "东门" });
        // A successful create is expected to answer 204 No Content.
        Assert.Equal(HttpStatusCode.NoContent, (await host.PostFormAsync("/Face/Authorizations/FaceClientGroupEmployeeAuthorization/CreateModal",
            Fields(group.Id, "张伟", "E001"))).StatusCode);
        var service = host.Service<IFaceClientGroupEmployeeAuthorizationAppService>();
        // The six null arguments leave every filter unset, and Single fails unless exactly one
        // authorization exists, so the post must have stored exactly one row.
        var stored = (await service.GetListAsync(null, null, null, null, null, null)).Items.Single();
        // Each compared value is exactly what Fields posted, including the department and head
        // image URL.
        Assert.Equal(("张伟", "E001", group.Id, Guid.Parse(Production), "S1", "/h.png"),
            (stored.Name, stored.Code, stored.GroupId, stored.DepartmentId, stored.SpecialNo, stored.HeadImageUrl));

        var url = $"/Face/Authorizations/FaceClientGroupEmployeeAuthorization/EditModal?id={stored.Id}";
        var edit = await host.GetAsync(url);
        // The edit modal must be prefilled from the stored row: the phone as an input value and
        // the gender as the selected option.
        Assert.Contains("value=\"139\"", edit);
        Assert.Contains("<option value=\"Female\" selected=\"selected\">", edit);
        // The edit post sends the record id as a plain Id field beside the ViewModel fields and
        // changes only the code, from E001 to E009. Its result is read back through the service,
        // not from the response.
        await host.PostFormAsync(url, Fields(group.Id, "张伟", "E009").Append(("Id", stored.Id.ToString())).ToArray());

        Assert.Equal("E009", (await host.Service<IFaceClientGroupEmployeeAuthorizationAppService>().GetAsync(stored.Id)).Code);
        var list = await host.GetAsync("/Face/Authorizations/FaceClientGroupEmployeeAuthorization");
        // The index renders name and code as adjacent cells and shows the group by its name, not
        // its id.
        Assert.Contains("<td>张伟</td><td>E009</td>", list);
        Assert.Contains("<td>东门</td>", list);
    }

    [Fact]
    public async Task GroupAuthorizationFilter_NarrowsTheList()
    {
        await using var host = new FaceHost();
        var groups = host.Service<IFaceClientGroupAppService>();
        var east = await groups.CreateAsync(new CreateUpdateFaceClientGroupDto { Name = "东门" });
        var west = await groups.CreateAsync(new CreateUpdateFaceClientGroupDto { Name = "西门" });
        await host.PostFormAsync("/Face/Authorizations/FaceClientGroupEmployeeAuthorization/CreateModal", Fields(east.Id, "张伟", "E001"));
        await host.PostFormAsync("/Face/Authorizations/FaceClientGroupEmployeeAuthorization/CreateModal", Fields(west.Id, "李娜", "E002"));

        // Each filter's query key is this prefix plus a property name, so index + "GroupId=" +
        // west.Id asks for FaceClientGroupEmployeeAuthorizationFilter.GroupId.
        const string index = "/Face/Authorizations/FaceClientGroupEmployeeAuthorization?FaceClientGroupEmployeeAuthorizationFilter.";
        // An empty Name filter must hide nothing: both the east E001 row and the west E002 row
        // appear.
        var all = await host.GetAsync(index + "Name=");
        Assert.Contains("<td>E001</td>", all);
        Assert.Contains("<td>E002</td>", all);
        // Some select of the filter form must render with its blank option selected.
        Assert.Contains("<option value=\"\" selected=\"selected\"></option>", all);
        // The group filter also starts unset, so a search from the form is not narrowed to the first group.
        Assert.Matches("Filter.GroupId\">\\s*<option value=\"\" selected=\"selected\"></option>", all);
        // Filtering on the west group leaves only the row that was posted with west.Id.
        var byGroup = await host.GetAsync(index + "GroupId=" + west.Id);
        Assert.DoesNotContain("<td>E001</td>", byGroup);
        Assert.Contains("<td>E002</td>", byGroup);
        // Filtering on 张 must drop the E002 row, whose posted name is 李娜.
        Assert.DoesNotContain("<td>E002</td>", await host.GetAsync(index + "Name=张"));
        // Every Fields call posts gender Female, so a Male filter must exclude E002.
        Assert.DoesNotContain("<td>E002</td>", await host.GetAsync(index + "Gender=Male"));
    }

    [Fact]
    public async Task SelectEmployeeForGroup_AuthorizesEachChosenEmployee()
    {
        await using var host = new FaceHost();
        var group = await host.Service<IFaceClientGroupAppService>().CreateAsync(new CreateUpdateFaceClientGroupDto { Name = "东门" });
        // The select page takes its group from the groupId query value and offers the settings
        // employees as options valued by employee id.
        var url = $"/Face/Authorizations/FaceClientGroupEmployeeAuthorization/SelectEmployee?groupId={group.Id}";
        var page = await host.GetAsync(url);
        Assert.Contains("东门", page);
        Assert.Contains($"value=\"{LiNa}\"", page);

        // Posting with no employeeIds still answers 204 and must store nothing, which is checked
        // across all groups with every filter null.
        Assert.Equal(HttpStatusCode.NoContent, (await host.PostFormAsync(url)).StatusCode);
        var service = host.Service<IFaceClientGroupEmployeeAuthorizationAppService>();
        Assert.Empty((await service.GetListAsync(null, null, null, null, null, null)).Items);

        // Repeating the employeeIds key sends a list of ids, and each chosen employee becomes its
        // own authorization in this group. Sorting the stored ids as strings puts ZhangWei's …021
        // before LiNa's …022, which matches the expected order.
        await host.PostFormAsync(url, ("employeeIds", ZhangWei), ("employeeIds", LiNa));
        var stored = (await service.GetListAsync(group.Id, null, null, null, null, null)).Items;
        Assert.Equal(new[] { ZhangWei, LiNa }, stored.Select(a => a.EmployeeId.ToString()).OrderBy(i => i));
    }

    [Fact]
    public async Task DeviceEmployees_AreChosenAndShown()
    {
        await using var host = new FaceHost();
        // The device's Name and DeviceNo are what its authorization page heading shows.
        var client = await host.Service<IFaceClientAppService>().CreateAsync(new CreateUpdateFaceClientDto { Name = "闸机1", DeviceNo = "D01" });

        // Choosing employees for a device posts employeeIds to that device's SelectEmployee page,
        // keyed by clientId; one id is enough to store one authorization.
        Assert.Equal(HttpStatusCode.NoContent, (await host.PostFormAsync(
            $"/Face/Authorizations/FaceEmployeeAuthorization/SelectEmployee?clientId={client.Id}", ("employeeIds", LiNa))).StatusCode);

        // The page joins device name and number with a space and lists the chosen employee's code,
        // then name. Neither E002 nor 李娜 was posted, so both come from the settings record for
        // LiNa. ZhangWei was never chosen and must be absent.
        var page = await host.GetAsync($"/Face/Authorizations/FaceEmployeeAuthorization?clientId={client.Id}");
        Assert.Contains("闸机1 D01", page);
        Assert.Contains("<tr><td>E002</td><td>李娜</td></tr>", page);
        Assert.DoesNotContain("张伟", page);

        // A clientId that matches no device must show neither the device heading nor the E002 row.
        var unknown = await host.GetAsync($"/Face/Authorizations/FaceEmployeeAuthorization?clientId={Guid.NewGuid()}");
        Assert.DoesNotContain("<tr><td>E002", unknown);
        Assert.DoesNotContain("闸机1", unknown);
    }
}
