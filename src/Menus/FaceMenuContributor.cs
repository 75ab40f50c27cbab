/*
 * Adds a "Face" group to the main menu with one entry for each Face page the current user may
 * open. ConfigureMenuAsync filters by menu name and hands off to ConfigureMainMenuAsync, which
 * checks each permission, localizes labels through FaceResource, and attaches the group only if
 * some entry passed.
 */
using System.Threading.Tasks;
using Zalvotia.Ics.Face.Localization;
using Volo.Abp.UI.Navigation;

namespace Zalvotia.Ics.Face.Web.Menus;

/// <summary>
/// 菜单扩展点，此类继承 `IMenuContributor` 接口，并实现异步方法 `ConfigureMenuAsync`，向主菜单添加人脸模块菜单。
/// </summary>
public class FaceMenuContributor : IMenuContributor
{
    public async Task ConfigureMenuAsync(MenuConfigurationContext context)
    {
        // Other menus are left untouched; only the one named "Main" gets the group.
        if (context.Menu.Name == "Main")
        {
            await ConfigureMainMenuAsync(context);
        }
    }

    /// <summary>
    /// 扩展菜单构建
    /// </summary>
    /// <param name="context">菜单上下文</param>
    private async Task ConfigureMainMenuAsync(MenuConfigurationContext context)
    {
        var l = context.GetLocalizer<FaceResource>();
        var group = new ApplicationMenuItem("Face", l["Menu:Face"]);
        // Each entry is added only when its permission is granted; the permission name also serves
        // as the item name.
        if (await context.IsGrantedAsync("Face.Home"))
        {
            group.AddItem(new ApplicationMenuItem("Face.Home", l["Menu:Home"], "/Face/Home"));
        }
        if (await context.IsGrantedAsync("Face.BigScreen"))
        {
            group.AddItem(new ApplicationMenuItem("Face.BigScreen", l["Menu:BigScreen"], "/Face/BigScreen"));
        }
        if (await context.IsGrantedAsync("Face.FaceClient"))
        {
            group.AddItem(new ApplicationMenuItem("Face.FaceClient", l["Menu:FaceClient"], "/Face/Clients/FaceClient"));
        }
        if (await context.IsGrantedAsync("Face.FaceClientGroup"))
        {
            group.AddItem(new ApplicationMenuItem("Face.FaceClientGroup", l["Menu:FaceClientGroup"], "/Face/Clients/FaceClientGroup"));
        }
        if (await context.IsGrantedAsync("Face.FaceClientCopy"))
        {
            group.AddItem(new ApplicationMenuItem("Face.FaceClientCopy", l["Menu:FaceClientCopy"], "/Face/Clients/FaceClientCopy"));
        }
        if (await context.IsGrantedAsync("Face.FaceAttendance"))
        {
            group.AddItem(new ApplicationMenuItem("Face.FaceAttendance", l["Menu:FaceAttendance"], "/Face/Records/Attendance"));
        }
        // If none of the six permissions is granted, the empty group is dropped, so no bare
        // heading appears.
        if (group.Items.Count > 0)
        {
            context.Menu.AddItem(group);
        }
    }
}
