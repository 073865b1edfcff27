<%@ WebHandler Language="C#" CodeBehind="CompanyResume.ashx.cs" Class="Job.Ashx.Company.CompanyResume" %>
