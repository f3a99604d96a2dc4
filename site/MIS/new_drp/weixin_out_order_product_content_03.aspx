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
        <span id="go_back" runat="server" onclick="javascript:go_out_order_add();">继续购物</span>
        <span id="submit_button" runat="server" onclick="javascript:go_submit_order();">去购物车</span>
        <input type="hidden" id="nowOpenid" runat="server" />
        <input type="hidden" id="clientCode" runat="server" />
        <input type="hidden" id="productCode" runat="server" />
        <input type="hidden" id="pId" runat="server" />
        <input type="hidden" id="pPrice" runat="server" />
        <input type="hidden" id="all_file_id" runat="server" />
        <input type="hidden" id="show_spec_div_id" runat="server" />
    </form>
    <script type="text/javascript">
        function v(id) { return document.getElementById(id).value; }
        function q(id) { return encodeURIComponent(v(id)); }
        //选规格：只显示该规格的子商品
        function choose_sepc(i) {
            document.getElementById("show_spec_div_id").value = i;
            for (var k = 0; document.getElementById("choose_span_spec_" + k); k++) document.getElementById("choose_span_spec_" + k).style.borderColor = k == i ? "#CE0000" : "gray";
            v("all_file_id").split(",").forEach(function (id) { document.getElementById("product_" + id).style.display = v("product_spec_" + id) == v("choose_value_spec_" + i) ? "" : "none"; });
        }
        //购物车存于 cookie cart_info：每件 id$product_code$数量$单价$0，逗号分隔（111、062、093 读的格式）
        function get_cart() { var m = document.cookie.match(/(?:^|; )cart_info=([^;]*)/); return m ? decodeURIComponent(m[1]) : ""; }
        function set_cart(id, code, num, price) {
            var cart = ("," + get_cart() + ",").replace(new RegExp("," + id + "\\$[^,]*,"), ",");
            if (num > 0) cart += id + "$" + code + "$" + num + "$" + price + "$0";
            document.cookie = "cart_info=" + encodeURIComponent(cart.replace(/^,+|,+$/g, "")) + "; path=/";
        }
        //数量框的检查：decimals 为 0 时只认整数（本页调用处都传 0）
        function isnumeric(value, decimals) { return /^\d+$/.test(value); }
        //本页各子商品的数量写入购物车，合计购物车金额
        function showtotalNum() {
            var total = 0;
            v("all_file_id").split(",").forEach(function (id) {
                var o = document.getElementById("prodCount_" + id);
                if (o) { o.value = parseInt(o.value, 10) > 0 ? parseInt(o.value, 10) : 0; set_cart(id, v("product_code_" + id), o.value, v("product_price_" + id)); }
            });
            get_cart().split(",").forEach(function (s) { var a = s.split("$"); if (a.length > 3) total += a[2] * a[3]; });
            document.getElementById("all_productPrice_total").innerHTML = "￥" + Math.round(total * 100) / 100;
        }
        function min_num(id) { var o = document.getElementById("prodCount_" + id); o.value = o.value - 1; showtotalNum(); }
        function add_num(id) { var o = document.getElementById("prodCount_" + id); o.value = o.value * 1 + 1; showtotalNum(); }
        function go_out_order_add() { location.href = "weixin_out_order_product_add.aspx?now_openid=" + q("nowOpenid") + "&client_code=" + q("clientCode"); }
        function go_submit_order() { location.href = "weixin_cart_product_list.aspx?now_openid=" + q("nowOpenid") + "&client_code=" + q("clientCode"); }
        //购物车里已有的数量显示到本页
        get_cart().split(",").forEach(function (s) { var a = s.split("$"); if (document.getElementById("prodCount_" + a[0])) document.getElementById("prodCount_" + a[0]).value = a[2]; });
        if (v("all_file_id") != "") showtotalNum();
    </script>
</body>
</html>
