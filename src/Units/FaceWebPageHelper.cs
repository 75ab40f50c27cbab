/*
 * Both methods return the same record path: a fixed route with the module code appended.
 */
namespace Zalvotia.Ics.Face.Web.Units
{
    public static class FaceWebPageHelper
    {
        public static string GetUrl(string moduleCode)
        {
            return $"/Face/Records/Record/{moduleCode}";
        }

        public static string GetGroup(string moduleCode)
        {
            return $"/Face/Records/Record/{moduleCode}";
        }
    }
}
