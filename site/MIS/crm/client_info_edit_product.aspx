<%@ Page Language="C#" AutoEventWireup="true" Inherits="MIS_crm_client_info_edit_product" %>
<!DOCTYPE html>
<html>
<head>
    <title>产品绑定</title>
</head>
<body>
<form id="form1" runat="server">
<asp:Repeater ID="Repeater1" runat="server">
    <HeaderTemplate>
<table>
    <tr>
        <td>ID</td>
        <td>物料编码</td>
        <td>物料名称</td>
        <td>物料规格</td>
        <td>辅助信息</td>
        <td>组成材料</td>
        <td>单位</td>
        <td>需求量</td>
    </tr>
    </HeaderTemplate>
    <ItemTemplate>
    <tr>
        <td><%# Eval("id") %></td>
        <td><%# Eval("product_code") %></td>
        <td><%# Eval("product_name") %></td>
        <td><%# Eval("product_spec") %></td>
        <td><%# Eval("assist_info") %></td>
        <td><%# Eval("buildup_materiel") %></td>
        <td><%# Eval("product_unit") %></td>
        <td><%# Eval("demanded_quantity") %></td>
    </tr>
    </ItemTemplate>
    <FooterTemplate>
</table>
    </FooterTemplate>
</asp:Repeater>
<table>
    <tr>
        <td>物料编码：</td>
        <td><input type="text" id="product_code" name="product_code" value="" /></td>
        <td>产品名称：</td>
        <td><input type="text" id="product_name" name="product_name" value="" /></td>
        <td>产品规格：</td>
        <td><input type="text" id="product_spec" name="product_spec" value="" /></td>
    </tr>
    <tr>
        <td>产品需求量：</td>
        <td><input type="text" id="demanded_quantity" name="demanded_quantity" value="" /></td>
        <td>辅助信息：</td>
        <td><input type="text" id="assist_info" name="assist_info" value="" /></td>
        <td>产品单位：</td>
        <td><input type="text" id="product_unit" name="product_unit" value="" /></td>
    </tr>
    <tr>
        <td>组成材料：</td>
        <td colspan="3"><input type="text" id="buildup_materiel" name="buildup_materiel" value="" /></td>
        <td>ID：</td>
        <td><input type="text" id="id" name="id" value="" /></td>
    </tr>
</table>
<input type="hidden" id="tr_num" name="tr_num" value="" runat="server" />
<input type="hidden" id="cid" name="cid" value="" runat="server" />
<input type="hidden" id="belong_client_flow_id" name="belong_client_flow_id" value="" runat="server" />
<input type="hidden" id="submit_str" name="submit_str" value="" />
<input type="button" value="添加" onclick="document.getElementById('submit_str').value='add';document.forms[0].submit();" />
<input type="button" value="编辑" onclick="document.getElementById('submit_str').value='edit';document.forms[0].submit();" />
<input type="button" value="作废" onclick="document.getElementById('submit_str').value='delete';document.forms[0].submit();" />
</form>
</body>
</html>
