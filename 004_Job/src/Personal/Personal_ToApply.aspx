<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Personal_JobApply.aspx.cs" Inherits="Job.Personal.Personal_ToApply" %>
<%@ Register Src="~/Personal/UserControl/Top.ascx" TagName="Top" TagPrefix="uc" %>
<%@ Register Src="~/Personal/UserControl/Bottom.ascx" TagName="Bottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>申请职位</title><link id="skin" runat="server" rel="stylesheet" /></head>
<body>
<form id="form1" runat="server">
<uc:Top ID="Top1" runat="server" />
<h3>申请职位</h3>
<table>
<tr><th>职位名称</th><th>公司名称</th></tr>
<%= getCompany() %>
</table>
<h4>选择简历</h4>
<table>
<%= getRes() %>
</table>
<h4><input type="checkbox" id="useLetter" onclick="document.getElementById('ddlLetter').disabled = !this.checked" /><label for="useLetter">附求职信</label></h4>
<p><asp:DropDownList ID="ddlLetter" runat="server" /> <a href="Personal_Letter.aspx" target="_blank">写求职信</a></p>
<p><asp:TextBox ID="txtLetter" runat="server" TextMode="MultiLine" Rows="5" Columns="60" /></p>
<input type="hidden" id="hidApplyPost" runat="server" />
<input type="hidden" id="HidApplyConpany" runat="server" />
<p><input type="submit" value="申请该职位" /></p>
<uc:Bottom ID="Bottom1" runat="server" />
</form>
</body>
</html>
