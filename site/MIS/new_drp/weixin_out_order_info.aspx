<%@ Page Language="C#" AutoEventWireup="true" Debug="true" CodeBehind="weixin_out_order_info.aspx.cs" Inherits="MIS_new_drp_weixin_out_order_info" %>
<form id="form1" runat="server">
    <div style="color:#00A1EA;padding:0.5em 0.5em 0.5em 0.5em;border-bottom: 1px solid;border-color: #BABABA;">订单时间：<font color="Black"><%=order_time%></font>&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;&nbsp;<%=order_status_show%><table cellpadding="0" cellspacing="0" border="0" width="98%" align="center" style="margin:0px auto 0px auto;" >
            <tr>
                <td style="width:65%;"><div id="contact_man_div" style="font-weight:bold; font-size:1em"><span ID="contact_man_span" runat="server"></span></div></td>
                <td align="right" style="width:35%;padding-left:1em;padding-right:1em;padding-top:0.5em;padding-bottom:0.5em;"><div id="tel_div" style="font-weight:bold; color:Black;"><span ID="tel_span" runat="server" style="font-size:0.8em;"></span></div></td>
            </tr>
            <tr>
                <td colspan="2"><div id="address_div"><span ID="address_span" runat="server"></span></div></td>
            </tr>
            <tr>
                <td colspan="2"><div id="message_remark_span" style="color:#CE0000;" runat="Server"></div>
            </td></tr>
        </table>
    </div>
    <div id="order_content"></div>
    <div style="color:#00A1EA;padding:0.5em 0.5em 0.5em 0.5em;border-bottom: 1px solid;border-color: #BABABA;">
    <span style="color:#929292;">数量:</span><span ID="totalNum" runat="server" style="color:#CE0000;">0</span> &nbsp;
                <span style="color:#929292;">合计:</span><span ID="all_productPrice_total" runat="server" style="color:#CE0000;">￥0</span>
                <table width="100%"  height="2px"  style="background-image:url('../images/fengxian1.jpg');background-color:black;"><tr><td></td></tr></table>
                <div style="text-align:right;padding-top:1em;">
                <span id="go_back" runat="server" class="btn btn-info btn-cart" style="padding-left:0.5em;padding-right:0.5em;" onclick="javascript:go_out_order_add();">返回桌面</span>
                <span id="go_list" runat="server" class="btn btn-cart"                style="color: #fff;background-color: #007900;border-color: #006400;padding-left:0.5em;padding-right:0.5em;" onclick="javascript:go_out_order_list();">订单列表</span>
                <span id="submit_button" class="btn btn-buy btn-cart" onclick="javascript:go_submit_order();" style="padding-left:0.5em;padding-right:0.5em;" runat="Server">作废本订单</span>
		    </div>
	    </div>
    </div>
    <input type="hidden" id="nowOpenid"   name="nowOpenid"   value="" runat="server" />
    <input type="hidden" id="outOrderId"  name="outOrderId"  value="" runat="server" />
    <input type="hidden" id="clientCode"  name="clientCode"  value="" runat="server" />
    <asp:Label  ID="address_content"   style="display:none;" Text="" runat=server/>
    <input type="hidden" id="now_contact_man"           name="now_contact_man"           value=""       runat="server" />
    <input type="hidden" id="now_tel"                   name="now_tel"                   value=""       runat="server" />
    <input type="hidden" id="now_address"               name="now_address"               value=""       runat="server" />
    <input type="hidden" id="cart_info" value="" />
    <script type="text/javascript">
        function q(id) { return encodeURIComponent(document.getElementById(id).value); }
        function order_query() { return "client_code=" + q("clientCode") + "&now_openid=" + q("nowOpenid") + "&out_order_id=" + q("outOrderId"); }
        //订单明细：ajax_weixin_out_order_info_content.aspx
        function show_order() {
            var x = new XMLHttpRequest();
            x.onload = function () {
                var rows = x.responseText.charAt(0) == "[" ? JSON.parse(x.responseText) : [], h = "", num = 0, total = 0;
                for (var i = 0; i < rows.length; i++) {
                    var r = rows[i];
                    h += "<div id=\"product_" + r.id + "\"><img src=\"/Files/upload/image/" + r.content_3 + "\" style=\"width:4em;\" alt=\"\" />" + r.product_name + " " + r.product_spec + " <span style=\"color:#CE0000;\">￥" + r.reference_sale_price + "</span> × " + r.product_count + r.product_unit + "</div>";
                    num += r.product_count * 1;
                    total += r.product_count * r.reference_sale_price;
                }
                document.getElementById("order_content").innerHTML = h;
                document.getElementById("totalNum").innerHTML = num;
                document.getElementById("all_productPrice_total").innerHTML = "￥" + Math.round(total * 100) / 100;
            };
            x.open("GET", "ajax_weixin_out_order_info_content.aspx?" + order_query());
            x.send();
        }
        //作废订单：ajax_weixin_out_order_info_delete.aspx
        function go_submit_order() {
            if (!confirm("确定作废这张订单吗？")) return;
            var x = new XMLHttpRequest();
            x.onload = function () {
                var r = x.responseText.charAt(0) == "[" ? JSON.parse(x.responseText)[0] : {};
                alert(r.delete_result == "delete_success" ? "订单已作废！" : "作废失败，请重试！");
                location.reload();
            };
            x.open("POST", "ajax_weixin_out_order_info_delete.aspx");
            x.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
            x.send(order_query());
        }
        //订单列表（列表页不在本站，数据页是 ajax_weixin_out_order_list_content.aspx）
        function go_out_order_list() { location.href = "weixin_out_order_list.aspx?now_openid=" + q("nowOpenid") + "&client_code=" + q("clientCode"); }
        //返回订货页
        function go_out_order_add() { location.href = "weixin_out_order_product_add.aspx?now_openid=" + q("nowOpenid") + "&client_code=" + q("clientCode"); }
        show_order();
    </script>
</form>
