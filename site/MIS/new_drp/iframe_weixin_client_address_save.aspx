<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="iframe_weixin_client_address_save.aspx.cs" Inherits="MIS_new_drp_iframe_weixin_client_address_save" %>
<!DOCTYPE html>
<html>
<head>
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
    <input type="hidden" name="client_code" value="" />
    <input type="hidden" name="now_openid" value="" />
    <input type="text" name="address" value="" />
    <input type="text" name="contact_man" value="" />
    <input type="text" name="tel" value="" />
    <input type="checkbox" name="default_status" value="1" />
    <input type="submit" value="保存" />
    </form>
</body>
</html>
