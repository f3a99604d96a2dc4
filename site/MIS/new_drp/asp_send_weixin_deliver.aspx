<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="asp_send_weixin_deliver.aspx.cs" Inherits="MIS_new_drp_asp_send_weixin_deliver" %>
<html>
<head><title></title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
