<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="weixin_out_order_product_content.aspx.cs" Inherits="MIS_new_drp_weixin_out_order_product_content" %>
<html>
<body>
    <form id="form1" runat="server">
        <ul><%=slide_li %></ul>
        <ul><%=slide_pic %></ul>
        <%=product_inf %>
        <span id="productName" runat="server"></span>
        <span id="productSpec" runat="server"></span>
        <span id="productPrice" runat="server"></span>
        <span id="productPriceReference" runat="server"></span>
        <table>
            <tr id="product_promotion_remark" runat="server"><td><span id="promotion_remark" runat="server"></span></td></tr>
        </table>
        <span id="productPrice_total" runat="server"></span>
        <span id="all_productPrice_total" runat="server"></span>
        <span id="go_back" runat="server"></span>
        <span id="submit_button" runat="server"></span>
        <input type="hidden" id="product_price" runat="server" />
        <input type="hidden" id="nowOpenid" runat="server" />
        <input type="hidden" id="clientCode" runat="server" />
        <input type="hidden" id="productCode" runat="server" />
        <input type="hidden" id="promotion_type" runat="server" />
        <input type="hidden" id="promotion_sale_quantity" runat="server" />
        <input type="hidden" id="promotion_product_code" runat="server" />
        <input type="hidden" id="promotion_product_name" runat="server" />
        <input type="hidden" id="promotion_quantity" runat="server" />
        <input type="hidden" id="product_unit" runat="server" />
        <input type="hidden" id="pStatus" runat="server" />
        <input type="hidden" id="pId" runat="server" />
        <input type="hidden" id="pPrice" runat="server" />
    </form>
</body>
</html>
