// Stand-ins for the maker's theme and tag-helper modules: plain modules; the web theme brings the MVC
// stand-in and ships the layout (Pages/Shared/_Layout.cshtml).
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.Modularity;

namespace Zalvotia.Abp.AspNetCore.Mvc.Ui.Theme.Web
{
    [DependsOn(typeof(AbpAspNetCoreMvcModule))]
    public class ZalvotiaAbpAspNetCoreMvcUiThemeWebModule : AbpModule
    {
    }
}

namespace Zalvotia.Ics.Theme.Home
{
    public class ZalvotiaIcsThemeHomeModule : AbpModule
    {
    }
}

namespace Bangle.Abp.TagHelperPlus
{
    public class BangleAbpTagHelperPlusModule : AbpModule
    {
    }
}
