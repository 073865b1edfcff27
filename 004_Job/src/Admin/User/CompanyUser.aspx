<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="CompanyUser.aspx.cs" Inherits="Job.Admin.User.CompanyUser" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head id="Head1" runat="server"><meta charset="utf-8" /><title>企业会员</title>
<script type="text/javascript">
function sys(ty, data) {
    var x = new XMLHttpRequest();
    x.open("POST", "/Admin/Ajax/AdminSys.ashx?ty=" + ty, false);
    x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
    x.send(data);
    return JSON.parse(x.responseText);
}
function reload() { location.href = location.href; }
function comStatus(id, s) { sys("ComStatus", "comid=" + id + "&coms=" + s); reload(); }
function comTJ(id, s) { sys("ComTJ", "tjid=" + id + "&tjs=" + s); reload(); }
function showLevel(id) {
    var list = sys("SelectUser", "").list, sel = document.getElementById("tags");
    sel.options.length = 0;
    for (var i = 0; i < list.length; i++) sel.options.add(new Option(list[i].UserType, list[i].ID));
    document.getElementById("taguserid").value = id;
    document.getElementById("level").style.display = "";
}
function upUserType() {
    var v = function (id) { return encodeURIComponent(document.getElementById(id).value); };
    sys("UpUserType", "taguserid=" + v("taguserid") + "&tags=" + v("tags") + "&btim=" + v("btim") + "&etim=" + v("etim"));
    reload();
}
</script>
</head>
<body>
<form id="form1" runat="server">
<h3>企业会员</h3>
<p>关键字：<asp:TextBox ID="txtSearch" runat="server" /> <asp:LinkButton ID="linkSearch" runat="server" OnClick="linkSearch_Click">搜索</asp:LinkButton>
<a href="CompanyUser.aspx?day=0">已到期</a> <a href="CompanyUser.aspx?day=-7">7天内到期</a> <a href="CompanyUser.aspx?day=-30">30天内到期</a></p>
<p><asp:LinkButton ID="linPassRes" runat="server" OnClick="linPassRes_Click" OnClientClick="return confirm('确定重置选中会员的密码吗?');">重置密码</asp:LinkButton>
<asp:LinkButton ID="linkDel1" runat="server" OnClick="linkDel_Click" OnClientClick="return confirm('确定删除选中的会员吗?');">删除选中</asp:LinkButton></p>
<div id="level" style="display:none">会员等级：<select id="tags"></select> 开始日期：<input type="text" id="btim" /> 结束日期：<input type="text" id="etim" /><input type="hidden" id="taguserid" /> <input type="button" value="确定" onclick="upUserType()" /></div>
<asp:GridView ID="GvCompany" runat="server" AutoGenerateColumns="false">
<Columns>
<asp:TemplateField HeaderText="选择"><ItemTemplate><asp:CheckBox ID="CheckSingle" runat="server" /><asp:HiddenField ID="hidid" runat="server" Value='<%# Eval("user_ID") %>' /></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="用户名" DataField="user_Name" />
<asp:TemplateField HeaderText="企业名称"><ItemTemplate><a href="Company_Edit.aspx?cid=<%# Eval("user_ID") %>"><%# Eval("com_name") %></a></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="联系人" DataField="com_People" />
<asp:TemplateField HeaderText="会员等级"><ItemTemplate><%# Eval("UserType") %>(<%# Eval("User_BeginTim", "{0:yyyy-MM-dd}") %>到<%# Eval("User_EndTim", "{0:yyyy-MM-dd}") %>) <a href="javascript:showLevel(<%# Eval("user_ID") %>)">修改等级</a></ItemTemplate></asp:TemplateField>
<asp:BoundField HeaderText="注册时间" DataField="user_RegistTime" />
<asp:BoundField HeaderText="登录次数" DataField="user_LoginNum" />
<asp:TemplateField HeaderText="锁定"><ItemTemplate><%# Eval("User_IsLock").ToString() == "1" ? "已锁定 <a href=\"javascript:comStatus(" + Eval("user_ID") + ",0)\">解锁</a>" : "正常 <a href=\"javascript:comStatus(" + Eval("user_ID") + ",1)\">锁定</a>" %></ItemTemplate></asp:TemplateField>
<asp:TemplateField HeaderText="推荐"><ItemTemplate><%# Eval("com_TJ").ToString() == "1" ? "已推荐 <a href=\"javascript:comTJ(" + Eval("com_ID") + ",0)\">取消</a>" : "未推荐 <a href=\"javascript:comTJ(" + Eval("com_ID") + ",1)\">推荐</a>" %></ItemTemplate></asp:TemplateField>
</Columns>
</asp:GridView>
<webdiyer:AspNetPager ID="PageAspx" runat="server" PageSize="20" OnPageChanged="PageAspx_PageChanged" />
<asp:LinkButton ID="linkDel" runat="server" OnClick="linkDel_Click" OnClientClick="return confirm('确定删除选中的会员吗?');">删除选中</asp:LinkButton>
</form>
</body>
</html>
