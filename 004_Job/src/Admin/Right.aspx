<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Right.aspx.cs" Inherits="Job.Admin.Right" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>后台首页</title></head>
<body>
<p>欢迎使用后台管理系统，请从左侧菜单选择要管理的项目。</p>
</body>
</html>
