/*
 * Starts the site: adds FaceHostModule's services, sets the culture, routing, authentication and
 * Razor Pages, and initializes the modules, creating the schema, before serving requests.
 */
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Zalvotia.Ics.Face.Host;

var builder = WebApplication.CreateBuilder(args);
await builder.Services.AddApplicationAsync<FaceHostModule>();

var app = builder.Build();
app.UseRequestLocalization(app.Configuration["Culture"]);
app.UseRouting();
app.UseAuthentication();
app.UseAuthorization();
app.MapRazorPages();
await app.Services.GetRequiredService<IAbpApplicationWithExternalServiceProvider>().InitializeAsync(app.Services);
await app.RunAsync();
