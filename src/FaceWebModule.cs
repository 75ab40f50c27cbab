/*
 * Registers the Face web layer with the ABP module system, and DependsOn makes the listed modules
 * initialize before this one. PreConfigureServices connects the assembly to data-annotation
 * localization and to MVC before MVC is built. ConfigureServices then adds the menu, the embedded
 * files, the AutoMapper profiles and one page authorization rule.
 */
using Bangle.Abp.TagHelperPlus;
using Zalvotia.Abp.AspNetCore.Mvc.Ui.Theme.Web;
using Zalvotia.Ics.Face.Localization;
using Zalvotia.Ics.Face.Web.Menus;
using Zalvotia.Ics.OrganizationUnit.Web;
using Zalvotia.Ics.Theme.Home;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.AspNetCore.Mvc.Localization;
using Volo.Abp.AutoMapper;
using Volo.Abp.Modularity;
using Volo.Abp.UI.Navigation;
using Volo.Abp.VirtualFileSystem;

namespace Zalvotia.Ics.Face.Web;

[DependsOn(typeof(FaceWebSharedModule))]
[DependsOn(typeof(ZalvotiaIcsThemeHomeModule))]
[DependsOn(typeof(BangleAbpTagHelperPlusModule))]
[DependsOn(typeof(ZalvotiaAbpAspNetCoreMvcUiThemeWebModule))]
[DependsOn(typeof(OrganizationUnitWebSharedModule))]
public class FaceWebModule : AbpModule
{
    public override void PreConfigureServices(ServiceConfigurationContext context)
    {
        // Resolves [Display] names in this assembly against FaceResource, which is why the view
        // models carry keys such as FaceClientName.
        context.Services.PreConfigure<AbpMvcDataAnnotationsLocalizationOptions>(options =>
        {
            options.AddAssemblyResource(
                typeof(FaceResource),
                typeof(FaceWebModule).Assembly
            );
        });

        // Adds the assembly as an MVC application part so that its Razor pages are discovered, and
        // the IfNotExists form avoids registering a duplicate part.
        PreConfigure<IMvcBuilder>(mvcBuilder => { mvcBuilder.AddApplicationPartIfNotExists(typeof(FaceWebModule).Assembly); });
    }

    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpNavigationOptions>(options =>
        {
            options.MenuContributors.Add(new FaceMenuContributor());
        });

        Configure<AbpVirtualFileSystemOptions>(options =>
        {
            options.FileSets.AddEmbedded<FaceWebModule>();
        });

        context.Services.AddAutoMapperObjectMapper<FaceWebModule>();

        Configure<AbpAutoMapperOptions>(options =>
        {
            // With validate: true the profiles are checked at startup, so an unmapped destination
            // member fails there and not at a later Map call.
            options.AddMaps<FaceWebModule>(validate: true);
        });


        Configure<Microsoft.AspNetCore.Mvc.RazorPages.RazorPagesOptions>(options =>
        {
            // Requests to this page must satisfy the Face.BigScreen policy.
            options.Conventions.AuthorizePage("/Face/BigScreen/Index", "Face.BigScreen");
        });
    }
}
