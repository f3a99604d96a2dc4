<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="client_management_excel.aspx.cs" Inherits="DRP_client_management_excel" ValidateRequest="false" %>

<html>
<head>
<meta http-equiv="content-type" content="application/ms-excel; charset=gb2312"/>
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
    <div>
        <asp:Label ID="label_client_management_content" runat="server" Text=""></asp:Label>
        <textarea id="textarea_client_management_content" name="textarea_client_management_content" runat="server" rows="0" cols="0" style="display:none;"></textarea>
    </div>
    </form>
</body>

</html>
