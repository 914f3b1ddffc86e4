/*
 * Shows a logged-in user's stock view in two report grids: a summary grid and a per-ISIN detail
 * grid. Page_Load attaches the grids' row, page, export and e-mail events on each request. On
 * first load it also fills the sell-stock and exchange lists and binds the summary. BindStockView
 * gets the template columns and the data through Reports, then filters the rows, and the caption
 * map it builds is read by the row handlers while the grid binds. When the exchange is ALL,
 * clicking a summary row stores that row's column "32" value in hidISIN and posts back through
 * btnISIN to bind the detail grid.
 */
using System;
using System.Data;
using System.Web;
using BaseGenericBL;

using System.Web.Security;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Xml.Linq;
using FT;
using FT.GenericBL;
using FT.SessionUtility;
using FTWebControl;
using System.Collections.Generic;
using FT.TradingBL;

using System.Security.Cryptography;

using FT.SecurityManagementBL;
using FT.BrokRepBL;
using System.Web.UI;

public partial class StockView : FT.BasePage
{
    #region Variables
    /// <summary>
    /// Logged-in user, read again from SessionManager in Page_Load, BindStockView and BindExchList;
    /// like every field here it lasts for one request only.
    /// </summary>
    private User objUser;
    /// <summary>
    /// Selected ddlExchange value; 0 is the ALL entry that BindExchList adds first.
    /// </summary>
    private Int32 intExchange;
    protected bool IsMobileRequest = false;
    protected bool IsTabletRequest = false;
    protected bool bHideScrip = false;

    #region for isCombined variable
    private GridViewRow grdRow;
    /// <summary>
    /// True only after BindStockView succeeds with the ALL exchange; FTReportGridUC1_gvRowEvent
    /// adds row click scripts only then.
    /// </summary>
    private bool isCombined;
    #endregion for isCombined variable
    #region First UC Column
    private double dbTodayFree;
    private double dbRecvFree;
    private double dbFreeWithPOOL;
    private double dbDPFree;
    private double dbDPAvail;
    private double dbDPBlock;
    private double dbDPValue;
    private double dbRecvAvail;
    private double dbRecvBlock;
    private double dbRecvValue;
    private double dbTodayAvail;

    private double dbTodayBlock;
    private double dbTodayValue;
    private double dbTotalAvail;
    private double dbTotalBlock;
    private double dbTotalFree;
    private double dbTotalValue;
    private double dbDPCollateralQty;
    private double dbDPSecurityCollateral;
    private double dbCreditForSale;
    private double dbSARCollateralQty;

    private double dbSARSecurityCollateral;
    private double dbTotalSecurityCollateral;
    private double dbAvailableWithPool;
    private double dbBlockedWithPool;
    private double dbValueWithPool;
    private double dbPoolCollateralQty;
    private double dbPoolSecurityCollateral;
    private double dbShortSellQty;
    private double dbPoolSARHolding;
    private double dbTotalCollateralQty;

    private double dbBuyAveragePrice;
    private double dbCurrentValue;
    private double dbMTMValue;
    private double dbDPPledgedQty;
    private double dbDPPledgedCollateral;
    private double dbPOOLPledgedQty;
    private double dbPOOLPledgedCollateral;
    #endregion First UC Column

    #region Second UC Column

    private double dbTodayFree2;
    private double dbRecvFree2;
    private double dbFreeWithPOOL2;
    private double dbDPFree2;
    private double dbDPAvail2;
    private double dbDPBlock2;
    private double dbDPValue2;
    private double dbRecvAvail2;
    private double dbRecvBlock2;
    private double dbRecvValue2;
    private double dbTodayAvail2;

    private double dbTodayBlock2;
    private double dbTodayValue2;
    private double dbTotalAvail2;
    private double dbTotalBlock2;
    private double dbTotalFree2;
    private double dbTotalValue2;
    private double dbDPCollateralQty2;
    private double dbDPSecurityCollateral2;
    private double dbCreditForSale2;
    private double dbSARCollateralQty2;

    private double dbSARSecurityCollateral2;
    private double dbTotalSecurityCollateral2;
    private double dbAvailableWithPool2;
    private double dbBlockedWithPool2;
    private double dbValueWithPool2;
    private double dbPoolCollateralQty2;
    private double dbPoolSecurityCollateral2;
    private double dbShortSellQty2;
    private double dbPoolSARHolding2;
    private double dbTotalCollateralQty2;



