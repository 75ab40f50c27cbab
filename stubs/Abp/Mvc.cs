// Stand-in for ABP's MVC, virtual file system and JSON localization (Volo.Abp.AspNetCore.Mvc,
// Volo.Abp.VirtualFileSystem, Volo.Abp.Localization): Razor Pages with the modules' pre-configured
// builder actions, embedded file sets, and texts read from /Localization/{Name}/{culture}.json.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc.ApplicationParts;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.FileProviders;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Options;
using Volo.Abp.AspNetCore.Mvc.Localization;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.AutoMapper;
using Volo.Abp.Modularity;
using Volo.Abp.VirtualFileSystem;

namespace Volo.Abp.VirtualFileSystem
{
    public class AbpVirtualFileSystemOptions
    {
        public VirtualFileSetList FileSets { get; } = new();
    }

    public class VirtualFileSetList : List<IFileProvider>
    {
        public void AddEmbedded<T>()
        {
            var assembly = typeof(T).Assembly;
            Add(new EmbeddedFileProvider(assembly, assembly.GetName().Name));
        }
    }
}

namespace Volo.Abp.AspNetCore.Mvc.Localization
{
    public class AbpMvcDataAnnotationsLocalizationOptions
    {
        public Dictionary<Assembly, Type> AssemblyResources { get; } = new();

        public void AddAssemblyResource(Type resourceType, params Assembly[] assemblies)
        {
            foreach (var assembly in assemblies)
            {
                AssemblyResources[assembly] = resourceType;
            }
        }
    }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class AbpMvcBuilderExtensions
    {
        public static void AddApplicationPartIfNotExists(this IMvcBuilder builder, Assembly assembly)
        {
            if (!builder.PartManager.ApplicationParts.OfType<AssemblyPart>().Any(p => p.Assembly == assembly))
            {
                builder.AddApplicationPart(assembly);
            }
        }
    }
}

namespace Volo.Abp.Localization
{
    /// <summary>Texts of resource XResource, read from /Localization/X/{culture}.json in the file sets.</summary>
    public class JsonStringLocalizerFactory : IStringLocalizerFactory
    {
        private readonly AbpVirtualFileSystemOptions _fileSystem;
        private readonly ConcurrentDictionary<string, Dictionary<string, string>> _texts = new();

        public JsonStringLocalizerFactory(IOptions<AbpVirtualFileSystemOptions> fileSystem)
        {
            _fileSystem = fileSystem.Value;
        }

        public IStringLocalizer Create(Type resourceSource) => new JsonStringLocalizer(this, resourceSource.Name.Replace("Resource", ""));

        public IStringLocalizer Create(string baseName, string location) => new JsonStringLocalizer(this, baseName);

        internal Dictionary<string, string> GetTexts(string resource, CultureInfo culture) =>
            _texts.GetOrAdd($"/Localization/{resource}/{culture.Name}.json", path =>
            {
                var file = _fileSystem.FileSets.Select(f => f.GetFileInfo(path)).FirstOrDefault(f => f.Exists);
                if (file == null)
                {
                    // A missing file falls back through parent cultures only, so zh-Hans tries zh
                    // and then ends with no texts. ABP also tries the resource's default culture
                    // and its base resources, which this code never reads.
                    return culture.Parent == CultureInfo.InvariantCulture ? new() : GetTexts(resource, culture.Parent);
                }
                using var stream = file.CreateReadStream();
                var texts = JsonDocument.Parse(stream).RootElement.GetProperty("texts");
                return texts.EnumerateObject().ToDictionary(p => p.Name, p => p.Value.GetString());
            });
    }

    public class JsonStringLocalizer : IStringLocalizer
    {
        private readonly JsonStringLocalizerFactory _factory;
        private readonly string _resource;

        public JsonStringLocalizer(JsonStringLocalizerFactory factory, string resource)
        {
            _factory = factory;
            _resource = resource;
        }

        public LocalizedString this[string name]
        {
            get
            {
                var found = _factory.GetTexts(_resource, CultureInfo.CurrentUICulture).TryGetValue(name, out var value);
                return new LocalizedString(name, found ? value : name, !found);
            }
        }

        public LocalizedString this[string name, params object[] arguments] =>
            new(name, string.Format(this[name].Value, arguments));

        /// <summary>
        /// includeParentCultures is ignored here, and only one culture's texts are listed: the
        /// first file found walking up from the current culture. ABP adds the parent-culture texts
        /// when the flag is true.
        /// </summary>
        public IEnumerable<LocalizedString> GetAllStrings(bool includeParentCultures) =>
            _factory.GetTexts(_resource, CultureInfo.CurrentUICulture).Select(t => new LocalizedString(t.Key, t.Value));
    }
}

namespace Volo.Abp.AspNetCore.Mvc
{
    [DependsOn(typeof(AbpAutoMapperModule))]
    public class AbpAspNetCoreMvcModule : AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            var resources = context.Services.ExecutePreConfiguredActions<AbpMvcDataAnnotationsLocalizationOptions>().AssemblyResources;
            var mvcBuilder = context.Services.AddRazorPages().AddDataAnnotationsLocalization(options =>
                options.DataAnnotationLocalizerProvider = (type, factory) =>
                    factory.Create(resources.GetValueOrDefault(type.Assembly) ?? type));
            context.Services.ExecutePreConfiguredActions(mvcBuilder);

            context.Services.AddLocalization();
            context.Services.Replace(ServiceDescriptor.Singleton<IStringLocalizerFactory, Volo.Abp.Localization.JsonStringLocalizerFactory>());

            context.Services.AddAuthentication(SignedInUserHandler.SchemeName)
                .AddScheme<Microsoft.AspNetCore.Authentication.AuthenticationSchemeOptions, SignedInUserHandler>(SignedInUserHandler.SchemeName, null);
            context.Services.AddAuthorization();
            context.Services.AddSingleton<IAuthorizationPolicyProvider, PermissionPolicyProvider>();
        }
    }
}
