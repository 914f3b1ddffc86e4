using System.Web;
using FT.SecurityManagementBL;

namespace FT.SessionUtility
{
public static class SessionManager
{
    public static User GetLoggedinUser
    {
        get { return (User)HttpContext.Current.Session["LoggedinUser"]; }
        set { HttpContext.Current.Session["LoggedinUser"] = value; }
    }
}
}