    #endregion Second UC Column
    /// <summary>
    /// Starts at 0 on each request and becomes 1 only through BindStockView(1).
    /// </summary>
    private int flag = 0;
    /// <summary>
    /// Map from template column id to caption; dictColumn2 is the same instance that dictColumn
    /// held when CreateColumnHashForUC2 ran.
    /// </summary>
    private Dictionary<string, string> dictColumn, dictColumn2;

    #endregion Variables

    #region Events

    protected void Page_Load(object sender, EventArgs e)
    {
        try
        {
            // With no session user nothing is wired or bound, but the focus call below still runs.
            if (SessionManager.GetLoggedinUser != null)
            {
                lblDisclaimer.Text = ConfigManager.STOCKVIEW_DISCLAIMER_TEXT;
                // Handlers are attached on every request, postbacks included, because delegate
                // subscriptions are not kept between requests; Page_Load runs before the control
                // events that raise them.
                FTReportGridUC1.gvRowEvent += new EventHandler<GridViewRowEventArgs>(FTReportGridUC1_gvRowEvent);
                FTReportGridUC1.gvExportEvent += new EventHandler<ImageClickEventArgs>(FTReportGridUC1_gvExportEvent);
                FTReportGridUC1.gvEmailEvent += new EventHandler<EventArgs>(FTReportGridUC1_gvEmailEvent);

                FTReportGridUC2.gvRowEvent += new EventHandler<GridViewRowEventArgs>(FTReportGridUC2_gvRowEvent);
                FTReportGridUC2.gvExportEvent += new EventHandler<ImageClickEventArgs>(FTReportGridUC2_gvExportEvent);
                FTReportGridUC2.gvEmailEvent += new EventHandler<EventArgs>(FTReportGridUC2_gvEmailEvent);
                FTReportGridUC1.gvPageEvent += new EventHandler<GridViewPageEventArgs>(FTReportGridUC1_gvPageEvent);
                FTReportGridUC2.gvPageEvent += new EventHandler<GridViewPageEventArgs>(FTReportGridUC2_gvPageEvent);
                IsMobileRequest = Utility.IsMobileDevice();
                IsTabletRequest = Utility.IsTabletDevice();
                strCSS = Utility.IncludeCSS("Grid");
                if (IsMobileRequest)
                {
                    PUC1.CreatePageMenu("Reports");
                }
                if (!this.Page.IsPostBack)
                {
                    objUser = SessionManager.GetLoggedinUser;

                    DataTable dt = Reports.GetSellOffStock(objUser.UserInfo.OMConString, objUser.ManagerVersion);
                    cmbSellStock.DataTextField = "SellOfStock";
                    cmbSellStock.DataValueField = "Value";
                    cmbSellStock.DataSource = dt;
                    cmbSellStock.DataBind();
                    // ListItem equality compares both Text and Value, so only an item matching
                    // both is removed.
                    if (cmbSellStock.Items.Contains(new ListItem("Sell of DP + POOL stock", "DPPOOLFREE")))
                    {
                        cmbSellStock.Items.Remove(new ListItem("Sell of DP + POOL stock", "DPPOOLFREE"));
                    }
                    // The exchange list must be filled before BindStockView, which reads
                    // ddlExchange.SelectedValue and hidExchAllowed.
                    BindExchList();

                    FTReportGridUC1.BindReportGrid(BindStockView(1));
                    ocDiv1.Attributes.Add("style", "display:none");
                }
                // These run on postbacks too, recomputed from the session user each time.
                strLoginAllowed = CommonMethods.ReturnLoginAllowedArray(SessionManager.GetLoggedinUser.LoginAllowed);
                strExchangeAllowed = CommonMethods.ReturnLoginAllowedArray(SessionManager.GetLoggedinUser.ExchangesAllowed);
            }
            cmbSellStock.Focus();
        }

        catch (Exception ex)
        {
            ErrorLog.WriteLog("StockView.aspx", "Page_Load", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    #region For Displaying Data
    /// <summary>
    /// Returns the summary table when iValue is 1 and the detail table for any other value. On any
    /// failure it logs the error, sets lblError and returns null. The caption map is rebuilt before
    /// the data is fetched, so the row handlers that run during binding see this template's
    /// captions.
    /// </summary>
    private DataTable BindStockView(int iValue)
    {
        DataTable dt = null;
        try
        {
            objUser = SessionManager.GetLoggedinUser;
            intExchange = Convert.ToInt32(ddlExchange.SelectedValue);
            DataTable dtColumn = null;
            // Data is fetched only when the RMS request call answers "Y"; any other answer throws
            // into the catch, which gives null.
            if (Reports.GenerateRMSQSRequest(objUser.UserInfo.OMConString, objUser.UserId, objUser.GroupId, objUser.UserCode, objUser.GroupCode
                , (int)Reports.ReportName.StockView, objUser.UserInfo.RMSMsmqpath, objUser.ManagerVersion) == "Y")
            {
                Template objTemplate = new Template(objUser.UserInfo.OCProfileDBConString, objUser.UserCode, (int)Template.TemplateType.StockView, false, false);
                if (iValue == 1)
                {
                    CreateColumnHash(objTemplate);
                }
                else
                {
                    CreateColumnHashForUC2(objTemplate);
                }
                // The same template table that supplied the captions is passed to GetStockView.
                dtColumn = GetTemplateTable(objTemplate);


                if (iValue == 1)
                {
                    dt = Reports.GetStockView(objUser.UserInfo.OMConString, objUser.UserId, objUser.GroupId, intExchange,
                                      txtSymbol.Value.Trim().ToUpper(), txtISINCode.Value.Trim().ToUpper(), dtColumn, objUser.ManagerVersion, objUser.UserInfo.OFConString,
                                      iValue, "", "");

                    // The loop leaves at its first row, so flag becomes 1 only when the table has
                    // a "5044" column and at least one row; with zero rows it stays 0.
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (dt.Columns.Contains("5044"))
                        {
                            flag = 1;
                            break;
                        }
                    }
                }
                else
                {
                    // The detail fetch uses the ISIN that a summary row click stored in hidISIN,
                    // not the txtISINCode box.
                    dt = Reports.GetStockView(objUser.UserInfo.OMConString, objUser.UserId, objUser.GroupId, intExchange,
                                    txtSymbol.Value.Trim().ToUpper(), hidISIN.Value.ToUpper(), dtColumn, objUser.ManagerVersion, objUser.UserInfo.OFConString,
                                    iValue, "", "");
                }
            }
            else
            {
                throw new Exception("RMS request not sent");
            }
            // The filter is set on the table's DefaultView, which is what data binding a DataTable
            // enumerates, so rows are hidden without being removed from dt.
            DataView dvMask1 = dt.DefaultView;
            string filter = string.Empty;
            // The desktop summary keeps only rows whose column "1" is COMBINED. The detail view
            // and all mobile requests keep rows whose column "1" is in the allowed-exchange list
            // and whose column "31" is not empty. hidExchAllowed is pasted inside in (...) as it
            // stands, so it must already be valid RowFilter list syntax.
            if (IsMobileRequest == false)
            {
                if (iValue == 1)
                {
                    filter = "[1] in ('COMBINED')";
                }
                else
                {
                    filter = "[1] in (" + hidExchAllowed.Value + ") and [31] <> ''";
                }
            }
            else
            {
                filter = "[1] in (" + hidExchAllowed.Value + ") and [31] <> ''";
            }
            dvMask1.RowFilter = filter;

            // Reached only after a successful fetch and filter; for example, ALL gives 0 and so
            // true, while an exception leaves the field false.
            if (intExchange == 0)
            {
                isCombined = true;
            }
            else
            {
                isCombined = false;
            }
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("StockView.aspx", "BindStockView", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
            dt = null;
            lblError.Text = "Stock view could not be loaded.";
        }
        return dt;
    }
    #endregion For Displaying Data



    protected void btnSubmit_Click(object sender, EventArgs e)
    {

        // BindStockView runs as the argument, so isCombined and dictColumn are set before
        // BindReportGrid is entered.
        FTReportGridUC1.BindReportGrid(BindStockView(1));
        ocDiv1.Attributes.Add("style", "display:none");
    }

    #region For Backbutton
    protected void btnBack_Click(object sender, EventArgs e)
    {
        // Response.Redirect ends the response here by aborting the thread.
        Response.Redirect("~/LBS/NetNetM.aspx?MenuId=506&Page=General");
    }

    #endregion For Backbutton
    #endregion Events
    #region For Refreshing StockView
    protected void btnRefresh_Click(object sender, EventArgs e)
    {

        // Same as Submit: the data is fetched again, the summary is rebound and ocDiv1 is hidden.
        FTReportGridUC1.BindReportGrid(BindStockView(1));
        ocDiv1.Attributes.Add("style", "display:none");
    }
    #endregion For Refreshing StockView

    protected void btnISIN_Click(object sender, EventArgs e)
    {
        // Reached through the summary row click script; it binds the detail grid and shows ocDiv1,
        // which the summary binds hide.
        FTReportGridUC2.BindReportGrid(BindStockView(2));
        ocDiv1.Attributes.Add("style", "display:block");
    }

    private void BindExchList()
    {
        objUser = SessionManager.GetLoggedinUser;
        ddlExchange.Items.Add(new ListItem("ALL", "0"));
        // The allowed exchanges go in as the ? parameter, and wrapping both sides in commas
        // matches whole names only. For example, allowed "X,Y" gives ",X,Y,", which is like
        // "%,Y,%" but not like "%,XY,%".
        foreach (DataRow dr in DataHelper.GetTable(objUser.UserInfo.OMConString, "select exchangename, exchangeid from exchange"
            + " where ',' || ? || ',' like '%,' || exchangename || ',%' order by exchangeid", objUser.ExchangesAllowed).Rows)
        {
            ddlExchange.Items.Add(new ListItem(dr[0].ToString(), dr[1].ToString()));
        }
        // BindStockView pastes this value into its RowFilter in (...) lists.
        hidExchAllowed.Value = CommonMethods.ReturnLoginAllowedArray(objUser.ExchangesAllowed);
    }

    private void CreateColumnHash(Template objTemplate)
    {
        dictColumn = new Dictionary<string, string>();
        foreach (DataRow dr in GetTemplateTable(objTemplate).Rows)
        {
            // Indexer assignment lets a later row with the same column id overwrite an earlier one
            // instead of throwing.
            dictColumn[dr[0].ToString()] = dr[1].ToString();
        }
    }

    private void CreateColumnHashForUC2(Template objTemplate)
    {
        // dictColumn is replaced as well, so grid 1 captions built later in this request come from
        // this new map.
        CreateColumnHash(objTemplate);
        dictColumn2 = dictColumn;
    }

    private DataTable GetTemplateTable(Template objTemplate)
    {
        return objTemplate.TemplateColumns;
    }

    private void SetCaptions(GridViewRow row, Dictionary<string, string> dictCaption)
    {
        // Only header cells are captioned: each cell's text, a template column id, is replaced by
        // its caption. A text missing from the map throws KeyNotFoundException, which the calling
        // row handler catches and logs, so later headers keep their ids.
        if (row.RowType == DataControlRowType.Header)
        {
            foreach (TableCell cell in row.Cells)
            {
                cell.Text = dictCaption[cell.Text];
            }
        }
    }

    private void FTReportGridUC1_gvRowEvent(object sender, GridViewRowEventArgs e)
    {
        try
        {
            SetCaptions(e.Row, dictColumn);
            if (isCombined && e.Row.RowType == DataControlRowType.DataRow)
            {
                // The script writes the row's column "32" value into hidISIN in the browser, then
                // clicks btnISIN, which posts back to btnISIN_Click.
                e.Row.Attributes.Add("onclick", "hidISIN.value='" + ((DataRowView)e.Row.DataItem)["32"] + "';btnISIN.click()");
            }
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("StockView.aspx", "FTReportGridUC1_gvRowEvent", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    private void FTReportGridUC2_gvRowEvent(object sender, GridViewRowEventArgs e)
    {
        try
        {
            // Uses the map that BindStockView(2) built earlier in this request.
            SetCaptions(e.Row, dictColumn2);
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("StockView.aspx", "FTReportGridUC2_gvRowEvent", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    #region Export and e-mail (not built)
    private void FTReportGridUC1_gvExportEvent(object sender, ImageClickEventArgs e)
    {
    }

    private void FTReportGridUC2_gvExportEvent(object sender, ImageClickEventArgs e)
    {
    }

    private void FTReportGridUC1_gvEmailEvent(object sender, EventArgs e)
    {
    }

    private void FTReportGridUC2_gvEmailEvent(object sender, EventArgs e)
    {
    }
    #endregion Export and e-mail

    private void FTReportGridUC1_gvPageEvent(object sender, GridViewPageEventArgs e)
    {

        try
        {
            // The data is fetched again for the new page because nothing is kept between requests;
            // a null from a failed fetch is passed on as it is.
            FTReportGridUC1.ReportGridPageChange(BindStockView(1), e.NewPageIndex);
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("StockView.aspx", "FTReportGridUC1_gvPageEvent", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }

    private void FTReportGridUC2_gvPageEvent(object sender, GridViewPageEventArgs e)
    {

        try
        {
            // Rebuilds the detail data with the current hidISIN value before moving to the new
            // page.
            FTReportGridUC2.ReportGridPageChange(BindStockView(2), e.NewPageIndex);
        }
        catch (Exception ex)
        {
            ErrorLog.WriteLog("StockView.aspx", "FTReportGridUC2_gvPageEvent", GenericConfigManager.EXCEPTION_STACKTRACE_STATUS, ex);
        }
    }
}
