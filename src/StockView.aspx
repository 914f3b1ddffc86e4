<%@ Page Language="C#" CodeFile="StockView.aspx.cs" Inherits="StockView" %>
<%@ Register TagPrefix="uc" TagName="ReportGrid" Src="~/FTReportGridUC.ascx" %>
<%@ Register TagPrefix="uc" TagName="PageMenu" Src="~/PageMenuUC.ascx" %>
<html><head><title>Stock View</title><%= strCSS %></head><body><form runat="server">
<uc:PageMenu ID="PUC1" runat="server" />
Sell <asp:DropDownList ID="cmbSellStock" runat="server" />
Exchange <asp:DropDownList ID="ddlExchange" runat="server" />
Symbol <input id="txtSymbol" runat="server" />
ISIN <input id="txtISINCode" runat="server" />
<input id="hidISIN" type="hidden" runat="server" /><input id="hidExchAllowed" type="hidden" runat="server" />
<asp:Button ID="btnSubmit" runat="server" Text="Submit" OnClick="btnSubmit_Click" />
<asp:Button ID="btnRefresh" runat="server" Text="Refresh" OnClick="btnRefresh_Click" />
<asp:Button ID="btnBack" runat="server" Text="Back" OnClick="btnBack_Click" />
<asp:Button ID="btnISIN" runat="server" OnClick="btnISIN_Click" style="display:none" />
<asp:Label ID="lblError" runat="server" EnableViewState="false" />
<uc:ReportGrid ID="FTReportGridUC1" runat="server" />
<div id="ocDiv1" runat="server"><uc:ReportGrid ID="FTReportGridUC2" runat="server" /></div>
<asp:Label ID="lblDisclaimer" runat="server" />
</form></body></html>
