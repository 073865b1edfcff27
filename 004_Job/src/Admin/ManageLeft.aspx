<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ManageLeft.aspx.cs" Inherits="Job.Admin.ManageLeft" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>菜单</title></head>
<body>
<div id="MenuLeft" runat="server"></div>
</body>
</html>
