<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="AdManage.aspx.cs" Inherits="Job.Admin.Ad.AdManage" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>广告列表</title>
<script type="text/javascript">
function adStatus(id, s) {
    var x = new XMLHttpRequest();
    x.open("POST", "/Admin/Ajax/AdminSys.ashx?ty=AdStatus", false);
    x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
    x.send("id=" + id + "&s=" + s);
    location.href = "AdManage.aspx";
}
</script>
</head>
<body>
<form id="form1" runat="server">
<h3>广告列表</h3> <a href="AdEdit.aspx">添加广告</a>
<table border="1">
<tr><th>编号</th><th>广告名称</th><th>位置</th><th>链接</th><th>图片</th><th>到期日期</th><th>状态</th><th>操作</th></tr>
<asp:Repeater ID="rptAd" runat="server" OnItemCommand="rptAd_ItemCommand">
<ItemTemplate>
<tr><td><%# Eval("ID") %></td><td><%# Eval("AdName") %></td><td><%# Eval("AdType") %></td><td><%# Eval("AdHttp") %></td><td><%# Eval("AdImgUrl") %></td><td><%# Eval("AdDate", "{0:yyyy-MM-dd}") %></td>
<td><%# Eval("AdStatus").ToString() == "1" ? "启用" : "停用" %> <a href="javascript:adStatus(<%# Eval("ID") %>,<%# Eval("AdStatus").ToString() == "1" ? 0 : 1 %>)"><%# Eval("AdStatus").ToString() == "1" ? "停用" : "启用" %></a></td>
<td><a href="AdEdit.aspx?adid=<%# Eval("ID") %>">修改</a> <asp:LinkButton ID="linkDel" runat="server" CommandArgument='<%# Eval("ID") %>' OnClientClick="return confirm('确定删除吗?');">删除</asp:LinkButton></td></tr>
</ItemTemplate>
</asp:Repeater>
</table>
</form>
</body>
</html>
