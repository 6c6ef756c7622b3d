<%@ Page Language="c#" AutoEventWireup="false" Inherits="lanlerel.admin.logout" %>
