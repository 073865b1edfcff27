<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="JobInfo.aspx.cs" Inherits="Job.Ashx.Job.JobInfo" %>
