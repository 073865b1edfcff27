<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ZpType.aspx.cs" Inherits="Job.Admin.Recruitment.ZpType" %>
<%@ Register Src="~/Admin/Kinds.ascx" TagName="Kinds" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>招聘会分类</title></head>
<body>
<form id="form1" runat="server">
<h3>招聘会分类</h3>
<uc:Kinds ID="InfoType" runat="server" />
</form>
</body>
</html>
