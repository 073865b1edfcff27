<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Index.aspx.cs" Inherits="Job.Index" %>
<%@ Register Src="~/UserControl/WebTop.ascx" TagName="Head" TagPrefix="uc" %>
<%@ Register Src="~/UserControl/Foot.ascx" TagName="Foot" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>人才招聘网</title></head>
<body>
<form id="form1" runat="server">
<uc:Head ID="headtop" runat="server" />
<div class="adA"><%= ZppA() %></div>
<div class="adB"><ul><%= ZppB() %></ul></div>
<h2>名企招聘</h2>
<div class="topCom"><ul><%= GetCompanyJobTop() %></ul></div>
<div class="adC"><ul><%= ZppC() %></ul></div>
<h2>职位分类</h2>
<div class="jobSort"><%= GetJob("2,3,4,5,6,7") %></div>
<h2>行业招聘</h2>
<div class="trade"><%= GetTrade(zp_Biz.BasicTableBiz.Instance.GetTradeList(8, " and IsTop=1").Tables[0]) %></div>
<div class="adD"><ul><%= ZppD() %></ul></div>
<h2><%= newInfoRightHead %></h2>
<div class="news"><ul><%= newInfoRight %></ul></div>
<h2>求职宝典</h2>
<div class="gz"><ul><%= newGZInfo %></ul></div>
<h2>职场百科</h2>
<div class="club"><ul><%= newInfoLeftHead %></ul><%= newInfoLeft %></div>
<script>
var clubHeads = document.querySelectorAll('.club > ul > li'), clubTabs = document.querySelectorAll('.club_tab_con');
for (var i = 0; i < clubHeads.length; i++) (function (n) {
  clubHeads[n].onmouseover = function () { for (var j = 0; j < clubTabs.length; j++) clubTabs[j].style.display = j == n ? 'block' : 'none'; };
})(i);
</script>
<h2>招聘会</h2>
<div class="zph"><ul><%= TopZPH() %></ul><ul><%= NewZPH() %></ul></div>
<h2>合作链接</h2>
<div class="links"><%= ZppLink() %></div>
<uc:Foot ID="bottomfoot" runat="server" />
</form>
</body>
</html>
