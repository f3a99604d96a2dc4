<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="weixin_history_product_list.aspx.cs" Inherits="MIS_new_drp_weixin_history_product_list" %>
<!DOCTYPE html>
<html>
<head>
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
    <input type="hidden" id="nowOpenid" name="nowOpenid" runat="server" value="" />
    <input type="hidden" id="clientCode" name="clientCode" runat="server" value="" />
    </form>
    <div id="goods_list"></div>
    <input id="btn_more" type="button" value="加载更多" style="display:none;" onclick="load_list();" />
    <script type="text/javascript">
        function q(id) { return encodeURIComponent(document.getElementById(id).value); }
        //一年内买过的商品：ajax_weixin_history_product_list_content.aspx，加载更多时排除已显示的商品
        var all_file_id = "", min_id = "999999999";
        function load_list() {
            var x = new XMLHttpRequest();
            x.onload = function () {
                var rows = x.responseText.charAt(0) == "[" ? JSON.parse(x.responseText) : [];
                for (var i = 0; i < rows.length; i++) {
                    var r = rows[i];
                    document.getElementById("goods_list").insertAdjacentHTML("beforeend", "<div id=\"product_" + r.id + "\"><a href=\"weixin_out_order_product_content.aspx?product_code=" + encodeURIComponent(r.product_code) + "&now_openid=" + q("nowOpenid") + "&client_code=" + q("clientCode") + "\"><img src=\"/Files/upload/image/" + r.content_3 + "\" style=\"width:5em;\" alt=\"\" />"
                        + r.product_name + " " + r.product_spec + "</a> <span style=\"color:#CE0000;\">￥" + r.reference_sale_price + "</span>／" + r.product_unit + " <span style=\"color:#FF3333;\">" + r.promotion_remark + "</span></div>");
                    all_file_id += "," + r.id;
                    min_id = r.id;
                }
                document.getElementById("btn_more").style.display = rows.length < 10 ? "none" : "";
            };
            x.open("GET", "ajax_weixin_history_product_list_content.aspx?td_num=10&min_id=" + min_id + "&client_code=" + q("clientCode") + "&all_file_id=" + all_file_id);
            x.send();
        }
        load_list();
    </script>
</body>
</html>
