<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="iframe_weixin_client_inf_save.aspx.cs" Inherits="MIS_new_drp_iframe_weixin_client_inf_save" %>
<!DOCTYPE html>
<html>
<head>
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
