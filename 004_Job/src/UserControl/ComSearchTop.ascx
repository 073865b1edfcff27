<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="ComSearchTop.ascx.cs" Inherits="Job.UserControl.ComSearchTop" %>
<div class="search">简历关键字：<input type="text" id="resKey" /> <input type="button" value="搜索简历" onclick="location='/Company/Company_ResumeSearch.aspx?n='+encodeURIComponent(document.getElementById('resKey').value)" /></div>
