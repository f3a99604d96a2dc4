<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="weixin_out_order_submit_success.aspx.cs" Inherits="MIS_new_drp_weixin_out_order_submit_success" %>
<html>
<body>
    <form id="form1" runat="server">
        订单提交成功！
        <span id="go_back" runat="server" onclick="javascript:go_out_order_add();">继续购物</span>
        <span id="submit_button" runat="server" onclick="javascript:go_out_order_info();">查看订单</span>
        <input type="hidden" id="outOrderId" runat="server" />
        <input type="hidden" id="nowOpenid" runat="server" />
        <input type="hidden" id="clientCode" runat="server" />
    </form>
    <script type="text/javascript">
        function q(id) { return encodeURIComponent(document.getElementById(id).value); }
        function go_out_order_add() { location.href = "weixin_out_order_product_add.aspx?now_openid=" + q("nowOpenid") + "&client_code=" + q("clientCode"); }
        function go_out_order_info() { location.href = "weixin_out_order_info.aspx?out_order_id=" + q("outOrderId") + "&now_openid=" + q("nowOpenid") + "&client_code=" + q("clientCode"); }
    </script>
</body>
</html>
