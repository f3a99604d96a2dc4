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
    <div id="goods_list"></div>
    <input id="btn_more" type="button" value="加载更多" style="display:none;" onclick="load_list(false);" />
    <input type="hidden" id="nowOpenid" name="nowOpenid" value="" runat="server" />
    <input type="hidden" id="clientCode" name="clientCode" value="" runat="server" />
    <input type="hidden" id="all_product_top_id" name="all_product_top_id" value="" runat="server" />
    <input type="hidden" id="sortInnerId" name="sortInnerId" value="" runat="server" />
    <span id="all_productPrice_total" style="color:#CE0000" runat="server">￥0</span>
    <span id="submit_button" onclick="javascript:go_submit_order();">去购物车</span>
    <script type="text/javascript">
        function v(id) { return document.getElementById(id).value; }
        function q(id) { return encodeURIComponent(v(id)); }
        //订货商品列表：按分类取 weixin_out_order_product_add_content.aspx，排除置顶商品；加载更多时排除已显示的商品
        var all_file_id = "", min_id = "999999999";
        function load_list(clear) {
            var list = document.getElementById("goods_list"), x = new XMLHttpRequest();
            if (clear) { list.innerHTML = ""; all_file_id = ""; min_id = "999999999"; }
            x.onload = function () {
                var rows = x.responseText.charAt(0) == "[" ? JSON.parse(x.responseText) : [];
                for (var i = 0; i < rows.length; i++) {
                    var r = rows[i], id = r.id, h = "";
                    r.product_price = r.reference_sale_price;
                    ["product_code", "product_price", "promotion_type", "promotion_sale_quantity", "promotion_product_name", "promotion_quantity"].forEach(function (f) { h += "<input type=\"hidden\" id=\"" + f + "_" + id + "\" value=\"" + r[f] + "\" />"; });
                    list.insertAdjacentHTML("beforeend", "<div id=\"product_" + id + "\"><a href=\"weixin_out_order_product_content.aspx?product_code=" + encodeURIComponent(r.product_code) + "&now_openid=" + q("nowOpenid") + "&client_code=" + q("clientCode") + "\"><img src=\"/Files/upload/image/" + r.content_3 + "\" style=\"width:7em;\" alt=\"\" />" + r.product_name + " " + r.product_spec + "</a> <span style=\"color:#CE0000;\">￥" + r.reference_sale_price + "</span>／" + r.product_unit + " <span style=\"color:#FF3333;\">" + r.promotion_remark + "</span>"
                        + " <a class=\"btn-fav\" id=\"fav_" + id + "\" data-status=\"" + r.fav_status + "\" onclick=\"addFav('" + r.product_code + "','" + id + "');\">" + (r.fav_status == "1" ? "已收藏" : "收藏") + "</a>"
                        + "<div>数量：<a class=\"minus\" onclick=\"javascript:min_num('" + id + "');\">－</a><input type=\"text\" class=\"count\" value=\"0\" id=\"prodCount_" + id + "\" onchange=\"javascript:change_num('" + id + "');\" /><a class=\"add\" onclick=\"javascript:add_num('" + id + "');\">＋</a>" + h + "</div>"
                        + "<div style=\"display:none;\" id=\"product_tr_" + id + "\"><span style=\"color:#00a1ea;\" id=\"promotion_span_" + id + "\"></span></div></div>");
                    all_file_id += "," + id;
                    min_id = id;
                }
                document.getElementById("btn_more").style.display = rows.length < 10 ? "none" : "";
                show_cart_num();
            };
            x.open("GET", "weixin_out_order_product_add_content.aspx?td_num=10&min_id=" + min_id + "&sort_inner_id=" + q("sortInnerId") + "&search_value=" + q("searchValue") + "&client_code=" + q("clientCode") + "&all_product_top_id=" + q("all_product_top_id") + "&all_file_id=" + all_file_id);
            x.send();
        }
        //选分类
        function change_sort(sort_inner_id) {
            document.getElementById("sortInnerId").value = sort_inner_id == "all" ? "" : sort_inner_id;
            load_list(true);
        }
        //收藏、取消收藏
        function addFav(product_code, id) {
            var a = document.getElementById("fav_" + id), x = new XMLHttpRequest();
            x.onload = function () {
                var r = JSON.parse(x.responseText)[0];
                a.setAttribute("data-status", r.fav_result);
                a.innerHTML = r.fav_result == "1" ? "已收藏" : "收藏";
            };
            x.open("GET", "ajax_weixin_product_list_fav.aspx?client_code=" + q("clientCode") + "&pstatus=" + a.getAttribute("data-status") + "&pcode=" + encodeURIComponent(product_code) + "&pid=" + id);
            x.send();
        }
        //购物车存于 cookie cart_info：每件 id$product_code$数量$单价$0，逗号分隔（111、062、093 读的格式）
        function get_cart() { var m = document.cookie.match(/(?:^|; )cart_info=([^;]*)/); return m ? decodeURIComponent(m[1]) : ""; }
        function set_cart(id, code, num, price) {
            var cart = ("," + get_cart() + ",").replace(new RegExp("," + id + "\\$[^,]*,"), ",");
            if (num > 0) cart += id + "$" + code + "$" + num + "$" + price + "$0";
            document.cookie = "cart_info=" + encodeURIComponent(cart.replace(/^,+|,+$/g, "")) + "; path=/";
            var total = 0;
            get_cart().split(",").forEach(function (s) { var a = s.split("$"); if (a.length > 3) total += a[2] * a[3]; });
            document.getElementById("all_productPrice_total").innerHTML = "￥" + Math.round(total * 100) / 100;
        }
        //数量框的检查：decimals 为 0 时只认整数（本页调用处都传 0）
        function isnumeric(value, decimals) { return /^\d+$/.test(value); }
        //数量改变：写入购物车，显示赠品提示
        function change_num(id) {
            var o = document.getElementById("prodCount_" + id), n = parseInt(o.value, 10) > 0 ? parseInt(o.value, 10) : 0;
            o.value = n;
            set_cart(id, v("product_code_" + id), n, v("product_price_" + id));
            var t = v("promotion_type_" + id), s = v("promotion_sale_quantity_" + id) * 1, gift = 0;
            if (t == "1" && s > 0) gift = Math.floor(n / s) * v("promotion_quantity_" + id);
            if (t == "2" && s > 0 && n >= s) gift = v("promotion_quantity_" + id) * 1;
            document.getElementById("product_tr_" + id).style.display = gift > 0 ? "" : "none";
            document.getElementById("promotion_span_" + id).innerHTML = "赠送" + v("promotion_product_name_" + id) + " " + gift;
        }
        function min_num(id) { var o = document.getElementById("prodCount_" + id); o.value = o.value - 1; change_num(id); }
        function add_num(id) { var o = document.getElementById("prodCount_" + id); o.value = o.value * 1 + 1; change_num(id); }
        //购物车里已有的数量显示到本页
        function show_cart_num() {
            get_cart().split(",").forEach(function (s) { var a = s.split("$"); if (document.getElementById("prodCount_" + a[0])) { document.getElementById("prodCount_" + a[0]).value = a[2]; change_num(a[0]); } });
        }
        //去购物车
        function go_submit_order() { location.href = "weixin_cart_product_list.aspx?now_openid=" + q("nowOpenid") + "&client_code=" + q("clientCode"); }
        document.getElementById("form1").onsubmit = function () { load_list(true); return false; };
        load_list(true);
    </script>
</body>
</html>
