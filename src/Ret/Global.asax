<%@ Application Codebehind="Global.asax.cs" Inherits="Ret.MvcApplication" Language="C#" %>
