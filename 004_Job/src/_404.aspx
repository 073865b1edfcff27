<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="_404.aspx.cs" Inherits="Job._404" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>404</title></head>
<body>
<h2>对不起，您访问的页面不存在！</h2>
<p><a href="/">返回首页</a></p>
</body>
</html>
