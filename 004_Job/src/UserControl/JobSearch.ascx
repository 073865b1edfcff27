<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="JobSearch.ascx.cs" Inherits="Job.UserControl.JobSearch" %>
<div class="search">职位关键字：<input type="text" id="schKey" /> <input type="button" value="搜索职位" onclick="location='/Job/Job_AdvanceSearch.aspx?n='+encodeURIComponent(document.getElementById('schKey').value)" /></div>
