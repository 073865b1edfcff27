<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="error.aspx.cs" Inherits="Job.Error" %>
<%@ Register Src="~/WebTop.ascx" TagName="WebTop" TagPrefix="uc" %>
<%@ Register Src="~/WebFoot.ascx" TagName="WebFoot" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>出错了</title></head>
<body>
<form id="form1" runat="server">
<uc:WebTop ID="Head11" runat="server" />
<div id="LitError" runat="server"></div>
<uc:WebFoot ID="Buttom1" runat="server" />
</form>
</body>
</html>
