<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" CodeBehind="client_trace_plan_finish.aspx.cs" Inherits="MIS_crm_client_trace_plan_finish" %>
<form id="form1" runat="server">
<%= index_top_content %>
<%= search_result_up_content %>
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
        <td height="24px" class="tdtext" colspan="3">
            <input name="contact_name_list" id="contact_name_list" type="text" class="Text" value="" style="border:0px;width:99%;background-color:transparent;" maxlength="50" readonly="readonly" runat="server" />
            <input name="contact_flow_id_list" id="contact_flow_id_list" type="hidden" class="Text" value="" style="border:0px;width:99%;background-color:transparent;" maxlength="50" readonly="readonly" runat="server" />
        </td>
        <td height="24px" class="category">当前状态：</td>
        <td height="24px" class="tdtext">
            <asp:Label ID="rDone" runat="server" Text=""></asp:Label>
        </td>
    </tr>
    <tr>
        <td height="24px" width="15%" class="category">结案时间：</td>
        <td height="24px" width="18%" class="tdtext">
            <input type="text" name="follow_up_time" id="follow_up_time" size="10" maxlength="20" value="" onclick="SelectDate(this);" style="width:99%;background-color:#FFFFAA;" Need="1" readonly="readonly" runat="server" />
            <select size="1" name="rKind" id="rKind" style="width:99%;background-color:#FFFFAA;" Need="1" runat="server"></select>
        </td>
        <td height="24px" width="15%" class="category">拜访人：</td>
        <td height="24px" width="18%" class="tdtext">
            <input name="rUser" id="rUser" type="text" class="Text" style="cursor:pointer;width:99%;background-color:#FFFFAA;" Need="1" readonly="readonly" onclick="javascript:window.open('../function/add_user.asp?object_name=rUser&object_username=rUsername&form_name=form1','','toolbar=no,scrollbars=yes,resizable=1,menubar=no,width=450,height=350')" runat="server" /><img src="../images/del_12.gif" style="MARGIN-TOP: 0px; MARGIN-LEFT: -16px;cursor:pointer;" align="absmiddle" onclick="javascript:document.form1.rUsername.value='';document.form1.rUser.value='';" title="清除" alt="" />
            <input type="hidden" name="rUsername" id="rUsername" runat="server" />
        </td>
    </tr>
    <tr>
        <td height="24px" class="category">计划备注：</td>
		<td align="left" colspan="5">
            <asp:Label ID="rContent" runat="server" Text=""></asp:Label>
            <input type="hidden" name="rContent_old" id="rContent_old" runat="server" />
        </td>
    </tr>
    <tr>
        <td height="24px" class="category">拜访目的：</td>
        <td height="24px" class="tdtext" colspan="5">
            <%= rType_list %>
            <input name="checked_rtype_list" id="checked_rtype_list" type="hidden" Need="1" readonly="readonly" runat="server" />
            <input name="rtype_count" id="rtype_count" type="hidden" readonly="readonly" runat="server" />
        </td>
    </tr>
</table>

<%= div_follow_up %>

<br />

<table border="0" align="center">
	<tr>
		<td align="center">
            <input name="contact_code" id="contact_code" type="hidden" class="Text" value="" style="width:99%;" maxlength="100" runat="server" />
		    <input type="hidden" name="submit_str" id="submit_str" value=""/>
            <input type="hidden" name="checkform" id="checkform" value=""/>
            <input type="button" name="finish_button" id="finish_button" class="button_60px" onmouseout="this.style.backgroundPosition = '0 0';" onmouseover="this.style.backgroundPosition = '0 -21px';" value="结案" onclick="javascript: if (window.confirm('你确定要结案本拜访计划吗？')) {document.getElementById('submit_str').value='finish';document.getElementById('form1').submit();}" runat="server" />
            <input type="button" name="delete_button" id="delete_button" class="button_60px" onmouseout="this.style.backgroundPosition = '0 0';" onmouseover="this.style.backgroundPosition = '0 -21px';" value="删除" onclick="javascript: if (window.confirm('你确定要删除本拜访计划吗？')) {document.getElementById('submit_str').value='delete';document.getElementById('form1').submit();}" runat="server" />
		</td>
	</tr>
</table>
<%= search_result_down_content %>
<script type="text/javascript">
    //日期：直接输入
    function SelectDate(obj) { obj.readOnly = false; obj.focus(); }
    //勾选拜访目的：显示该目的的成效及结果，并写入 checked_rtype_list
    function check_rtype() {
        var list = [];
        var count = parseInt(document.getElementById('rtype_count').value, 10) || 0;
        for (var k = 1; k <= count; k++) {
            var box = document.getElementById('check_rtype_' + k);
            document.getElementById('div_rtype_' + k).style.display = box.checked ? 'block' : 'none';
            if (box.checked) list.push(box.value);
        }
        document.getElementById('checked_rtype_list').value = list.join(',');
    }
</script>
</form>
