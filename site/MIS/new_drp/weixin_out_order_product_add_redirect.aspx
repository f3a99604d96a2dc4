<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="weixin_out_order_product_add_redirect.aspx.cs" Inherits="MIS_new_drp_weixin_out_order_product_add_redirect" %>
<html>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
