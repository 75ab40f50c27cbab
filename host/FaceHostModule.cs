/*
 * Wires the example site onto the face web module. FaceDbContext is bound to SQLite through the
 * Default connection string, and one module code is registered in FaceModuleOptions, where
 * FaceModuleOptionsFactory finds it by code.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Modularity;
using Zalvotia.Ics.Face.EntityFrameworkCore;
using Zalvotia.Ics.Face.Web;
using Zalvotia.Ics.Face.Web.Units;

namespace Zalvotia.Ics.Face.Host;

/// <summary>
/// Example host: the face pages on a SQLite file named in the settings, with one registered module.
/// </summary>
[DependsOn(typeof(FaceWebModule))]
public class FaceHostModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddDbContext<FaceDbContext>((services, options) =>
            options.UseSqlite(services.GetRequiredService<IConfiguration>().GetConnectionString("Default")));

        Configure<FaceModuleOptions>(options =>
        {
            options.ModuleContributors.Add(new FaceModuleOptionsItem("Canteen", "食堂", temperatureVisible: true));
        });
    }

    public override void OnApplicationInitialization(ApplicationInitializationContext context)
    {
        using var scope = context.ServiceProvider.CreateScope();
        // EnsureCreated makes the database and its tables when they are missing and leaves an
        // existing schema untouched, so a model change needs a new database file.
        scope.ServiceProvider.GetRequiredService<FaceDbContext>().Database.EnsureCreated();
    }
}
