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
        <a class="btn-fav" id="fav_btn" onclick="javascript:addFav();">收藏</a>
        数量：<a class="minus" onclick="javascript:min_num();">－</a><input type="text" class="count" id="prodCount" value="0" onchange="javascript:change_num();" /><a class="add" onclick="javascript:add_num();">＋</a>
        <span id="productPrice_total" runat="server"></span>
        <span id="all_productPrice_total" runat="server"></span>
        <span id="go_back" runat="server" onclick="javascript:go_out_order_add();">继续购物</span>
        <span id="submit_button" runat="server" onclick="javascript:go_submit_order();">去购物车</span>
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
    <script type="text/javascript">
        function v(id) { return document.getElementById(id).value; }
        function q(id) { return encodeURIComponent(v(id)); }
        //购物车存于 cookie cart_info：每件 id$product_code$数量$单价$0，逗号分隔（111、062、093 读的格式）
        function get_cart() { var m = document.cookie.match(/(?:^|; )cart_info=([^;]*)/); return m ? decodeURIComponent(m[1]) : ""; }
        //数量写入购物车，显示本商品小计和购物车合计
        function change_num() {
            var o = document.getElementById("prodCount"), n = parseInt(o.value, 10) > 0 ? parseInt(o.value, 10) : 0, total = 0;
            var cart = ("," + get_cart() + ",").replace(new RegExp("," + v("pId") + "\\$[^,]*,"), ",");
            o.value = n;
            if (n > 0) cart += v("pId") + "$" + v("productCode") + "$" + n + "$" + v("pPrice") + "$0";
            document.cookie = "cart_info=" + encodeURIComponent(cart.replace(/^,+|,+$/g, "")) + "; path=/";
            get_cart().split(",").forEach(function (s) { var a = s.split("$"); if (a.length > 3) total += a[2] * a[3]; });
            document.getElementById("productPrice_total").innerHTML = "￥" + Math.round(n * v("pPrice") * 100) / 100;
            document.getElementById("all_productPrice_total").innerHTML = "￥" + Math.round(total * 100) / 100;
        }
        function min_num() { var o = document.getElementById("prodCount"); o.value = o.value - 1; change_num(); }
        function add_num() { var o = document.getElementById("prodCount"); o.value = o.value * 1 + 1; change_num(); }
        //收藏、取消收藏：ajax_weixin_product_list_fav.aspx
        function addFav() {
            var x = new XMLHttpRequest();
            x.onload = function () {
                document.getElementById("pStatus").value = JSON.parse(x.responseText)[0].fav_result;
                document.getElementById("fav_btn").innerHTML = v("pStatus") == "1" ? "已收藏" : "收藏";
            };
            x.open("GET", "ajax_weixin_product_list_fav.aspx?client_code=" + q("clientCode") + "&pstatus=" + q("pStatus") + "&pcode=" + q("productCode") + "&pid=" + q("pId"));
            x.send();
        }
        function go_out_order_add() { location.href = "weixin_out_order_product_add.aspx?now_openid=" + q("nowOpenid") + "&client_code=" + q("clientCode"); }
        function go_submit_order() { location.href = "weixin_cart_product_list.aspx?now_openid=" + q("nowOpenid") + "&client_code=" + q("clientCode"); }
        //购物车里已有的数量、收藏状态显示到本页
        get_cart().split(",").forEach(function (s) { var a = s.split("$"); if (a[0] == v("pId")) document.getElementById("prodCount").value = a[2]; });
        document.getElementById("fav_btn").innerHTML = v("pStatus") == "1" ? "已收藏" : "收藏";
        change_num();
    </script>
</body>
</html>
