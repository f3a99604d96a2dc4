<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" Inherits="MIS_crm_client_trace_plan_add_info" %>
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>添加拜访计划</title>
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
