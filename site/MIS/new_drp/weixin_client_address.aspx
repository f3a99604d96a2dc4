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
    <span id="submit_button" runat="server">新增地址</span>
    <input type="hidden" id="nowOpenid" name="nowOpenid" runat="server" value="" />
    <input type="hidden" id="clientCode" name="clientCode" runat="server" value="" />
    </form>
</body>
</html>
