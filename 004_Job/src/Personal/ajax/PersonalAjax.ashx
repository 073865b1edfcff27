<%@ WebHandler Language="C#" CodeBehind="PersonalAjax.ashx.cs" Class="Job.Personal.ajax.PersonalAjax" %>
