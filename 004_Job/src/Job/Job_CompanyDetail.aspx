<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Job_CompanyDetail.aspx.cs" Inherits="Job.Job.Job_CompanyDetail" %>
<%@ Register Src="~/UserControl/ComSearchTop.ascx" TagName="ComSearchTop" TagPrefix="uc" %>
<%@ Register Src="~/WebFoot.ascx" TagName="WebFoot" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title><%= HttpUtility.HtmlEncode(dtcom.Rows[0]["com_Name"].ToString()) %></title></head>
<body>
<uc:ComSearchTop ID="headtop" runat="server" />
<h2><%= HttpUtility.HtmlEncode(dtcom.Rows[0]["com_Name"].ToString()) %></h2>
<ul>
<li>公司规模：<%= dtcom.Rows[0]["size_Name"] %></li>
<li>公司性质：<%= dtcom.Rows[0]["pro_Name"] %></li>
<li>所属行业：<%= dtcom.Rows[0]["trade_Name"] %></li>
<li>所在地区：<%= city %></li>
<li>公司网址：<%= HttpUtility.HtmlEncode(dtcom.Rows[0]["com_URL"].ToString()) %></li>
</ul>
<h3>公司简介</h3>
<div><%= dtcom.Rows[0]["com_Info"] %></div>
<h3>招聘职位</h3>
<ul><%= GetJob() %></ul>
<h3>名企招聘</h3>
<ul><%= GetTopCompany() %></ul>
<uc:WebFoot ID="buttomfoot" runat="server" />
</body>
</html>
