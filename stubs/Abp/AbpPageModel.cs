// Stand-in for ABP's AbpPageModel (Volo.Abp.AspNetCore.Mvc.UI): the members the face pages call.
using System;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.RazorPages;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Volo.Abp.DependencyInjection;
using Volo.Abp.ObjectMapping;

namespace Volo.Abp.AspNetCore.Mvc.UI.RazorPages;

public abstract class AbpPageModel : PageModel
{
    /// <summary>
    /// Taken from the request's services on each read in this stub, whereas ABP injects it as a
    /// settable property.
    /// </summary>
    public IAbpLazyServiceProvider LazyServiceProvider => HttpContext.RequestServices.GetRequiredService<IAbpLazyServiceProvider>();

    public Type LocalizationResourceType { get; set; }

    public Type ObjectMapperContext { get; set; }

    protected IObjectMapper ObjectMapper => (IObjectMapper)LazyServiceProvider.LazyGetRequiredService(
        ObjectMapperContext == null ? typeof(IObjectMapper) : typeof(IObjectMapper<>).MakeGenericType(ObjectMapperContext));

    protected NoContentResult NoContent() => new();

    protected ILogger Logger => LazyServiceProvider.LazyGetRequiredService<ILoggerFactory>().CreateLogger(GetType().FullName);
}
