<%@ Page %>
<%-- Placeholder for the larger program's net position page, where Back leads. --%>
Net Position <a href="../StockView.aspx">Stock View</a>
