<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="weixin_out_order_submit.aspx.cs" Inherits="MIS_new_drp_weixin_out_order_submit" %>
<html>
<body>
    <form id="form1" runat="server">
        <span id="client_name_span" runat="server"></span>
        <span id="contact_man_span" runat="server"></span>
        <span id="tel_span" runat="server"></span>
        <span id="address_span" runat="server"></span>
        <span id="totalNum" runat="server">0</span>
        <span id="all_productPrice_total" runat="server">￥0</span>
        <span id="go_back" runat="server"></span>
        <span id="submit_button" runat="server"></span>
        <input type="hidden" id="nowOpenid" runat="server" />
        <input type="hidden" id="clientCode" runat="server" />
        <asp:Label ID="address_content" Text="" runat="server" />
        <input type="hidden" id="now_contact_man" runat="server" />
        <input type="hidden" id="now_client_code" runat="server" />
        <input type="hidden" id="now_tel" runat="server" />
        <input type="hidden" id="now_address" runat="server" />
    </form>
</body>
</html>
