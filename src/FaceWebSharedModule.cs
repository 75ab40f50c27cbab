/*
 * An ABP module with no dependencies and no configuration.
 */
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.Face.Web;

public class FaceWebSharedModule : AbpModule
{
}
