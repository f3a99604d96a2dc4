<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="iframe_client_apply_delete.aspx.cs" Inherits="MIS_new_drp_iframe_client_apply_delete" %>
<html>
<head><title></title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
