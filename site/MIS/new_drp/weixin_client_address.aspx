<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="weixin_client_address.aspx.cs" Inherits="MIS_new_drp_weixin_client_address" %>
<!DOCTYPE html>
<html>
<head>
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
    <div><%= address_content %></div>
    <span id="go_back" runat="server">返回</span>
    <span id="submit_button" runat="server" onclick="javascript:add_address();">新增地址</span>
    <input type="hidden" id="nowOpenid" name="nowOpenid" runat="server" value="" />
    <input type="hidden" id="clientCode" name="clientCode" runat="server" value="" />
    </form>
    <iframe id="iframe_address_save" name="iframe_address_save" src="about:blank" style="display:none;width:100%;height:12em;" frameborder="0"></iframe>
    <iframe id="hidden_iframe" name="hidden_iframe" src="about:blank" style="display:none;"></iframe>
    <script type="text/javascript">
        function q(id) { return encodeURIComponent(document.getElementById(id).value); }
        //设为默认地址：iframe_weixin_client_address_default_status_save.aspx（提示后刷新本页）
        function addFav(default_status, address_id) {
            document.getElementById("hidden_iframe").src = "iframe_weixin_client_address_default_status_save.aspx?now_openid=" + q("nowOpenid") + "&client_code=" + q("clientCode") + "&default_status=" + default_status + "&address_id=" + address_id;
        }
        //新增地址：在框里打开 iframe_weixin_client_address_save.aspx，填入客户代码和 openid（保存后提示并刷新本页）
        function add_address() {
            var f = document.getElementById("iframe_address_save");
            f.onload = function () {
                var d = f.contentWindow.document;
                if (d.getElementsByName("client_code").length > 0) {
                    d.getElementsByName("client_code")[0].value = document.getElementById("clientCode").value;
                    d.getElementsByName("now_openid")[0].value = document.getElementById("nowOpenid").value;
                }
            };
            f.style.display = "";
            f.src = "iframe_weixin_client_address_save.aspx";
        }
    </script>
</body>
</html>
