<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Index_Newest.ascx.cs" Inherits="Job.Personal.UserControl.Index_Newest" %>
<div class="newest">
<h4>最新职位 <a href="/Personal/WorkSearch.aspx">更多</a></h4>
<table>
<tr><th>职位名称</th><th>公司名称</th><th>发布时间</th></tr>
<%= NewestList() %>
</table>
</div>
