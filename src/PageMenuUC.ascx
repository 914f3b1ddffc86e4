<%@ Control Inherits="FTWebControl.PageMenuUC" %>
<div><asp:Repeater ID="rptMenu" runat="server"><ItemTemplate><a href='<%# Eval("url") %>'><%# Eval("caption") %></a> </ItemTemplate></asp:Repeater></div>
