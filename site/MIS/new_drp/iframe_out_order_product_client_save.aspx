<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="iframe_out_order_product_client_save.aspx.cs" Inherits="MIS_new_drp_iframe_out_order_product_client_save" %>

<html>
<head>
    <title></title>
    <meta http-equiv="Content-Type" content="text/html; charset=gb2312" />
    <meta http-equiv="expires" content="no-cache"/>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
