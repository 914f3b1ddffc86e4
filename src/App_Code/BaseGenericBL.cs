using System;
using System.Data;
using System.Data.Odbc;
using System.IO;
using System.Web;
using System.Web.Configuration;

namespace BaseGenericBL
{
public static class GenericConfigManager
{
    public static readonly string EXCEPTION_STACKTRACE_STATUS = WebConfigurationManager.AppSettings["EXCEPTION_STACKTRACE_STATUS"];
}

public static class ErrorLog
{
    public static void WriteLog(string strPage, string strMethod, string strStackTraceStatus, Exception ex)
    {
        File.AppendAllText(HttpRuntime.AppDomainAppPath + "App_Data/Error.log", DateTime.Now + " " + strPage + " " + strMethod + ": " + ex.Message
            + (strStackTraceStatus == "Y" ? "\n" + ex.StackTrace : "") + "\n");
    }
}

public static class DataHelper
{
    public static DataTable GetTable(string strConString, string strSql, params object[] values)
    {
        OdbcDataAdapter da = new OdbcDataAdapter(strSql, strConString);
        foreach (object value in values)
        {
            da.SelectCommand.Parameters.AddWithValue("?", value);
        }
        DataTable dt = new DataTable();
        da.Fill(dt);
        return dt;
    }
}
}
