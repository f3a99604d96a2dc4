<%@ Page Language="C#" AutoEventWireup="true" Inherits="MIS_new_drp_iframe_product_top_management_delete" %>
<html>
<head>
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
