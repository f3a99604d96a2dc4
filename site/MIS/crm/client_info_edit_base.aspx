<%@ Page Language="C#" AutoEventWireup="true" Inherits="MIS_crm_client_info_edit_base" ValidateRequest="false" %>

<html>
<head>
<title>客户基本信息</title>
<script type="text/javascript">
    //日期：直接输入
    function SelectDate(obj) { obj.readOnly = false; obj.focus(); }
</script>
</head>
<body>
<form id="form1" runat="server">
<div id="page_content_div"><%=page_content%></div>
<table border="1" width="100%" cellspacing="0" cellpadding="0" bordercolorlight="#AAAAAA" bordercolordark="#AAAAAA" style="border-collapse: collapse;<%=main_table_display%>" align="center" bgcolor="#FFFFFF">
    <tr>
        <td height="24px" class="category">客户编码：</td>
        <td height="24px" class="tdtext" id="c_flow_id_td">
            <input type="text" id="c_flow_id" runat="server" class="Text" style="width:99%;" />
        </td>
        <td height="24px" class="category">自定义编码：</td>
        <td height="24px" class="tdtext" id="c_own_id_td">
            <input type="text" id="c_own_id" runat="server" class="Text" style="width:99%;" />
        </td>
        <td height="24px" class="category">客户全称：</td>
        <td height="24px" class="tdtext" colspan="3" id="cCompany_td">
            <input type="text" id="cCompany" runat="server" class="Text" style="width:99%;" />
        </td>
    </tr>
    <tr>
        <td height="24px" width="9%" class="category">客户性质：</td>
        <td height="24px" width="16%" class="tdtext" id="client_property_td">
            <select id="client_property" runat="server" class="Text" style="width:99%;"><option value="0">民营</option><option value="1">个体</option><option value="2">国企</option><option value="3">外资</option><option value="4">其它</option></select>
        </td>
        <td height="24px" width="9%" class="category">所在行业：</td>
        <td height="24px" width="16%" class="tdtext" id="industry_innerid_td">
            <input type="text" id="industry_all_name" runat="server" class="Text" style="width:99%;" />
            <input type="hidden" id="industry_all_code" runat="server" />
            <input type="hidden" id="industry_innerid" runat="server" />
        </td>
        <td height="24px" width="9%" class="category">公司规模：</td>
        <td height="24px" width="16%" class="tdtext" id="client_size_td">
            <select id="client_size" runat="server" class="Text" style="width:99%;"></select>
        </td>
        <td height="24px" width="9%" class="category">客户状态：</td>
        <td height="24px" width="16%" class="tdtext" id="client_status_td">
            <select id="client_status" runat="server" class="Text" style="width:99%;"><option value="1">跟进中:暂不明了</option><option value="2">跟进中:有意向</option><option value="3">合作中客户</option><option value="4">无意向:未用竞品</option><option value="5">无意向:已用竞品</option><option value="6">曾合作客户</option><option value="0">作废</option></select>
        </td>
    </tr>
    <tr>
        <td height="24px" class="category">客户等级：</td>
        <td height="24px" class="tdtext" id="cType_td">
            <select id="cType" runat="server" class="Text" style="width:99%;"></select>
        </td>
        <td height="24px" class="category">客户群组：</td>
        <td height="24px" class="tdtext" id="client_group_td">
            <select id="client_group" runat="server" class="Text" style="width:99%;"></select>
        </td>
        <td height="24px" class="category">主业务员：</td>
        <td height="24px" class="tdtext" id="cUser_td">
            <input type="text" id="cUser" runat="server" class="Text" style="width:99%;" />
            <input type="hidden" id="cUsername" runat="server" />
        </td>
        <td height="24px" class="category">是否保护：</td>
        <td height="24px" class="tdtext" id="client_protect_status_td">
            <select id="client_protect_status" runat="server" class="Text" style="width:99%;"><option value="0">否</option><option value="1">是</option></select>
        </td>
    </tr>
    <tr>
        <td height="24px" class="category">单位电话：</td>
        <td height="24px" class="tdtext" id="cTel_td">
            <input type="text" id="cTel" runat="server" class="Text" style="width:99%;" />
        </td>
        <td height="24px" class="category">单位传真：</td>
        <td height="24px" class="tdtext" id="cFax_td">
            <input type="text" id="cFax" runat="server" class="Text" style="width:99%;" />
        </td>
        <td height="24px" width="8%" class="category">单位邮编：</td>
        <td height="24px" width="17%" class="tdtext" id="client_post_td">
            <input type="text" id="client_post" runat="server" class="Text" style="width:99%;" />
        </td>
        <td height="24px" class="category">单位网址：</td>
        <td height="24px" class="tdtext" id="cHomepage_td">
            <input type="text" id="cHomepage" runat="server" class="Text" style="width:99%;" />
        </td>
    </tr>
    <tr>
        <td height="24px" class="category">客户来源：</td>
        <td height="24px" class="tdtext" id="client_source_td">
            <select id="client_source" runat="server" class="Text" style="width:99%;"></select>
        </td>
        <td height="24px" class="category" id="cEmail_td">单位邮箱：</td>
        <td height="24px" class="tdtext">
            <input type="text" id="cEmail" runat="server" class="Text" style="width:99%;" />
        </td>
        <td height="24px" class="category">客户区域：</td>
        <td height="24px" class="tdtext" id="area_innerid_td">
            <input type="hidden" id="area_innerid" runat="server" />
            <input type="hidden" id="area_all_code" runat="server" />
            <input type="text" id="area_all_name" runat="server" class="Text" style="width:99%;" />
        </td>
        <td height="24px" class="category">所属省份：</td>
        <td height="24px" class="tdtext" id="city_innerid_td">
            <input type="hidden" id="city_innerid" runat="server" />
            <input type="text" id="city_all_name" runat="server" class="Text" style="width:99%;" />
        </td>
        
    </tr>   
    <tr>  
        <td height="24px" class="category">经营状况：</td>
        <td height="24px" class="tdtext" id="client_operation_td">
            <select id="client_operation" runat="server" class="Text" style="width:99%;"></select>
        <td height="24px" class="category">财务状况：</td>
        <td height="24px" class="tdtext" id="client_finances_td">
            <select id="client_finances" runat="server" class="Text" style="width:99%;"></select>
        <td height="24px" class="category">单位地址：</td>
        <td height="24px" class="tdtext" colspan="3" id="cAddress_td">
            <input type="text" id="cAddress" runat="server" class="Text" style="width:99%;" />
        </td>
     </tr>  
     <tr>
        <td height="24px" class="category">注册号：</td>
        <td height="24px" class="tdtext" id="registration_no_td">
            <input type="text" id="registration_no" runat="server" class="Text" style="width:99%;" />
        </td>
        <td height="24px" class="category">注册资本：</td>
        <td height="24px" class="tdtext" id="registration_capital_td">
            <input type="text" id="registration_capital" runat="server" class="Text" style="width:99%;" />
        </td>
        <td height="24px" class="category">注册地址：</td>
        <td height="24px" class="tdtext" colspan="3" id="registration_address_td">
            <input type="text" id="registration_address" runat="server" class="Text" style="width:99%;" />
        </td>
    </tr>
    <tr>
        <td height="24px" class="category">成立时间：</td>
        <td height="24px" class="tdtext" id="registration_time_td">
            <input type="text" id="registration_time" runat="server" class="Text" style="width:99%;" />
        </td>
        <td height="24px" class="category">营业期限：</td>
        <td height="24px" class="tdtext" id="registration_term_td">
            <input type="text" id="registration_term" runat="server" class="Text" style="width:99%;" />
        </td>
        <td height="24px" class="category">登记机关：</td>
        <td height="24px" class="tdtext" colspan="3" id="registration_authority_td">
            <input type="text" id="registration_authority" runat="server" class="Text" style="width:99%;" />
        </td>
    </tr>
    <tr>
        <td height="24px" class="category">营业范围：</td>
        <td height="24px" class="tdtext" colspan="7" id="registration_scope_td">
            <input type="text" id="registration_scope" runat="server" class="Text" style="width:99%;" />
        </td>
    </tr>
    <tr><%=weixin_td_content%></tr>
    <%=table_info%>  
    <tr>
        <td class="category">客户备注：</td>
		<td align="left" colspan="7" id="cInfo_td">
            <textarea id="cInfo" runat="server" style="width:99%;height:80px;"></textarea>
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
<script type="text/javascript">
    //自定义字段：保存过的值（span_custom_field_N）填回表单和编辑器，保存时不被清空
    for (var n = 0; n < 10; n++) {
        var span = document.getElementById('span_custom_field_' + n), field = document.getElementById('custom_field_' + n);
        if (!span || !field || span.innerHTML == '') continue;
        field.value = field.tagName == 'TEXTAREA' ? span.innerHTML : span.innerText;
        var editor = document.getElementById('richedit_cInfocustom_field_' + n);
        if (editor && editor.contentWindow.save) editor.contentWindow.save(field.value);
    }
</script>
<input type="hidden" id="cid" runat="server" />
<input type="hidden" id="submit_str" name="submit_str" value="" />
<input type="button" value="保存" onclick="document.getElementById('submit_str').value='edit';document.getElementById('form1').submit();" />
<input type="button" value="作废" onclick="document.getElementById('submit_str').value='delete';document.getElementById('form1').submit();" />
</form>
<script type="text/javascript" language="javascript">
<%=replace_default_control%>
<%=add_need_input_info%>
<%=repeat_data_soruce_filed%>
<%=JS_load_custum_filed_value%>
<%=javascript_auto%>
<%=javascript_text%>
<%=javascript_submit%>
</script>
</body>
</html>
