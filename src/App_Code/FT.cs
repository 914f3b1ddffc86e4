using System.Web.Configuration;

namespace FT
{
public class BasePage : System.Web.UI.Page
{
    protected string strCSS, strLoginAllowed, strExchangeAllowed;
}

public static class ConfigManager
{
    public static readonly string STOCKVIEW_DISCLAIMER_TEXT = WebConfigurationManager.AppSettings["STOCKVIEW_DISCLAIMER_TEXT"];
}
}
