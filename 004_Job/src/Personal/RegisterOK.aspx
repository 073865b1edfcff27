<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="RegisterOK.aspx.cs" Inherits="Job.Personal.Personal_RegisterOk" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>注册成功</title></head>
<body>
<h3>恭喜您，注册成功！</h3>
<p>用户名：<%= strUserName %></p>
<p>电子邮箱：<%= strUserEmail %></p>
<p><a href="Personal_Edit.aspx">创建简历</a> | <a href="Personal_Management.aspx">进入会员中心</a></p>
</body>
</html>
