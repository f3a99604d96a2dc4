<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="weixin_out_order_submit_success.aspx.cs" Inherits="MIS_new_drp_weixin_out_order_submit_success" %>
<html>
<body>
    <form id="form1" runat="server">
        <span id="go_back" runat="server"></span>
        <span id="submit_button" runat="server"></span>
        <input type="hidden" id="outOrderId" runat="server" />
        <input type="hidden" id="nowOpenid" runat="server" />
        <input type="hidden" id="clientCode" runat="server" />
    </form>
</body>
</html>
