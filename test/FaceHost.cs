using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Extensions.DependencyInjection;

namespace Zalvotia.Ics.Face.Web.Tests;

/// <summary>
/// The example host on a fresh SQLite file, with the settings a test gives, and a signed-in browser.
/// </summary>
public class FaceHost : WebApplicationFactory<Program>
{
    private readonly (string Key, string Value)[] _settings;
    private HttpClient _client;

    public FaceHost(params (string Key, string Value)[] settings)
    {
        _settings = settings;
    }

    /// <summary>
    /// A host whose user holds only the given permissions.
    /// </summary>
    public static FaceHost WithPermissions(params string[] permissions) =>
        new(Enumerable.Range(0, 6).Select(i => ($"Permissions:{i}", i < permissions.Length ? permissions[i] : "")).ToArray());

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        builder.UseSetting("ConnectionStrings:Default", $"Data Source={Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".db")}");
        foreach (var (key, value) in _settings)
        {
            builder.UseSetting(key, value);
        }
    }

    public HttpClient Client => _client ??= CreateClient();

    public T Service<T>() => Services.CreateScope().ServiceProvider.GetRequiredService<T>();

    public async Task<string> GetAsync(string url) => WebUtility.HtmlDecode(await Client.GetStringAsync(url));

    /// <summary>
    /// Opens the form at the address, then posts the fields with its antiforgery token, as the page's script does.
    /// </summary>
    public async Task<HttpResponseMessage> PostFormAsync(string url, params (string Key, string Value)[] fields)
    {
        var token = Regex.Match(await Client.GetStringAsync(url), "name=\"__RequestVerificationToken\" type=\"hidden\" value=\"([^\"]+)\"").Groups[1].Value;
        var form = fields.Select(f => new KeyValuePair<string, string>(f.Key, f.Value)).Append(new("__RequestVerificationToken", token));
        return await Client.PostAsync(url, new FormUrlEncodedContent(form));
    }
}
