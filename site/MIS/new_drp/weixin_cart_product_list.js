//weixin_cart_product_list.js 微信购物车：按 cookie cart_info 从 ajax_weixin_cart_product_list_content.aspx 取商品显示，改数量，继续购物，去提交订单
//cart_info 每件 id$product_code$数量$单价$0，逗号分隔（111、062、093 读的格式），订货页写入
function q(id) { return encodeURIComponent(document.getElementById(id).value); }
function get_cart() { var m = document.cookie.match(/(?:^|; )cart_info=([^;]*)/); return m ? decodeURIComponent(m[1]) : ""; }
function set_cart(id, code, num, price) {
    var cart = ("," + get_cart() + ",").replace(new RegExp("," + id + "\\$[^,]*,"), ",");
    if (num > 0) cart += id + "$" + code + "$" + num + "$" + price + "$0";
    document.cookie = "cart_info=" + encodeURIComponent(cart.replace(/^,+|,+$/g, "")) + "; path=/";
}
//合计数量、金额
function show_total() {
    var num = 0, total = 0;
    get_cart().split(",").forEach(function (s) { var a = s.split("$"); if (a.length > 3) { num += a[2] * 1; total += a[2] * a[3]; } });
    document.getElementById("totalNum").innerHTML = num;
    document.getElementById("all_productPrice_total").innerHTML = "￥" + Math.round(total * 100) / 100;
}
//显示购物车商品（单价按客户微信组取）
function show_cart() {
    var cart = get_cart(), x = new XMLHttpRequest();
    if (cart == "") { document.getElementById("cart_content").innerHTML = "购物车里还没有商品！"; show_total(); return; }
    x.onload = function () {
        var rows = x.responseText.charAt(0) == "[" ? JSON.parse(x.responseText) : [], h = "";
        for (var i = 0; i < rows.length; i++) {
            var r = rows[i], id = r.id;
            set_cart(id, r.product_code, r.product_count, r.reference_sale_price);
            h += "<div class=\"goods_list\" id=\"product_" + id + "\"><img src=\"/Files/upload/image/" + r.content_3 + "\" style=\"width:5em;\" alt=\"\" />" + r.product_name + " " + r.product_spec
                + " <span style=\"color:#CE0000;\">￥" + r.reference_sale_price + "</span>／" + r.product_unit + " <span style=\"color:#FF3333;\">" + r.promotion_remark + "</span>"
                + "<div class=\"quantity_contorl\">数量：<a class=\"cut\" onclick=\"javascript:min_num('" + id + "');\">－</a><input type=\"text\" id=\"prodCount_" + id + "\" value=\"" + r.product_count + "\" onchange=\"javascript:change_num('" + id + "');\" /><a class=\"add\" onclick=\"javascript:add_num('" + id + "');\">＋</a>"
                + "<input type=\"hidden\" id=\"product_code_" + id + "\" value=\"" + r.product_code + "\" /><input type=\"hidden\" id=\"product_price_" + id + "\" value=\"" + r.reference_sale_price + "\" /></div></div>";
        }
        document.getElementById("cart_content").innerHTML = h;
        show_total();
    };
    x.open("GET", "ajax_weixin_cart_product_list_content.aspx?client_code=" + q("clientCode") + "&now_openid=" + q("nowOpenid") + "&cart_info=" + encodeURIComponent(cart));
    x.send();
}
//改数量，为 0 时移出购物车
function change_num(id) {
    var o = document.getElementById("prodCount_" + id), n = parseInt(o.value, 10) > 0 ? parseInt(o.value, 10) : 0;
    o.value = n;
    set_cart(id, document.getElementById("product_code_" + id).value, n, document.getElementById("product_price_" + id).value);
    if (n == 0) document.getElementById("product_" + id).style.display = "none";
    show_total();
}
function min_num(id) { var o = document.getElementById("prodCount_" + id); o.value = o.value - 1; change_num(id); }
function add_num(id) { var o = document.getElementById("prodCount_" + id); o.value = o.value * 1 + 1; change_num(id); }
//继续购物
function go_out_order_add() { location.href = "weixin_out_order_product_add.aspx?now_openid=" + q("nowOpenid") + "&client_code=" + q("clientCode"); }
//立即提交：去确认订单
function go_submit_order() {
    if (get_cart() == "") { alert("购物车里还没有商品！"); return; }
    location.href = "weixin_out_order_submit.aspx?now_openid=" + q("nowOpenid") + "&client_code=" + q("clientCode");
}
show_cart();
