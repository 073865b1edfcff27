<%@ WebHandler Language="C#" CodeBehind="ComInterview.ashx.cs" Class="Job.Ashx.Company.ComInterview" %>
