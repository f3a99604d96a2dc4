<%@ Page Language="C#" AutoEventWireup="true" Debug="true" CodeBehind="iframe_client_info_add_contact.aspx.cs" Inherits="MIS_crm_iframe_client_info_add_contact" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml">
<head runat="server">
    <title></title>
</head>
<body>
    <form id="form1" runat="server">
    <div>
    
    </div>
    </form>
</body>
</html>
