<%@ Page %>
<%-- Placeholder for the net position page. --%>
Net Position <a href="../StockView.aspx">Stock View</a>
