<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="iframe_sales_promotion_notice_list_delete.aspx.cs" Inherits="MIS_new_drp_iframe_sales_promotion_notice_list_delete" %>
<html>
<head><title></title></head>
<body>
<form id="form1" runat="server">
</form>
</body>
</html>
