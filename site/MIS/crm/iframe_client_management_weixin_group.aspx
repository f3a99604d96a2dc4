<%@ Page Language="C#" AutoEventWireup="true" Inherits="MIS_crm_iframe_client_management_weixin_group" %>
<html>
<head>
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
