<%@ Control Language="C#" AutoEventWireup="true" CodeBehind="Index_Resume.ascx.cs" Inherits="Job.Personal.UserControl.Index_Resume" %>
<div class="resume">
<h4>我的简历 <a href="/Personal/Personal_MyResume.aspx">更多</a> <a href="/Personal/Personal_Edit.aspx">创建简历</a></h4>
<table>
<tr><th>简历名称</th><th>更新时间</th><th>浏览次数</th><th>操作</th></tr>
<% foreach (var m in Models) { %>
<tr><td><%= HttpUtility.HtmlEncode(m.ResumeName) %></td><td id="time<%= m.ResumeId %>"><%= m.res_EditTime.ToString("yyyy/M/d HH:mm:ss") %></td><td><%= m.res_Count %></td>
<td><a href="javascript:void(0)" onclick="resumeRefresh('<%= m.ResumeId %>')">刷新</a> <a href="/Personal/Personal_Edit.aspx?ResumeID=<%= m.ResumeId %>">修改</a> <a target="_blank" href="/ResumeDetail.aspx?user_ID=<%= xid %>&res_ID=<%= m.ResumeId %>">预览</a></td></tr>
<% } %>
</table>
<input type="hidden" id="refreshAllTime" runat="server" value="0" />
</div>
<script type="text/javascript">
function resumeRefresh(id) {
    var x = new XMLHttpRequest();
    x.onreadystatechange = function () {
        if (x.readyState != 4) return;
        if (x.responseText == "Flase" || x.responseText == "False") alert("刷新失败!");
        else document.getElementById("time" + id).innerHTML = x.responseText;
    };
    x.open("POST", "/Personal/ajax/PersonalAjax.ashx", true);
    x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
    x.send("operation=resumeRefresh&ResumeId=" + id);
}
</script>
