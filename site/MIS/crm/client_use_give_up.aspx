<%@ Page Language="C#" AutoEventWireup="true" Inherits="MIS_crm_client_use_give_up" %>
<html>
<head>
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
