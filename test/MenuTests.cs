/*
 * Reads the main menu from the HomeV2 page and checks that its entries follow the permissions the
 * host grants.
 */
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

namespace Zalvotia.Ics.Face.Web.Tests;

public class MenuTests
{
    /// <summary>
    /// Returns the inner HTML of the nav whose id is main-menu, or an empty string when the page
    /// has none.
    /// </summary>
    private static async Task<string> MenuAsync(FaceHost host) =>
        Regex.Match(await host.GetAsync("/Face/HomeV2"), "<nav id=\"main-menu\">(.*?)</nav>", RegexOptions.Singleline).Groups[1].Value;

    [Fact]
    public async Task Menu_ShowsOneEntryPerGrantedPermission()
    {
        await using var host = new FaceHost();
        var menu = await MenuAsync(host);

        Assert.Contains("人脸识别", menu);
        // With the default host's grants the menu holds the 人脸识别 label and exactly these six
        // links, in this order.
        Assert.Equal(new[] { "/Face/Home", "/Face/BigScreen", "/Face/Clients/FaceClient", "/Face/Clients/FaceClientGroup", "/Face/Clients/FaceClientCopy", "/Face/Records/Attendance" },
            Regex.Matches(menu, "href=\"([^\"]+)\"").Select(m => m.Groups[1].Value));
    }

    [Fact]
    public async Task Menu_LeavesOutWhatIsNotGranted()
    {
        // Granting only Face.FaceClientCopy leaves just the copy page link.
        await using var some = FaceHost.WithPermissions("Face.FaceClientCopy");
        Assert.Equal(new[] { "/Face/Clients/FaceClientCopy" },
            Regex.Matches(await MenuAsync(some), "href=\"([^\"]+)\"").Select(m => m.Groups[1].Value));

        // With no permission at all, even the 人脸识别 label disappears, not only its links.
        await using var none = FaceHost.WithPermissions();
        Assert.DoesNotContain("人脸识别", await MenuAsync(none));
    }
}
