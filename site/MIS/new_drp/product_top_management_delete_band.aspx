<%@ Page Language="C#" AutoEventWireup="true" Inherits="MIS_new_drp_product_top_management_delete_band" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<html>
<head>
    <title></title>
</head>
<body>
<form id="form1" runat="server">
<%= index_top_content %>
<%= search_term_up_content %>
<table>
    <tr>
        <td>产品类别：</td>
        <td><select id="product_sort" name="product_sort" runat="server"></select></td>
        <td>物料子类：</td>
        <td><select id="Y_FullNumber" name="Y_FullNumber" runat="server"></select></td>
        <td>物料规格：</td>
        <td><input type="text" id="product_spec" name="product_spec" value="" runat="server" /></td>
        <td>关联公司：</td>
        <td><input type="text" id="link_company_id" name="link_company_id" value="" runat="server" /></td>
    </tr>
    <tr>
        <td>物料编号：</td>
        <td><input type="text" id="product_code" name="product_code" value="" runat="server" /></td>
        <td>物料名称：</td>
        <td><input type="text" id="product_name" name="product_name" value="" runat="server" /></td>
        <td>辅助信息：</td>
        <td><input type="text" id="assist_info" name="assist_info" value="" runat="server" /></td>
        <td>使用中：</td>
        <td><select id="product_using" name="product_using" runat="server"><option value="">请选择</option><option value="0">是</option><option value="1">否</option></select></td>
    </tr>
    <tr>
        <td>物料型号：</td>
        <td><input type="text" id="product_model" name="product_model" value="" runat="server" /></td>
        <td>父物料代码：</td>
        <td><input type="text" id="product_parent_code" name="product_parent_code" value="" runat="server" /></td>
        <td>组成材料：</td>
        <td><input type="text" id="buildup_materiel" name="buildup_materiel" value="" runat="server" /></td>
        <td>显示</td>
        <td><input type="text" id="show_row" name="show_row" value="30" runat="server" /><input type="submit" value="查询" /></td>
    </tr>
</table>
<%= search_term_down_content %>
<%= search_result_up_content %>
<table>
<asp:Repeater ID="Repeater1" runat="server">
    <HeaderTemplate>
    <tr>
        <td>序号</td>
        <td>物料编码</td>
        <td>物料名称</td>
        <td>规格</td>
        <td>单位</td>
        <td>缩略图</td>
    </tr>
    </HeaderTemplate>
    <ItemTemplate>
    <tr>
        <td><%# Container.ItemIndex + 1 %></td>
        <td><%# Eval("product_code") %></td>
        <td><%# Eval("product_name") %></td>
        <td><%# Eval("product_spec") %></td>
        <td><%# Eval("product_unit") %></td>
        <td><%# get_pic(Eval("content_3").ToString()) %></td>
    </tr>
    </ItemTemplate>
</asp:Repeater>
</table>
<webdiyer:AspNetPager ID="AspNetPager1" runat="server" OnPageChanged="AspNetPager1_PageChanged"></webdiyer:AspNetPager>
<%= search_result_down_content %>
</form>
</body>
</html>
