<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="Personal_DeleteJobFavorite.aspx.cs" Inherits="Job.Personal.Personal_DeleteJobFavorite" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>删除</title></head>
<body><form id="form1" runat="server"></form></body>
</html>
