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
        <div id="cart_content"></div>
        留言：<textarea id="message_remark" name="message_remark"></textarea>
        <span id="submit_button" runat="server" onclick="javascript:go_submit_order();">提交订单</span>
        <input type="hidden" id="nowOpenid" runat="server" />
        <input type="hidden" id="clientCode" runat="server" />
        <asp:Label ID="address_content" Text="" runat="server" />
        <input type="hidden" id="now_contact_man" runat="server" />
        <input type="hidden" id="now_client_code" runat="server" />
        <input type="hidden" id="now_tel" runat="server" />
        <input type="hidden" id="now_address" runat="server" />
        <iframe id="iframe_search_client" name="iframe_search_client" src="about:blank" style="display:none;width:100%;height:20em;" frameborder="0"></iframe>
    </form>
    <script type="text/javascript">
        function v(id) { return document.getElementById(id).value; }
        function q(id) { return encodeURIComponent(v(id)); }
        //选收货地址（业务员：选客户的地址）
        function choose_address(id) {
            ["contact_man", "tel", "address"].forEach(function (f) {
                document.getElementById("now_" + f).value = v(f + "_value_" + id);
                document.getElementById(f + "_span").textContent = v(f + "_value_" + id);
            });
            if (v("client_code_value_" + id) != "") {
                document.getElementById("now_client_code").value = v("client_code_value_" + id);
                document.getElementById("client_name_span").textContent = v("client_name_value_" + id);
            }
            var all = document.querySelectorAll("div[id^='address_'][onclick]");
            for (var i = 0; i < all.length; i++) all[i].style.backgroundColor = all[i].id == "address_" + id ? "#D9F1FB" : "white";
        }
        //业务员查询客户
        function search_client_submit() {
            var f = document.getElementById("iframe_search_client");
            f.style.display = "";
            f.src = "iframe_search_client.aspx?search_value=" + q("search_client");
        }
        //订单明细（含赠品）：ajax_weixin_out_order_submit_content.aspx 按 cookie cart_info 计价
        var cart_lines = "";
        function get_cart() { var m = document.cookie.match(/(?:^|; )cart_info=([^;]*)/); return m ? decodeURIComponent(m[1]) : ""; }
        function show_cart() {
            var x = new XMLHttpRequest();
            x.onload = function () {
                var rows = x.responseText.charAt(0) == "[" ? JSON.parse(x.responseText) : [], h = "", num = 0, total = 0;
                for (var i = 0; i < rows.length; i++) {
                    var r = rows[i];
                    h += "<div id=\"product_" + r.id + "\"><img src=\"/Files/upload/image/" + r.content_3 + "\" style=\"width:4em;\" alt=\"\" />" + (r.product_type == "1" ? "<span style=\"color:#FF3333;\">[赠品]</span>" : "") + r.product_name + " " + r.product_spec
                        + " <span style=\"color:#CE0000;\">￥" + r.reference_sale_price + "</span> × " + r.product_count + r.product_unit + "</div>";
                    cart_lines += "," + r.id + "$" + r.product_code + "$" + r.product_count + "$" + r.reference_sale_price + "$" + r.product_type;
                    num += r.product_count * 1;
                    total += r.product_count * r.reference_sale_price;
                }
                document.getElementById("cart_content").innerHTML = h == "" ? "购物车里还没有商品！" : h;
                document.getElementById("totalNum").innerHTML = num;
                document.getElementById("all_productPrice_total").innerHTML = "￥" + Math.round(total * 100) / 100;
            };
            x.open("GET", "ajax_weixin_out_order_submit_content.aspx?client_code=" + q("clientCode") + "&now_openid=" + q("nowOpenid") + "&cart_info=" + encodeURIComponent(get_cart()));
            x.send();
        }
        //提交订单：ajax_weixin_out_order_submit_save.aspx，成功后清空购物车，转到提交成功页
        var submitting = 0;
        function go_submit_order() {
            if (cart_lines == "") { alert("购物车里还没有商品！"); return; }
            if (v("now_address") == "") { alert("请选择收货地址！"); return; }
            if (submitting == 1) return;
            submitting = 1;
            var x = new XMLHttpRequest();
            x.onload = function () {
                var r = x.responseText.charAt(0) == "[" ? JSON.parse(x.responseText)[0] : {};
                submitting = 0;
                if (r.save_result != "save_success") { alert("订单提交失败，请重试！"); return; }
                document.cookie = "cart_info=; path=/; max-age=0";
                location.href = "weixin_out_order_submit_success.aspx?now_openid=" + q("nowOpenid") + "&client_code=" + q("clientCode") + "&out_order_id=" + encodeURIComponent(r.out_order_id);
            };
            x.open("POST", "ajax_weixin_out_order_submit_save.aspx");
            x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
            x.send("client_code=" + q("clientCode") + "&now_openid=" + q("nowOpenid") + "&cart_info=" + encodeURIComponent(cart_lines.substring(1)) + "&now_contact_man=" + q("now_contact_man")
                + "&now_tel=" + q("now_tel") + "&now_address=" + q("now_address") + "&now_client_code=" + q("now_client_code") + "&message_remark=" + q("message_remark"));
        }
        show_cart();
    </script>
</body>
</html>
