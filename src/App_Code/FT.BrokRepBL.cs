using System;
using System.Data;
using System.Messaging;
using BaseGenericBL;

namespace FT.BrokRepBL
{
public static class Reports
{
    public enum ReportName { StockView }

    public static DataTable GetSellOffStock(string strConString, string strManagerVersion)
    {
        return DataHelper.GetTable(strConString, "select * from selloffstock");
    }

    public static string GenerateRMSQSRequest(string strConString, int intUserId, int intGroupId, string strUserCode, string strGroupCode,
        int intReportName, string strMsmqPath, string strManagerVersion)
    {
        try
        {
            new MessageQueue(strMsmqPath).Send(string.Join("|", intUserId, intGroupId, strUserCode, strGroupCode, strManagerVersion), ((ReportName)intReportName).ToString());
            return "Y";
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("Reports", "GenerateRMSQSRequest", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
            return "N";
        }
    }

    public static DataTable GetStockView(string strConString, int intUserId, int intGroupId, int intExchange, string strSymbol, string strISIN,
        DataTable dtColumn, string strManagerVersion, string strOFConString, int intValue, string strParam1, string strParam2)
    {
        string strSql = "";
        foreach (DataRow dr in dtColumn.Rows)
        {
            strSql += ", " + dr["field"] + " as \"" + dr["colid"] + "\"";
        }
        return DataHelper.GetTable(strConString, "select " + strSql.Substring(1) + " from stockview join exchange using (exchangeid) where userid = ? and ? in (0, exchangeid)"
            + " and symbol like ? and isin like ? group by grouping sets ((exchangename, symbol, isin), (symbol, isin)) order by symbol, exchangename nulls first",
            intUserId, intExchange, strSymbol + "%", strISIN + "%");
    }
}
}
