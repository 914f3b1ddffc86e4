using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using BaseGenericBL;
using FT.SessionUtility;

namespace FTWebControl
{
public class FTReportGridUC : UserControl
{
    protected GridView gvReport;
    public event EventHandler<GridViewRowEventArgs> gvRowEvent = delegate { };
    public event EventHandler<GridViewPageEventArgs> gvPageEvent = delegate { };
    public event EventHandler<ImageClickEventArgs> gvExportEvent;
    public event EventHandler<EventArgs> gvEmailEvent;

    protected void gvReport_RowDataBound(object sender, GridViewRowEventArgs e) { gvRowEvent(sender, e); }

    protected void gvReport_PageIndexChanging(object sender, GridViewPageEventArgs e) { gvPageEvent(sender, e); }

    public void BindReportGrid(DataTable dt)
    {
        gvReport.DataSource = dt;
        gvReport.DataBind();
    }

    public void ReportGridPageChange(DataTable dt, int intPageIndex)
    {
        gvReport.PageIndex = intPageIndex;
        BindReportGrid(dt);
    }
}

public class PageMenuUC : UserControl
{
    protected Repeater rptMenu;

    public void CreatePageMenu(string strMenuGroup)
    {
        rptMenu.DataSource = DataHelper.GetTable(SessionManager.GetLoggedinUser.UserInfo.OMConString, "select * from pagemenu where menugroup = ?", strMenuGroup);
        rptMenu.DataBind();
    }
}
}
