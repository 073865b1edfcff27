<%@ WebHandler Language="C#" CodeBehind="JobInfo.ashx.cs" Class="Job.Ashx.Company.JobInfo" %>
