<%@ Page Language="C#" %>
<%-- Stand-in for the larger program's sign-in: a user code of the users table signs in, with no password. --%>
<% if (Request.Form["txtUserCode"] != null)
   {
       FT.SessionUtility.SessionManager.GetLoggedinUser = FT.SecurityManagementBL.User.GetUser(Request.Form["txtUserCode"].ToUpper());
       if (FT.SessionUtility.SessionManager.GetLoggedinUser != null)
       {
           Response.Redirect("~/StockView.aspx");
       } %>Unknown user code.<%
   } %>
<form method="post">User code <input name="txtUserCode" /><input type="submit" value="Sign in" /></form>
