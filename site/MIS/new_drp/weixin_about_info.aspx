<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="weixin_about_info.aspx.cs" Inherits="MIS_new_drp_weixin_about_info" %>
<!DOCTYPE html>
<html>
<head>
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
    <div><%= promotionContent %></div>
    </form>
</body>
</html>
