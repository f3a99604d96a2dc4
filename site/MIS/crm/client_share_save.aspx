<%@ Page Language="C#" AutoEventWireup="true" Inherits="MIS_crm_client_share_save" %>
<html>
<head>
    <title>共享客户设置</title>
</head>
<body>
<form id="form1" runat="server">
<%= index_top_content %>
<%= search_term_up_content %>
<table>
    <tr>
        <td class="category">客户编码：</td>
        <td class="tdtext"><input type="text" id="c_flow_id" runat="server" class="Text" value="" readonly="readonly" /></td>
        <td class="category">自定义编码：</td>
        <td class="tdtext"><input type="text" id="c_own_id" runat="server" class="Text" value="" readonly="readonly" /></td>
        <td class="category">客户全称：</td>
        <td class="tdtext" colspan="3"><input type="text" id="cCompany" runat="server" class="Text" value="" readonly="readonly" /></td>
    </tr>
    <tr>
        <td class="category">客户性质：</td>
        <td class="tdtext"><asp:Label ID="client_property" runat="server" Text=""></asp:Label></td>
        <td class="category">所在行业：</td>
        <td class="tdtext"><input type="text" id="cTrade" runat="server" class="Text" value="" readonly="readonly" /></td>
        <td class="category">客户来源：</td>
        <td class="tdtext"><input type="text" id="client_source" runat="server" class="Text" value="" readonly="readonly" /></td>
        <td class="category">客户状态：</td>
        <td class="tdtext"><asp:Label ID="client_status" runat="server" Text=""></asp:Label></td>
    </tr>
    <tr>
        <td class="category">客户等级：</td>
        <td class="tdtext"><input type="text" id="cType" runat="server" class="Text" value="" readonly="readonly" /></td>
        <td class="category">客户群组：</td>
        <td class="tdtext"><input type="text" id="client_group" runat="server" class="Text" value="" readonly="readonly" /></td>
        <td class="category">主业务员：</td>
        <td class="tdtext"><input type="text" id="cUser" runat="server" class="Text" value="" readonly="readonly" />
            <input type="hidden" id="cUsername" runat="server" /></td>
        <td class="category">是否保护：</td>
        <td class="tdtext"><asp:Label ID="client_protect_status" runat="server" Text=""></asp:Label></td>
    </tr>
    <tr>
        <td class="category">单位电话：</td>
        <td class="tdtext"><input type="text" id="cTel" runat="server" class="Text" value="" readonly="readonly" /></td>
        <td class="category">单位传真：</td>
        <td class="tdtext"><input type="text" id="cFax" runat="server" class="Text" value="" readonly="readonly" /></td>
        <td class="category">单位邮编：</td>
        <td class="tdtext"><input type="text" id="client_post" runat="server" class="Text" value="" readonly="readonly" /></td>
        <td class="category">单位网址：</td>
        <td class="tdtext"><input type="text" id="cHomepage" runat="server" class="Text" value="" readonly="readonly" /></td>
    </tr>
    <tr>
        <td class="category">单位邮箱：</td>
        <td class="tdtext"><input type="text" id="cEmail" runat="server" class="Text" value="" readonly="readonly" /></td>
        <td class="category">所属省份：</td>
        <td class="tdtext"><input type="hidden" id="area_innerid" runat="server" />
            <input type="hidden" id="area_all_code" runat="server" />
            <input type="text" id="area_all_name" runat="server" class="Text" value="" readonly="readonly" /></td>
        <td class="category">所属城市：</td>
        <td class="tdtext"><input type="hidden" id="city_innerid" runat="server" />
            <input type="hidden" id="city_all_code" runat="server" />
            <input type="text" id="city_all_name" runat="server" class="Text" value="" readonly="readonly" /></td>
        <td class="category">单位地址：</td>
        <td class="tdtext"><input type="text" id="cAddress" runat="server" class="Text" value="" readonly="readonly" /></td>
    </tr>
    <%= table_info %>
    <tr>
        <td class="category">客户备注：</td>
        <td align="left" colspan="7">
            <asp:Label ID="cInfo" runat="server" Text="" Height="80px" Width="99%"></asp:Label>
            <asp:Label ID="span_custom_field_0" runat="server" Text="" style="display:none;"></asp:Label>
            <asp:Label ID="span_custom_field_1" runat="server" Text="" style="display:none;"></asp:Label>
            <asp:Label ID="span_custom_field_2" runat="server" Text="" style="display:none;"></asp:Label>
            <asp:Label ID="span_custom_field_3" runat="server" Text="" style="display:none;"></asp:Label>
            <asp:Label ID="span_custom_field_4" runat="server" Text="" style="display:none;"></asp:Label>
            <asp:Label ID="span_custom_field_5" runat="server" Text="" style="display:none;"></asp:Label>
            <asp:Label ID="span_custom_field_6" runat="server" Text="" style="display:none;"></asp:Label>
            <asp:Label ID="span_custom_field_7" runat="server" Text="" style="display:none;"></asp:Label>
            <asp:Label ID="span_custom_field_8" runat="server" Text="" style="display:none;"></asp:Label>
            <asp:Label ID="span_custom_field_9" runat="server" Text="" style="display:none;"></asp:Label>
        </td>
    </tr>
