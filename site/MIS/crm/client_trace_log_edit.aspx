<%@ Page Language="C#" Inherits="MIS_crm_client_trace_log_edit" CodeBehind="client_trace_log_edit.aspx.cs" ValidateRequest="false" %>
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
<title></title>
<script type="text/javascript">
    //日期：直接输入
    function SelectDate(obj) { obj.readOnly = false; obj.focus(); }
    //勾选拜访对象：写入 contact_flow_id_list / contact_name_list
    function change_follow_up_contact_list_f() {
        var codes = [], names = [];
        var count = parseInt(document.getElementById('contact_count').value, 10) || 0;
        for (var k = 1; k <= count; k++) {
            if (document.getElementById('f_contact_' + k).checked) {
                codes.push(document.getElementById('f_contact_code_' + k).value);
                names.push(document.getElementById('f_contact_name_' + k).value);
            }
        }
        document.getElementById('contact_flow_id_list').value = codes.join(',');
        document.getElementById('contact_name_list').value = names.join(',');
    }
</script>
</head>
<body>
<form id="form1" runat="server">
<%=index_top_content%>
<%=search_result_up_content%>
<table width="100%" border="0" cellpadding="0" cellspacing="0">
    <tr>
        <td height="24px" class="category"></td>
        <td height="24px" class="tdtext">
            <input name="client_flow_id" id="client_flow_id" type="text" class="Text" value="" style="border:0px;width:99%;background-color:transparent;" Need="1" maxlength="50" readonly="readonly" runat="server" />
            <input name="cId" id="cId" type="hidden" class="Text" value="" style="width:99%;background-color:#FFFFAA;" maxlength="50" readonly="readonly" runat="server" />
        </td>
        <td height="24px" class="category">客户名称：</td>
        <td height="24px" class="tdtext" colspan="3">
            <input name="client_name" id="client_name" type="text" class="Text" value="" style="border:0px;width:99%;background-color:transparent;" Need="1" maxlength="50" readonly="readonly" runat="server" />
        </td>
    </tr>
    <tr>
        <td height="24px" class="category">拜访对象：</td>
        <td height="24px" class="tdtext" colspan="5">
            <%=client_contact_list%>
            <input name="contact_flow_id_list" id="contact_flow_id_list" type="hidden" Need="1" readonly="readonly" runat="server" />
            <input name="contact_name_list" id="contact_name_list" type="hidden" Need="1" readonly="readonly" runat="server" />
            <input name="contact_count" id="contact_count" type="hidden" Need="1" readonly="readonly" runat="server" />
        </td>
    </tr>
    <tr>
        <td height="24px" width="15%" class="category">拜访时间：</td>
        <td height="24px" width="18%" class="tdtext">
            <input type="text" name="follow_up_time" id="follow_up_time" size="10" maxlength="20" value="" onclick="SelectDate(this);" style="width:99%;background-color:#FFFFAA;" Need="1" readonly="readonly" runat="server" />
        </td>
        <td height="24px" width="15%" class="category"></td>
        <td height="24px" width="18%" class="tdtext">
            <select size="1" name="rKind" id="rKind" style="width:99%;background-color:#FFFFAA;" Need="1" runat="server"></select>
        </td>
        <td height="24px" width="15%" class="category">拜访人：</td>
        <td height="24px" width="18%" class="tdtext">
            <input name="rUser" id="rUser" type="text" class="Text" style="cursor:pointer;width:99%;background-color:#FFFFAA;" Need="1" readonly="readonly" onclick="javascript:window.open('../function/add_user.asp?object_name=rUser&object_username=rUsername&form_name=form1','','toolbar=no,scrollbars=yes,resizable=1,menubar=no,width=450,height=350')" runat="server" /><img src="../images/del_12.gif" style="MARGIN-TOP: 0px; MARGIN-LEFT: -16px;cursor:pointer;" align="absmiddle" onclick="javascript:document.form1.rUsername.value='';document.form1.rUser.value='';" title="清除" alt="" />
            <input type="hidden" name="rUsername" id="rUsername" runat="server" />
        </td>
    </tr>
    <tr>
        <td height="24px" class="category">拜访目的：</td>
        <td height="24px" class="tdtext" >
            <select size="1" name="rType" id="rType" style="width:99%;background-color:#FFFFAA;" Need="1" runat="server"></select>
        </td>
        <td height="24px" class="category">拜访成效：</td>
        <td height="24px" class="tdtext" colspan="3">
            <select size="1" name="rResult" id="rResult" style="width:99%;background-color:#FFFFAA;" Need="1" runat="server"></select>
        </td>
    </tr>
    <tr>
        <td class="category">拜访记录：</td>
		<td align="left" colspan="5">
			<textarea class="textarea" name="rContent" id="rContent" cols="0" rows="0" style="display:none;" runat="server"></textarea>
	    	<iframe id="richedit_cInfo" name="richedit_cInfo" src="../simple_editor/editor.htm?id=rContent&upload=1&filepath=personal" frameborder="0" scrolling="no" width="100%" height="250px;"></iframe>
        </td>
    </tr>
</table>

<%=div_follow_up%>

<br />

<table border="0" align="center">
	<tr>
		<td align="center">
            <input name="contact_code" id="contact_code" type="hidden" class="Text" value="" style="width:99%;" maxlength="100" runat="server" />
		    <input type="hidden" name="submit_str" id="submit_str" value=""/>
            <input type="hidden" name="checkform" id="checkform" value=""/>
            <input type="button" name="add_button" id="add_button" class="button_60px" onmouseout="this.style.backgroundPosition = '0 0';" onmouseover="this.style.backgroundPosition = '0 -21px';" value="编辑" onclick="javascript: if (window.confirm('你确定要编辑本拜访记录吗？')) {document.getElementById('submit_str').value='edit';document.forms[0].submit();}" runat="server" />
		</td>
	</tr>
</table>
<%=search_result_down_content%>
</form>
</body>
</html>
