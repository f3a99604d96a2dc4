<%@ Page Language="C#" AutoEventWireup="true" Inherits="index" %>
<!DOCTYPE html>
<html>
<head runat="server">
    <title>首页</title>
</head>
<body>
    <form id="form1" runat="server">
        <asp:Image ID="CompanyLogo" runat="server" />
        <asp:Label ID="AllAroundInfo100024_1" runat="server" />
    </form>
</body>
</html>