</table>
<%= search_term_down_content %>
<%= search_result_up_content %>
<table>
    <tr>
        <td class="category">被授权访问人员</td>
        <td class="category">
            <input type="text" id="check_name" runat="server" value="" maxlength="2000" size="10" readonly="readonly" onclick="javascript:window.open('add_check_user.asp?object_name=check_name&object_username=check_username&form_name=form1','','toolbar=no,scrollbars=yes,resizable=1,menubar=no,width=500,height=350');" />
            <input type="hidden" id="check_username" runat="server" value="" />
        </td>
    </tr>
    <tr>
        <td class="category">被授权访问岗位</td>
        <td class="category">
            <input type="text" id="check_position_name" runat="server" value="" maxlength="2000" size="10" readonly="readonly" onclick="javascript:window.open('add_check_position.asp?object_name=check_position_name&object_code=check_position_code&form_name=form1','','toolbar=no,scrollbars=yes,resizable=1,menubar=no,width=500,height=350');" />
            <input type="hidden" id="check_position_code" runat="server" value="" />
        </td>
    </tr>
</table>
<%= search_result_down_content %>
<%= search_result_up_content %>
<table>
    <tr>
        <td class="category">被授权可编辑人员</td>
        <td class="category">
            <input type="text" id="edit_name" runat="server" value="" maxlength="2000" size="10" readonly="readonly" onclick="javascript:window.open('add_check_user.asp?object_name=edit_name&object_username=edit_username&form_name=form1','','toolbar=no,scrollbars=yes,resizable=1,menubar=no,width=500,height=350');" />
            <input type="hidden" id="edit_username" runat="server" value="" />
        </td>
    </tr>
    <tr>
        <td class="category">被授权可编辑岗位</td>
        <td class="category">
            <input type="text" id="edit_position_name" runat="server" value="" maxlength="2000" size="10" readonly="readonly" onclick="javascript:window.open('add_check_position.asp?object_name=edit_position_name&object_code=edit_position_code&form_name=form1','','toolbar=no,scrollbars=yes,resizable=1,menubar=no,width=500,height=350');" />
            <input type="hidden" id="edit_position_code" runat="server" value="" />
        </td>
    </tr>
</table>
<%= search_result_down_content %>
<table border="0" align="center">
    <tr>
        <td align="center">
            <input type="hidden" id="cid" runat="server" value="" />
            <input type="hidden" name="submit_str" id="submit_str" value="" />
            <input type="hidden" name="checkform" id="checkform" value="" />
            <input type="button" id="edit_button" runat="server" value="编辑" onclick="javascript: if (window.confirm('你确定要编辑本客户信息吗？')) {document.getElementById('submit_str').value='edit';document.getElementById('form1').submit();}" />
        </td>
    </tr>
</table>
</form>
</body>
</html>
