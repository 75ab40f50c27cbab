/*
 * Holds the face module's menu item names as constants, each built by adding a dot and a suffix to
 * one shared prefix so that every name sits under the same prefix.
 */
namespace Zalvotia.Ics.Face.Web.Menus;

public class FaceMenus
{
    /// <summary>
    /// Changing this prefix renames every menu item below, e.g. Home becomes "Face.Home".
    /// </summary>
    public const string Prefix = "Face";
    public const string Home = Prefix + ".Home";

    public const string FaceClient = Prefix + ".FaceClient";
    public const string FaceEmployeeAuthorization = Prefix + ".FaceEmployeeAuthorization";
    public const string FaceRecord = Prefix + ".FaceRecord";
    public const string GroupRecord = Prefix + ".GroupRecord";
    public const string Record = Prefix + ".Record";
    public const string FaceClientGroup = Prefix + ".FaceClientGroup";
    public const string FaceClientCopy = Prefix + ".FaceClientCopy";
    public const string FaceAttendance = Prefix + ".FaceAttendance";


}
