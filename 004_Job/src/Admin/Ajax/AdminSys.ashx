<%@ WebHandler Language="C#" CodeBehind="AdminSys.ashx.cs" Class="Job.Admin.Ajax.AdminSys" %>
