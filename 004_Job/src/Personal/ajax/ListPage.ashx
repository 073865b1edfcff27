<%@ WebHandler Language="C#" CodeBehind="ListPage.ashx.cs" Class="Job.Personal.ajax.ListPage" %>
