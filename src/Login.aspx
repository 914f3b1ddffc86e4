<%@ Page Language="C#" %>
<%-- Sign-in stand-in: a user code in users signs in, no password. --%>
<% if (Request.Form["txtUserCode"] != null)
   {
       FT.SessionUtility.SessionManager.GetLoggedinUser = FT.SecurityManagementBL.User.GetUser(Request.Form["txtUserCode"].ToUpper());
       if (FT.SessionUtility.SessionManager.GetLoggedinUser != null)
       {
           Response.Redirect("~/StockView.aspx");
       } %>Unknown user code.<%
   } %>
<form method="post">User code <input name="txtUserCode" /><input type="submit" value="Sign in" /></form>
