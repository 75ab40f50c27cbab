using Zalvotia.Ics.Face.Localization;
using Volo.Abp.AspNetCore.Mvc.UI.RazorPages;

namespace Zalvotia.Ics.Face.Web.Pages;

/* Inherit your PageModel classes from this class.
 */
public abstract class FacePageModel : AbpPageModel
{
    protected FacePageModel()
    {
        // Sets the localization resource and AutoMapper context for every derived page.
        LocalizationResourceType = typeof(FaceResource);
        ObjectMapperContext = typeof(FaceWebModule);
    }
}
