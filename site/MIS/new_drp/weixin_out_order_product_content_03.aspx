<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="weixin_out_order_product_content_03.aspx.cs" Inherits="MIS_new_drp_weixin_out_order_product_content_03" %>
<html>
<body>
    <form id="form1" runat="server">
        <ul><%=slide_li %></ul>
        <ul><%=slide_pic %></ul>
        <span id="productName" runat="server"></span>
        <%=all_spec_info %>
        <%=product_inf %>
        <span id="all_productPrice_total" runat="server"></span>
        <span id="go_back" runat="server"></span>
        <span id="submit_button" runat="server"></span>
        <input type="hidden" id="nowOpenid" runat="server" />
        <input type="hidden" id="clientCode" runat="server" />
        <input type="hidden" id="productCode" runat="server" />
        <input type="hidden" id="pId" runat="server" />
        <input type="hidden" id="pPrice" runat="server" />
        <input type="hidden" id="all_file_id" runat="server" />
        <input type="hidden" id="show_spec_div_id" runat="server" />
    </form>
</body>
</html>
