<%@ WebHandler Language="C#" CodeBehind="ComJobPublish.ashx.cs" Class="Job.Ashx.Company.ComJobPublish" %>
