<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="iframe_out_order_product_client_delete_save.aspx.cs" Inherits="MIS_new_drp_iframe_out_order_product_client_delete_save" %>

<html>
<head>
    <title></title>
    <meta http-equiv="Content-Type" content="text/html; charset=gb2312" />
    <meta http-equiv="expires" content="no-cache"/>
</head>
<body>
    <form id="form1" runat="server">
    <div>
    <textarea class="textarea" name="delete_client" id="delete_client" cols="0" rows="0" style="width:100%;height:200px;" readonly="readonly"></textarea>
    <input name="sort_id" id="sort_id" value="" />
    </div>
    </form>
</body>
</html>
