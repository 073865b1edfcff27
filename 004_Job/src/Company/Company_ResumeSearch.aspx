<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Company_ResumeSearch.aspx.cs" Inherits="Job.Company.ResumeSearch" %>
<%@ Register Src="~/Company/UserControl/Top.ascx" TagName="Top" TagPrefix="uc" %>
<%@ Register Src="~/Company/UserControl/Bottom.ascx" TagName="Bottom" TagPrefix="uc" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>搜索简历</title></head>
<body>
<form method="get" action="Company_ResumeSearch.aspx">
<input type="hidden" name="sid" value="1" /><input type="hidden" name="joid" value="1" /><input type="hidden" name="tid" value="1" />
关键词：<input type="text" name="n" value="<%= HttpUtility.HtmlEncode(Request.QueryString["n"]) %>" /> <input type="submit" value="搜索简历" />
</form>
<form id="form1" runat="server">
<uc:Top ID="Head" runat="server" />
<h3>搜索简历</h3>
<p><input type="button" value="加入人才库" onclick="stow()" /> <span id="msg"></span></p>
<webdiyer:AspNetPager ID="AspNetPagerTop" runat="server" PageSize="20" UrlPaging="true" />
<table id="list">
<tr><th></th><th>姓名</th><th>简历名称</th><th>性别</th><th>学历</th><th>工作年限</th><th>行业</th><th>职位类别</th><th>期望月薪</th><th>期望地区</th><th>更新时间</th></tr>
<asp:Repeater ID="repJob" runat="server">
<ItemTemplate>
<tr><td><input type="checkbox" value="<%# Eval("user_ID") %>,<%# Eval("res_ID") %>" /></td>
<td><a href="/ResumeDetail.aspx?res_ID=<%# Eval("res_ID") %>" target="_blank"><%# HttpUtility.HtmlEncode(Eval("ub_name").ToString()) %></a></td>
<td><%# HttpUtility.HtmlEncode(Eval("res_Name").ToString()) %></td>
<td><%# Eval("ub_Sex").ToString() == "0" ? "男" : "女" %></td>
<td><%# Eval("qua_name") %></td><td><%# Eval("wt_Name") %></td><td><%# Eval("Trade_name") %></td><td><%# Eval("Sort_name") %></td>
<td><%# Eval("Jw_WillMoney") %></td><td><%# HttpUtility.HtmlEncode(Eval("jw_CityName").ToString()) %></td><td><%# Eval("res_EditTime") %></td></tr>
</ItemTemplate>
</asp:Repeater>
</table>
<webdiyer:AspNetPager ID="AspNetPager" runat="server" PageSize="20" UrlPaging="true" OnPageChanged="AspNetPager_PageChanged" />
<uc:Bottom ID="btom" runat="server" />
</form>
<script type="text/javascript">
function stow() {
    var sd = [], boxes = document.getElementById('list').getElementsByTagName('input');
    for (var i = 0; i < boxes.length; i++) {
        if (boxes[i].checked) { var v = boxes[i].value.split(','); sd.push({ Puser_ID: parseInt(v[0]), Res_ID: parseInt(v[1]) }); }
    }
    if (sd.length == 0) { alert('请选择简历！'); return; }
    var x = new XMLHttpRequest();
    x.open('POST', '/Ashx/Resume/ResumeInfo.aspx', true);
    x.setRequestHeader('Content-Type', 'application/x-www-form-urlencoded');
    x.onload = function () {
        var t = x.responseText;
        document.getElementById('msg').innerHTML = t == 'ok' ? '已加入人才库！' : t == '0' ? '请登录企业账号！' : t;
    };
    x.send('ver=rMoreFavorites&sd=' + encodeURIComponent(JSON.stringify(sd)));
}
</script>
</body>
</html>
