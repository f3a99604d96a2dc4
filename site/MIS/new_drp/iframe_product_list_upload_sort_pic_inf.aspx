<%@ Page Language="C#" AutoEventWireup="true" Inherits="MIS_new_drp_iframe_product_list_upload_sort_pic_inf" %>
<html>
<head>
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
    </form>
</body>
</html>
