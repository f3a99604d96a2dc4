<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="weixin_client_apply.aspx.cs" Inherits="MIS_new_drp_weixin_client_apply" %>
<!DOCTYPE html>
<html>
<head>
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
    <div>客户名称：<input type="text" id="client_name" runat="server" /></div>
    <div>联系人：<input type="text" id="client_contract_name" runat="server" /></div>
    <div>手机号码：<input type="text" id="client_contract_phone" runat="server" /></div>
    <div>区域：<input type="text" id="area_all_name" runat="server" />
    <input type="hidden" id="area_innerid" runat="server" />
    <input type="hidden" id="area_all_code" runat="server" /></div>
    <div><asp:Label ID="address_content" runat="server"></asp:Label></div>
    <div>联系地址：<input type="text" id="client_address" runat="server" /></div>
    <div><asp:Label ID="remark" runat="server"></asp:Label></div>
    <input type="hidden" id="open_id" runat="server" />
    <input type="hidden" id="save_me" name="save_me" value="" />
    <input type="text" id="submit_button" runat="server" value="提交申请" readonly="readonly" onclick="document.getElementById('save_me').value='yes';this.form.submit();" />
    </form>
    <script type="text/javascript">
        //选区域：区域内码、编码、名称写入 area_innerid、area_all_code、area_all_name
        function choose_address(id) {
            document.getElementById("area_innerid").value = document.getElementById("inner_id_" + id).value;
            document.getElementById("area_all_code").value = document.getElementById("area_all_code_" + id).value;
            document.getElementById("area_all_name").value = document.getElementById("address_btn_" + id).getElementsByTagName("span")[1].innerHTML;
            var all = document.querySelectorAll("div[id^='address_'][onclick]");
            for (var i = 0; i < all.length; i++) all[i].style.backgroundColor = all[i].id == "address_" + id ? "#D9F1FB" : "white";
        }
    </script>
</body>
</html>
