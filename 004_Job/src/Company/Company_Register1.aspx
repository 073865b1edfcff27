<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Company_Register1.aspx.cs" Inherits="Job.Company.Company_Register1" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>企业会员注册</title></head>
<body>
<form id="form1" runat="server" onsubmit="return check();">
<h3>企业会员注册　第一步：填写账号信息</h3>
<div id="msg" style="color:red"><%= msg %></div>
<p>用户名：<input type="text" id="txtUserName" name="txtUserName" minlength="3" maxlength="50" required onblur="checkName()" /> <span id="nameTip"></span></p>
<p>密　码：<input type="password" id="txtPassword" name="txtPassword" required /></p>
<p>确认密码：<input type="password" id="txtPassword2" required /></p>
<p>电子邮件：<input type="email" id="txtEmail" name="txtEmail" maxlength="60" required onblur="checkEmail()" /> <span id="emailTip"></span></p>
<p>公司名称：<input type="text" name="txtCompanyName" maxlength="100" required /></p>
<p>联系人：<input type="text" name="txtLinkPerson" maxlength="50" required /></p>
<p>联系电话：<input type="text" name="txtLinkPhone" maxlength="50" required /></p>
<p><input type="submit" value="下一步" /></p>
</form>
<h4>最新简历</h4>
<ul><%= newPersonal %></ul>
<script type="text/javascript">
function $(id) { return document.getElementById(id); }
function get(url, done) { var x = new XMLHttpRequest(); x.open("GET", url); x.onload = function () { done(x.responseText); }; x.send(); }
function checkName() {
    get("/Search.ashx?Name=" + encodeURIComponent($("txtUserName").value), function (t) {
        $("nameTip").innerHTML = t == "Duan" ? "用户名至少3个字符" : t == "You" ? "该用户名已被注册" : "可以注册";
    });
}
function checkEmail() {
    get("/Ashx/Main.ashx?MainTy=Email&emName=" + encodeURIComponent($("txtEmail").value), function (t) {
        $("emailTip").innerHTML = t == "1" ? "该电子邮件已被注册" : "可以使用";
    });
}
function check() {
    if ($("txtPassword").value != $("txtPassword2").value) { $("msg").innerHTML = "两次输入的密码不一致"; return false; }
    return true;
}
</script>
</body>
</html>
