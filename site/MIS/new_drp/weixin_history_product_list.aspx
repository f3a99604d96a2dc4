<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="App_Web_weixin_history_product_list.aspx.cs" Inherits="MIS_new_drp_weixin_history_product_list" %>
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
</body>
</html>
