<%@ Page Language="C#" AutoEventWireup="true" Inherits="MIS_new_drp_out_order_product_sort_setup" %>
<html>
<head>
    <title></title>
</head>
<body>
<form id="form1" runat="server">
<%= index_top_content %>
<%= search_result_up_content %>
<table>
<asp:Repeater ID="Repeater1" runat="server" OnItemDataBound="Repeater1_ItemDataBound">
    <HeaderTemplate>
    <tr>
        <td>序号</td>
        <td>类别编码</td>
        <td>类别名称</td>
        <td>图片</td>
        <td>显示</td>
    </tr>
    </HeaderTemplate>
    <ItemTemplate>
    <tr>
        <td><%# Container.ItemIndex + 1 %></td>
        <td><%# Eval("Y_InterID") %></td>
        <td><%# Eval("y_fullname") %></td>
        <td><%# Eval("content_ntext_0") %></td>
        <td><input type="checkbox" id="y_showing_<%# Eval("id") %>" value="<%# Eval("id") %>"<%# checked_value(Eval("y_showing").ToString()) %> /></td>
    </tr>
    </ItemTemplate>
</asp:Repeater>
</table>
<%= search_result_down_content %>
<table>
    <tr>
        <td>类别编码：</td>
        <td><input type="text" id="Y_InterID" runat="server" /></td>
        <td>类别名称：</td>
        <td><input type="text" id="y_fullname" runat="server" /></td>
    </tr>
    <tr>
        <td>类别图片：</td>
        <td colspan="3">
            <div><img id="pic" runat="server" src="" alt="" /></div>
            <div><asp:FileUpload ID="pic_upload" runat="server" /><asp:Label ID="lbl_pic" runat="server"></asp:Label></div>
            <div><asp:Button ID="btn_upload" runat="server" Text="上传" OnClick="btn_upload_Click" /></div>
        </td>
    </tr>
</table>
<%= search_result_up_content2 %>
<table>
    <tr>
        <td>不显示的区域：</td>
        <td><input type="text" id="area_all_name" runat="server" /><input type="hidden" id="area_all_code" runat="server" /><input type="button" id="Button1" runat="server" value="保存区域" /></td>
    </tr>
    <tr>
        <td>不显示的客户：</td>
        <td><textarea id="band_client" runat="server"></textarea><textarea id="band_client_delete" runat="server"></textarea><input type="button" id="submit_button" runat="server" value="保存客户" /></td>
    </tr>
</table>
<%= search_result_down_content %>
<input type="hidden" id="sort_id" runat="server" />
<input type="hidden" id="tr_num" runat="server" />
<input type="hidden" id="cid" runat="server" />
<input type="hidden" id="belong_client_flow_id" runat="server" />
</form>
</body>
</html>
