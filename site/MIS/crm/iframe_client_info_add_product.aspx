<%@ Page Language="C#" AutoEventWireup="true" Inherits="MIS_crm_iframe_client_info_add_product" %>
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
