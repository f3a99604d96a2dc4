<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="MIS_crm_client_trace_plan_add_info" %>
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>添加拜访计划</title>
    <script type="text/javascript">
        //日期：直接输入
        function SelectDate(obj) { obj.readOnly = false; obj.focus(); }
        //勾选第 i 个客户的拜访目的：写入 checked_rtype_list_i
        function check_rtype(i) {
            var list = [];
            var count = parseInt(document.getElementById('rtype_count_' + i).value, 10) || 0;
            for (var k = 0; k < count; k++) {
                var box = document.getElementById('check_rtype_' + i + '_' + k);
                if (box.checked) list.push(box.value);
            }
            document.getElementById('checked_rtype_list_' + i).value = list.join(',');
        }
        //勾选第 i 个客户的拜访对象：写入 contact_flow_id_list_i / contact_name_list_i
        function change_follow_up_contact_list_f(i) {
            var codes = [], names = [];
            var count = parseInt(document.getElementById('contact_count_' + i).value, 10) || 0;
            for (var j = 0; j < count; j++) {
                if (document.getElementById('f_contact_' + i + '_' + j).checked) {
                    codes.push(document.getElementById('f_contact_code_' + i + '_' + j).value);
                    names.push(document.getElementById('f_contact_name_' + i + '_' + j).value);
                }
            }
            document.getElementById('contact_flow_id_list_' + i).value = codes.join(',');
            document.getElementById('contact_name_list_' + i).value = names.join(',');
        }
    </script>
</head>
<body>
<form id="form1" runat="server">
<%=index_top_content%>
<%=plan_content%>
<table border="0" align="center">
	<tr>
		<td align="center">
            <input type="hidden" name="contact_code" id="contact_code" class="Text" value="" style="width:99%;" maxlength="100" runat="server" />
            <input type="hidden" name="client_num" id="client_num" value="0" runat="server" />
            <input type="hidden" name="submit_str" id="submit_str" value="" />
            <input type="button" id="add_button" value=" 保存计划 " onclick="document.getElementById('submit_str').value='add';document.getElementById('form1').submit();" />
		</td>
	</tr>
</table>
</form>
</body>
</html>
