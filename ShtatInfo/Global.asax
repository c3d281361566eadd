<%@ Application Codebehind="Global.asax.cs" Inherits="ShtatInfo.Global" Language="C#" %>
