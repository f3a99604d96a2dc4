<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="iframe_search_client.aspx.cs" Inherits="MIS_new_drp_iframe_search_client" %>
<html>
<head><title></title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="address_content" runat="server"></asp:Label>
</form>
<script type="text/javascript">
    //选中的客户地址交回订单页（now_* 和显示的客户、联系人、电话、地址）
    function choose_address(id) {
        var d = parent.document;
        ["contact_man", "tel", "address", "client_code", "client_name"].forEach(function (f) {
            var value = document.getElementById(f + "_value_" + id).value;
            if (d.getElementById("now_" + f)) d.getElementById("now_" + f).value = value;
            if (d.getElementById(f + "_span")) d.getElementById(f + "_span").textContent = value;
        });
        var all = document.querySelectorAll("div[id^='address_'][onclick]");
        for (var i = 0; i < all.length; i++) all[i].style.backgroundColor = all[i].id == "address_" + id ? "#D9F1FB" : "white";
    }
    //重新查询
    function search_client_submit() { location.href = "iframe_search_client.aspx?search_value=" + encodeURIComponent(document.getElementById("search_client").value); }
</script>
</body>
</html>
