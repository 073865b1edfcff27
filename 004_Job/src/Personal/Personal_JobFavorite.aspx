<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Personal_JobFavorite.aspx.cs" Inherits="Job.Personal.Personal_JobFavorite" %>
<%@ Register Src="~/Personal/UserControl/Top.ascx" TagName="Top" TagPrefix="uc" %>
<%@ Register Src="~/Personal/UserControl/Bottom.ascx" TagName="Bottom" TagPrefix="uc" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>职位收藏</title></head>
<body>
<form id="form1" runat="server">
<uc:Top ID="Top1" runat="server" />
<h3>职位收藏</h3>
<div id="list"><table>
<tr><th>职位名称</th><th>公司名称</th><th>收藏时间</th><th>截止日期</th><th>操作</th></tr>
<% JobFavorite(); %><%= strhtml %>
</table></div>
<p>共 <asp:Label ID="labNumber" runat="server" /> 条 <a href="javascript:go(-1)">上一页</a> 第 <span id="page">1</span> 页 <a href="javascript:go(1)">下一页</a></p>
<uc:Bottom ID="Bottom1" runat="server" />
</form>
<script>
var page = 1;
function deleteConfrim() { return confirm('确定删除吗？'); }
function go(d) { load(page + d); }
function load(p) {
    if (p < 1) return;
    var x = new XMLHttpRequest();
    x.open('GET', '/Personal/ajax/ListPage.ashx?ver=Favoritepage&page=' + p, true);
    x.onload = function () {
        var div = document.createElement('div');
        div.innerHTML = '<table>' + x.responseText + '</table>';
        if (p > 1 && p > +div.querySelector('#pageCount').value) return;
        page = p;
        document.getElementById('page').innerHTML = p;
        document.getElementById('list').innerHTML = '<table><tr><th>职位名称</th><th>公司名称</th><th>收藏时间</th><th>截止日期</th><th>操作</th></tr>' + x.responseText + '</table>';
    };
    x.send();
}
load(1);
document.onclick = function (e) {
    var s = e.target;
    if (s.className == 'look-detail') {
        var c = document.getElementById(s.getAttribute('content-id'));
        c.style.display = c.style.display == 'none' ? '' : 'none';
    }
};
</script>
</body>
</html>
