<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Resume_AdvanceSearch.aspx.cs" Inherits="Job.Resume.Resume_AdvanceSearch" %>
<%@ Register Src="~/WebTop.ascx" TagName="WebTop" TagPrefix="uc" %>
<%@ Register Src="~/WebFoot.ascx" TagName="WebFoot" TagPrefix="uc" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>简历搜索</title></head>
<body>
<form id="form1" runat="server">
<uc:WebTop ID="headtop" runat="server" />
<h2>简历搜索结果</h2>
<div>关键字：<input type="text" id="txtKeyWords" runat="server" /> <input type="button" value="搜索" onclick="location='/Resume/Resume_AdvanceSearch.aspx?n='+encodeURIComponent(encodeURIComponent(document.getElementById('txtKeyWords').value))" /></div>
<webdiyer:AspNetPager ID="AspNetPagerTop" runat="server" PageSize="20" UrlPaging="true" />
<asp:Repeater ID="repJob" runat="server">
<HeaderTemplate><table><tr><th>姓名</th><th>简历名称</th><th>性别</th><th>学历</th><th>工作年限</th><th>期望职位</th><th>期望地区</th><th>更新日期</th></tr></HeaderTemplate>
<ItemTemplate><tr><td><a href="/ResumeDetail_<%# Eval("res_ID") %>.html"><%# HttpUtility.HtmlEncode(Eval("ub_name").ToString()) %></a></td><td><%# HttpUtility.HtmlEncode(Eval("res_Name").ToString()) %></td><td><%# Eval("ub_Sex").ToString() == "0" ? "男" : "女" %></td><td><%# Eval("qua_name") %></td><td><%# Eval("wt_Name") %></td><td><%# HttpUtility.HtmlEncode(Eval("Jw_JobSort").ToString()) %></td><td><%# HttpUtility.HtmlEncode(Eval("jw_CityName").ToString()) %></td><td><%# Eval("res_EditTime", "{0:yyyy-MM-dd}") %></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="AspNetPager" runat="server" PageSize="20" UrlPaging="true" OnPageChanged="AspNetPager_PageChanged" />
<uc:WebFoot ID="buttomfoot" runat="server" />
</form>
</body>
</html>
