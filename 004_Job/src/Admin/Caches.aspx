<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Caches.aspx.cs" Inherits="Job.Admin.Caches" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>更新缓存</title></head>
<body><form id="form1" runat="server"></form></body>
</html>
