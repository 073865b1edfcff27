<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ManageTop.aspx.cs" Inherits="Job.Admin.ManageTop" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>后台管理</title></head>
<body>
<b>后台管理</b> | <a href="Right.aspx" target="main">后台首页</a> | <a href="/" target="_blank">网站首页</a> | <a href="LogOut.aspx" target="_top">退出</a>
</body>
</html>
