<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="App_Web_iframe_weixin_client_inf_save.aspx.a8bd7bb1.cs" Inherits="MIS_new_drp_iframe_weixin_client_inf_save" %>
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
