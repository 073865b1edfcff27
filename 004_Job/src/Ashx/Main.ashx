<%@ WebHandler Language="C#" CodeBehind="Main.ashx.cs" Class="Job.Ashx.Main" %>
