<%@ WebHandler Language="C#" CodeBehind="EditResume.ashx.cs" Class="Job.Personal.ajax.EditResume" %>
