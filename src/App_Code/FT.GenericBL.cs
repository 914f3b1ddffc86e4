using System.Web;

namespace FT.GenericBL
{
public static class Utility
{
    private static string UserAgent { get { return HttpContext.Current.Request.UserAgent + ""; } }

    public static bool IsMobileDevice() { return UserAgent.Contains("Mobi"); }

    public static bool IsTabletDevice() { return UserAgent.Contains("iPad") || UserAgent.Contains("Tablet"); }

    public static string IncludeCSS(string strName)
    {
        return "<link rel=\"stylesheet\" href=\"" + VirtualPathUtility.ToAbsolute("~/css/" + strName + ".css") + "\" />";
    }
}

public static class CommonMethods
{
    public static string ReturnLoginAllowedArray(string strAllowed) { return "'" + strAllowed.Replace(",", "','") + "'"; }
}
}
