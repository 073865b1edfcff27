<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="LicenseView.aspx.cs" Inherits="Job.LicenseView" %>
<!DOCTYPE html>
<html>
<head><meta charset="utf-8" /><title>LicenseView</title></head>
<body>
<form id="form1" runat="server"></form>
</body>
</html>
