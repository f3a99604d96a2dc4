<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="weixin_out_order_product_add.aspx.cs" Inherits="MIS_new_drp_weixin_out_order_product_add" %>
<html>
<body>
    <form id="form1" runat="server">
        <input type="text" id="searchValue" name="searchValue" value="" placeholder="搜索商品" class="form-control" runat="server" />
    </form>
    <div id="slide">
        <ul><%=slide_li %></ul>
        <ul><%=slide_pic %></ul>
    </div>
    <table><%=product_sort_pic %></table>
    <table>
        <tr><td><span id="top_sales_promotion_title" style="font-size:1.0em;" runat="server">&nbsp;</span></td></tr>
        <tr><td><span id="top_sales_promotion_content" style="color:gray;font-size:0.8em;" runat="server">&nbsp;</span></td></tr>
    </table>
    <%=product_top_content %>
    <input type="hidden" id="nowOpenid" name="nowOpenid" value="" runat="server" />
    <input type="hidden" id="clientCode" name="clientCode" value="" runat="server" />
    <input type="hidden" id="all_product_top_id" name="all_product_top_id" value="" runat="server" />
    <input type="hidden" id="sortInnerId" name="sortInnerId" value="" runat="server" />
    <span id="all_productPrice_total" style="color:#CE0000" runat="server">￥0</span>
</body>
</html>
