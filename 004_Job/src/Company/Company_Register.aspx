<%@ Page Language="C#" %>
<% Response.Redirect("Company_Register1.aspx" + Request.Url.Query); %>
