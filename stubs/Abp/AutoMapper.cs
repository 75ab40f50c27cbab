// Stand-in for ABP's object mapping on AutoMapper (Volo.Abp.ObjectMapping, Volo.Abp.AutoMapper):
// the maps of every assembly added with AddMaps form one configuration, asserted at start when asked.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AutoMapper;
using AutoMapper.Internal;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using Volo.Abp.Modularity;
using Volo.Abp.ObjectMapping;

namespace Volo.Abp.ObjectMapping
{
    public interface IObjectMapper
    {
        TDestination Map<TSource, TDestination>(TSource source);

        TDestination Map<TSource, TDestination>(TSource source, TDestination destination);
    }

    public interface IObjectMapper<TContext> : IObjectMapper
    {
    }
}

namespace Volo.Abp.AutoMapper
{
    public class AbpAutoMapperOptions
    {
        public Dictionary<Assembly, bool> Assemblies { get; } = new();

        public void AddMaps<TModule>(bool validate = false)
        {
            // A later call for the same assembly overwrites the flag here, so AddMaps without
            // validate turns validation off again. ABP, by contrast, keeps a profile in its
            // validating list once any call asked for it.
            Assemblies[typeof(TModule).Assembly] = validate;
        }
    }

    public class AutoMapperObjectMapper<TContext> : IObjectMapper<TContext>
    {
        private readonly IMapper _mapper;

        public AutoMapperObjectMapper(IMapper mapper)
        {
            _mapper = mapper;
        }

        public TDestination Map<TSource, TDestination>(TSource source) => _mapper.Map<TSource, TDestination>(source);

        public TDestination Map<TSource, TDestination>(TSource source, TDestination destination) => _mapper.Map(source, destination);
    }

    public static class AbpAutoMapperServiceCollectionExtensions
    {
        public static IServiceCollection AddAutoMapperObjectMapper<TContext>(this IServiceCollection services)
        {
            return services.AddTransient<IObjectMapper<TContext>, AutoMapperObjectMapper<TContext>>();
        }
    }

    public class AbpAutoMapperModule : AbpModule
    {
        public override void ConfigureServices(ServiceConfigurationContext context)
        {
            context.Services.AddSingleton(sp => new MapperConfiguration(cfg =>
                cfg.AddMaps(sp.GetRequiredService<IOptions<AbpAutoMapperOptions>>().Value.Assemblies.Keys)));
            context.Services.AddSingleton(sp => sp.GetRequiredService<MapperConfiguration>().CreateMapper());
            context.Services.AddTransient<IObjectMapper, AutoMapperObjectMapper<AbpAutoMapperModule>>();
        }

        public override void OnApplicationInitialization(ApplicationInitializationContext context)
        {
            var configuration = context.ServiceProvider.GetRequiredService<MapperConfiguration>();
            var options = context.ServiceProvider.GetRequiredService<IOptions<AbpAutoMapperOptions>>().Value;
            foreach (var profile in options.Assemblies.Where(a => a.Value).SelectMany(a => a.Key.GetTypes())
                         .Where(t => typeof(Profile).IsAssignableFrom(t) && !t.IsAbstract))
            {
                configuration.Internal().AssertConfigurationIsValid(profile.FullName);
            }
        }
    }
}
