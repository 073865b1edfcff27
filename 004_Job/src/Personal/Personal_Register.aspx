<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Personal_Register1.aspx.cs" Inherits="Job.Personal.Personal_Register1" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>个人会员注册</title></head>
<body>
<form id="form1" runat="server" onsubmit="return checkForm();">
<h3>个人会员注册</h3>
<p>用 户 名：<input type="text" id="txtUserName" runat="server" onblur="checkName();" /> <span id="nameMsg"></span></p>
<p>密　　码：<input type="password" id="txtPassword" runat="server" /></p>
<p>确认密码：<input type="password" id="txtPassword2" /></p>
<p>电子邮箱：<input type="text" id="txtEmail" runat="server" onblur="checkEmail();" /> <span id="emailMsg"></span></p>
<p><asp:Button ID="btnRegister" runat="server" Text="注册" OnClick="btnRegister_Click" /> 已有账号？<a href="Personal_Login.aspx">登录</a></p>
<h4>最新加入企业</h4>
<ul><%= newCompany %></ul>
</form>
<script type="text/javascript">
function get(url, done) {
    var x = new XMLHttpRequest();
    x.onreadystatechange = function () { if (x.readyState == 4 && x.status == 200) done(x.responseText); };
    x.open("GET", url, true); x.send();
}
function checkName() {
    var v = document.getElementById("txtUserName").value;
    get("/Search.ashx?Name=" + encodeURIComponent(v), function (r) {
        document.getElementById("nameMsg").innerHTML = r == "Duan" ? "用户名不能少于3位" : r == "You" ? "该用户名已被注册" : "该用户名可以使用";
    });
}
function checkEmail() {
    var v = document.getElementById("txtEmail").value;
    get("/Ashx/Main.ashx?MainTy=Email&emName=" + encodeURIComponent(v), function (r) {
        document.getElementById("emailMsg").innerHTML = r == "1" ? "该邮箱已被注册" : "该邮箱可以使用";
    });
}
function checkForm() {
    var p = document.getElementById("txtPassword").value;
    if (p == "" || p != document.getElementById("txtPassword2").value) { alert("两次输入的密码不一致!"); return false; }
    if (document.getElementById("txtEmail").value == "") { alert("请输入电子邮箱!"); return false; }
    return true;
}
</script>
</body>
</html>
