<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="iframe_out_order_product_area_save.aspx.cs" Inherits="MIS_new_drp_iframe_out_order_product_area_save" %>

<html>
<head>
    <title></title>
    <meta http-equiv="Content-Type" content="text/html; charset=gb2312" />
    <meta http-equiv="expires" content="no-cache"/>
</head>
<body>
    <form id="form1" runat="server">
    <div>
    <input name="area_all_code" id="area_all_code" type="text" class="Text" value="" style="width:99%;" readonly="readonly" runat="server" />
    <input name="area_all_name" id="area_all_name" type="text" class="Text" value="" style="width:99%;" readonly="readonly" runat="server" />
    <input name="sort_id" id="sort_id" value="" />
    </div>
    </form>
</body>
</html>
