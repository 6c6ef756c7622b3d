<%@ Control Language="c#" AutoEventWireup="false" Inherits="lanlerel.admin.controls.Auditing" %>
