using System.Data;
using System.Web.Configuration;
using BaseGenericBL;

namespace FT.SecurityManagementBL
{
public class UserInfo
{
    public string OMConString, OCProfileDBConString, OFConString, RMSMsmqpath = WebConfigurationManager.AppSettings["RMSMsmqpath"];

    public UserInfo()
    {
        OMConString = OCProfileDBConString = OFConString = WebConfigurationManager.AppSettings["ConString"];
    }
}

public class User
{
    public int UserId, GroupId;
    public string UserCode, GroupCode, ManagerVersion, LoginAllowed, ExchangesAllowed;
    public UserInfo UserInfo = new UserInfo();

    public static User GetUser(string strUserCode)
    {
        User objUser = new User();
        foreach (DataRow dr in DataHelper.GetTable(objUser.UserInfo.OMConString, "select * from users where usercode = ?", strUserCode).Rows)
        {
            objUser.UserId = (int)dr[0];
            objUser.GroupId = (int)dr[1];
            objUser.UserCode = (string)dr[2];
            objUser.GroupCode = (string)dr[3];
            objUser.ManagerVersion = (string)dr[4];
            objUser.LoginAllowed = (string)dr[5];
            objUser.ExchangesAllowed = (string)dr[6];
            return objUser;
        }
        return null;
    }
}
}
