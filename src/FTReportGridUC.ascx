<%@ Control Inherits="FTWebControl.FTReportGridUC" %>
<asp:GridView ID="gvReport" runat="server" EmptyDataText="No records found." OnRowDataBound="gvReport_RowDataBound"
 AllowPaging="true" PageSize="3" OnPageIndexChanging="gvReport_PageIndexChanging" />
