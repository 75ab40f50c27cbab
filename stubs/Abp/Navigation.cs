// Stand-in for ABP's navigation (Volo.Abp.UI.Navigation): menu contributors build a named menu.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Options;
using Volo.Abp.Authorization.Permissions;
using Volo.Abp.DependencyInjection;

namespace Volo.Abp.UI.Navigation;

public interface IMenuContributor
{
    Task ConfigureMenuAsync(MenuConfigurationContext context);
}

public class AbpNavigationOptions
{
    public List<IMenuContributor> MenuContributors { get; } = new();
}

public class ApplicationMenuItem
{
    public string Name { get; }
    public string DisplayName { get; }
    public string Url { get; }
    public List<ApplicationMenuItem> Items { get; } = new();

    public ApplicationMenuItem(string name, string displayName, string url = null)
    {
        Name = name;
        DisplayName = displayName;
        Url = url;
    }

    public ApplicationMenuItem AddItem(ApplicationMenuItem item)
    {
        Items.Add(item);
        return this;
    }
}

public class ApplicationMenu : ApplicationMenuItem
{
    public ApplicationMenu(string name) : base(name, name)
    {
    }
}

public class MenuConfigurationContext
{
    private readonly IServiceProvider _services;

    public ApplicationMenu Menu { get; }

    public MenuConfigurationContext(ApplicationMenu menu, IServiceProvider services)
    {
        Menu = menu;
        _services = services;
    }

    public IStringLocalizer GetLocalizer<T>() => _services.GetRequiredService<IStringLocalizer<T>>();

    public Task<bool> IsGrantedAsync(string name) => _services.GetRequiredService<IPermissionChecker>().IsGrantedAsync(name);
}

public interface IMenuManager
{
    Task<ApplicationMenu> GetAsync(string name);
}

public class MenuManager : IMenuManager, ITransientDependency
{
    private readonly IServiceProvider _services;
    private readonly AbpNavigationOptions _options;

    public MenuManager(IServiceProvider services, IOptions<AbpNavigationOptions> options)
    {
        _services = services;
        _options = options.Value;
    }

    /// <summary>
    /// Runs every registered contributor on one fresh menu, in list order, and returns it as they
    /// left it. ABP's MenuManager then drops items whose required permission is not granted; this
    /// stub filters nothing, so contributors must check permissions themselves.
    /// </summary>
    public async Task<ApplicationMenu> GetAsync(string name)
    {
        var menu = new ApplicationMenu(name);
        var context = new MenuConfigurationContext(menu, _services);
        foreach (var contributor in _options.MenuContributors)
        {
            await contributor.ConfigureMenuAsync(context);
        }
        return menu;
    }
}
