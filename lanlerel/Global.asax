<%@ Application Inherits="lanlerel.Global" Language="C#" %>
