<%@ WebHandler Language="C#" CodeBehind="Search.ashx.cs" Class="Job.Search" %>
