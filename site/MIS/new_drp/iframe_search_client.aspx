<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="iframe_search_client.aspx.cs" Inherits="MIS_new_drp_iframe_search_client" %>
<html>
<head><title></title></head>
<body>
<form id="form1" runat="server">
<asp:Label ID="address_content" runat="server"></asp:Label>
</form>
</body>
</html>
