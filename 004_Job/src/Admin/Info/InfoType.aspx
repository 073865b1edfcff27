<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="InfoType.aspx.cs" Inherits="Job.Admin.Info.InfoType" %>
<%@ Register Src="~/Admin/Kinds.ascx" TagName="Kinds" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>资讯分类</title></head>
<body>
<form id="form1" runat="server">
<h3>资讯分类</h3>
<uc:Kinds ID="InfoTypei" runat="server" />
</form>
</body>
</html>
