<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" CodeBehind="client_apply_check.aspx.cs" Inherits="MIS_new_drp_client_apply_check" %>
<html>
<head><title>微信实名认证审批</title>
<script type="text/javascript">
    //日期：直接输入
    function SelectDate(obj) { obj.readOnly = false; obj.focus(); }
</script>
</head>
<body>
<form id="form1" runat="server">
<%=index_top_content%>
<%=search_result_up_content%>
<table>
<tr><td>客户编码：</td><td><input type="text" id="c_flow_id" runat="server" readonly="readonly" /></td><td>自编号：</td><td><input type="text" id="c_own_id" runat="server" /></td></tr>
<tr><td>客户名称：</td><td colspan="3"><input type="text" id="cCompany" runat="server" /><input type="button" id="Button1" runat="server" value="修改名称" onclick="document.getElementById('submit_str').value='change';document.forms[0].submit();" /></td></tr>
<tr><td>客户性质：</td><td><select id="client_property" runat="server"><option value="0">民营</option><option value="1">个体</option><option value="2">国企</option><option value="3">外资</option><option value="4">其它</option></select></td><td>所属行业：</td><td><input type="hidden" id="industry_innerid" runat="server" /><input type="hidden" id="industry_all_code" runat="server" /><input type="text" id="industry_all_name" runat="server" /></td></tr>
<tr><td>客户规模：</td><td><select id="client_size" runat="server"></select></td><td>客户状态：</td><td><select id="client_status" runat="server"><option value="1">跟进中:暂不明了</option><option value="2">跟进中:有意向</option><option value="3">合作中客户</option><option value="4">无意向:未用竞品</option><option value="5">无意向:已用竞品</option><option value="6">曾合作客户</option><option value="0">作废</option></select></td></tr>
<tr><td>客户等级：</td><td><select id="cType" runat="server"></select></td><td>客户分组：</td><td><select id="client_group" runat="server"></select></td></tr>
<tr><td>业务员：</td><td><input type="text" id="cUser" runat="server" /><input type="hidden" id="cUsername" runat="server" /></td><td>保护状态：</td><td><select id="client_protect_status" runat="server"><option value="0">否</option><option value="1">是</option></select></td></tr>
<tr><td>客户来源：</td><td><select id="client_source" runat="server"></select></td><td>电话：</td><td><input type="text" id="cTel" runat="server" /></td></tr>
<tr><td>传真：</td><td><input type="text" id="cFax" runat="server" /></td><td>邮编：</td><td><input type="text" id="client_post" runat="server" /></td></tr>
<tr><td>网址：</td><td><input type="text" id="cHomepage" runat="server" /></td><td>邮箱：</td><td><input type="text" id="cEmail" runat="server" /></td></tr>
<tr><td>所属区域：</td><td><input type="hidden" id="area_innerid" runat="server" /><input type="hidden" id="area_all_code" runat="server" /><input type="text" id="area_all_name" runat="server" /></td><td>所在城市：</td><td><input type="hidden" id="city_innerid" runat="server" /><input type="hidden" id="city_all_code" runat="server" /><input type="text" id="city_all_name" runat="server" /></td></tr>
<tr><td>经营状况：</td><td><select id="client_operation" runat="server"></select></td><td>财务状况：</td><td><select id="client_finances" runat="server"></select></td></tr>
<tr><td>地址：</td><td colspan="3"><input type="text" id="cAddress" runat="server" /></td></tr>
<tr><td>注册号：</td><td><input type="text" id="registration_no" runat="server" /></td><td>注册资本：</td><td><input type="text" id="registration_capital" runat="server" /></td></tr>
<tr><td>注册地址：</td><td><input type="text" id="registration_address" runat="server" /></td><td>成立时间：</td><td><input type="text" id="registration_time" runat="server" /></td></tr>
<tr><td>营业期限：</td><td><input type="text" id="registration_term" runat="server" /></td><td>登记机关：</td><td><input type="text" id="registration_authority" runat="server" /></td></tr>
<tr><td>经营范围：</td><td colspan="3"><input type="text" id="registration_scope" runat="server" /></td></tr>
<%=table_info%>
<tr><%=weixin_td_content%></tr>
<tr><td>备注：</td><td colspan="3"><textarea id="cInfo" runat="server"></textarea></td></tr>
<tr><td>联系人：</td><td><input type="text" id="contact_name" runat="server" /></td><td>昵称：</td><td><input type="text" id="contact_nick_name" runat="server" /></td></tr>
<tr><td>部门：</td><td><input type="text" id="contact_dept" runat="server" /></td><td>职位：</td><td><input type="text" id="contact_position" runat="server" /></td></tr>
<tr><td>电话：</td><td><input type="text" id="contact_tel" runat="server" /></td><td>手机：</td><td><input type="text" id="contact_mobile" runat="server" /></td></tr>
<tr><td>QQ：</td><td><input type="text" id="contact_qq" runat="server" /></td><td>微信：</td><td><input type="text" id="contact_weixin" runat="server" /><input type="hidden" id="contact_weixin_openid" runat="server" /></td></tr>
<tr><td>联系地址：</td><td colspan="3"><input type="text" id="contact_address" runat="server" /></td></tr>
</table>
<asp:Label ID="span_custom_field_0" runat="server"></asp:Label>
<asp:Label ID="span_custom_field_1" runat="server"></asp:Label>
<asp:Label ID="span_custom_field_2" runat="server"></asp:Label>
<asp:Label ID="span_custom_field_3" runat="server"></asp:Label>
<asp:Label ID="span_custom_field_4" runat="server"></asp:Label>
<asp:Label ID="span_custom_field_5" runat="server"></asp:Label>
<asp:Label ID="span_custom_field_6" runat="server"></asp:Label>
<asp:Label ID="span_custom_field_7" runat="server"></asp:Label>
<asp:Label ID="span_custom_field_8" runat="server"></asp:Label>
<asp:Label ID="span_custom_field_9" runat="server"></asp:Label>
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
<input type="hidden" name="submit_str" id="submit_str" value=""/>
<input type="button" id="submit_button" runat="server" value="审核并新增客户" onclick="document.getElementById('submit_str').value='add';document.forms[0].submit();" />
<input type="button" id="edit_button" runat="server" value="审核并更新客户" onclick="document.getElementById('submit_str').value='edit';document.forms[0].submit();" />
<input type="button" id="delete_button" runat="server" value="删除申请" onclick="document.getElementById('submit_str').value='delete';document.forms[0].submit();" />
<%=search_result_down_content%>
</form>
</body>
</html>
