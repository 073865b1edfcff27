<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Personal_Error.aspx.cs" Inherits="Job.Personal.Personal_Error" %>
<%@ Register Src="~/head.ascx" TagName="Head" TagPrefix="uc" %>
<%@ Register Src="~/Buttom.ascx" TagName="Buttom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>出错了</title></head>
<body>
<form id="form1" runat="server">
<uc:Head ID="Head2" runat="server" />
<h3>对不起，您访问的信息不存在或您没有权限访问！</h3>
<p><a href="/Personal/Personal_Management.aspx">返回会员中心</a></p>
<uc:Buttom ID="Buttom1" runat="server" />
</form>
</body>
</html>
