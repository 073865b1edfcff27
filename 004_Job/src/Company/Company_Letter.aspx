<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Company_Letter.aspx.cs" Inherits="Job.Company.Company_Letter" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>求职信</title></head>
<body>
<form id="form1" runat="server">
<h3><asp:Literal ID="LitTitle" runat="server" /></h3>
<p><asp:Literal ID="LitDate" runat="server" /></p>
<div><asp:Literal ID="LitContent" runat="server" /></div>
</form>
</body>
</html>
