<%@ Page Language="C#" AutoEventWireup="true" Inherits="MIS_crm_client_management_weixin_group_delete_band" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD HTML 4.01 Transitional//EN">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title>客户领用 - 实体客户删除领用</title>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <link href="../inc/style.css" rel="stylesheet">
    <link href="../inc/pager.css" rel="stylesheet">
    <script type="text/javascript" src="../js/date.js"></script>
    <script type="text/javascript" src="../js/function.js"></script>
    <script type="text/javascript" src="../js/table_excel.js"></script>
    <link href="../inc/select/cs/styles.css" type="text/css" rel="stylesheet" />
	<script src="../inc/select/js/jquery.min.js" type="text/javascript" charset="gbk"></script>
	<script src="../inc/select/js/select-ui.min.js" type="text/javascript" charset="gbk"></script>
	<style type="text/css">
		.selectDiv9{margin:15px 0;position:relative;z-index:9999998;margin-left: -3px;}
	</style>
	<script type="text/javascript">  
	$(document).ready(function (e) {
		$(".selectDiv9").find("select").selectUI(0,200).setValChangeHandle(function (器, 值){
			changes_status(值);
		});
	});
	function submit_check()
	{
		form1.submit();
	}
	</script>
	<script type="text/javascript">
	//日期：直接输入
	function SelectDate(obj) { obj.readOnly = false; obj.focus(); }
	//记住点选的行
	var selected_row = '';
	function selectRow(tr_id, cid, c_flow_id) {
		if (selected_row != '' && selected_row != tr_id && document.getElementById(selected_row)) document.getElementById(selected_row).style.backgroundColor = '#FFFFFF';
		selected_row = tr_id;
	}
	//勾选的客户编码
	var check_sub_list = [];
	function checksub(code) { if (check_sub_list.indexOf(code) < 0) check_sub_list.push(code); }
	function unchecksub(code) { var n = check_sub_list.indexOf(code); if (n > -1) check_sub_list.splice(n, 1); }
	function checked_all_sub() {
		for (var k = 1; document.getElementById('check_sub' + k); k++) { document.getElementById('check_sub' + k).checked = true; checksub(document.getElementById('check_sub' + k).value); }
	}
	function unchecked_all_sub() {
		for (var k = 1; document.getElementById('check_sub' + k); k++) { document.getElementById('check_sub' + k).checked = false; unchecksub(document.getElementById('check_sub' + k).value); }
	}
	//把勾选的客户从本微信群组删除：隐藏框架载入 iframe_client_management_weixin_group_delete.aspx，填入 sort_id、delete_client 后提交
	function delete_band() {
		if (check_sub_list.length == 0) { alert('请先勾选客户！'); return; }
		if (!window.confirm('你确定要把勾选的客户从本微信群组删除吗？')) return;
		var frame = document.getElementById('hidden_iframe1');
		var sent = false;
		frame.onload = function () {
			if (sent) return;
			sent = true;
			var doc = frame.contentWindow.document;
			doc.getElementById('sort_id').value = '<%= HttpUtility.JavaScriptStringEncode(sort_id) %>';
			doc.getElementById('delete_client').value = check_sub_list.join(',');
			doc.getElementById('form1').submit();
		};
		frame.src = 'iframe_client_management_weixin_group_delete.aspx';
	}
	</script>
</head>
<body marginwidth="0" marginheight="0">
<form id="form1" runat="server">
<%= index_top_content %>
<%= search_term_up_content %>
    <tr>
        <td height="24px" class="category" nowrap="nowrap">客户编码：</td>
        <td height="24px" class="tdtext" width="16%">
            <input type="text" name="c_flow_id" id="c_flow_id" runat="server" class="Text" value="" style="width:99%;" />
        </td>
        <td height="24px" class="category" width="9%" nowrap="nowrap">客户名称：</td>
        <td height="24px" class="tdtext" width="16%">
            <input type="text" name="cCompany" id="cCompany" runat="server" class="Text" value="" style="width:99%;" />
        </td>
        <td height="24px" class="category" width="9%" nowrap="nowrap">所属行业：</td>
        <td height="24px" class="tdtext" width="16%">
            <select name="cTrade" id="cTrade" runat="server" size="1" style="width:99%;"></select>
        </td>
        <td height="24px" class="category" width="9%" nowrap="nowrap">客户状态：</td>
        <td height="24px" class="tdtext" width="16%">
            <select name="client_status" id="client_status" runat="server" size="1" style="width:99%;">
                <option value="">请选择</option>
                <option value="" style="background-color:#DEDEDE;" disabled="disabled">==潜在客户==</option>
                <option value="1">&nbsp;&nbsp;跟进中：暂不明了</option>
                <option value="2">&nbsp;&nbsp;跟进中：有意向</option>
                <option value="" style="background-color:#DEDEDE;" disabled="disabled">==合作客户==</option>
                <option value="3">&nbsp;&nbsp;合作中客户</option>
                <option value="6">&nbsp;&nbsp;曾合作客户</option>
                <option value="" style="background-color:#DEDEDE;" disabled="disabled">==放弃客户==</option>
                <option value="4">&nbsp;&nbsp;无意向：未用竞品</option>
                <option value="5">&nbsp;&nbsp;无意向：已用竞品</option>
                <option value="" style="background-color:#DEDEDE;" disabled="disabled">==作废==</option>
                <option value="0">&nbsp;&nbsp;作废</option>
            </select>
        </td>
    </tr>
    <tr>
        <td height="24px" class="category" nowrap="nowrap">客户等级：</td>
        <td height="24px" class="tdtext">
            <select name="cType" id="cType" runat="server" size="1" style="width:99%;"></select>
        </td>
        <td height="24px" class="category" nowrap="nowrap">客户性质：</td>
        <td height="24px" class="tdtext">
            <select name="client_property" id="client_property" runat="server" size="1" style="width:99%;"></select>
        </td>
        <td height="24px" class="category" width="9%" nowrap="nowrap">领用人：</td>
        <td height="24px" class="tdtext" width="16%">
            <input type="text" name="last_use_name" id="last_use_name" runat="server" class="Text" style="cursor:pointer;width:99%;" readonly="readonly" onclick="javascript:window.open('../function/add_user.asp?object_name=last_use_name&object_username=last_use_username&form_name=form1','','toolbar=no,scrollbars=yes,resizable=1,menubar=no,width=450,height=350')" /><img src="../images/del_12.gif" style="MARGIN-TOP: 0px; MARGIN-LEFT: -16px;cursor:pointer;" align="absmiddle" onclick="javascript:document.form1.last_use_username.value='';document.form1.last_use_name.value='';" title="清除" alt="" />
            <input type="hidden" name="last_use_username" id="last_use_username" runat="server" />
        </td>
        <td height="24px" class="category" nowrap="nowrap">领用状态：</td>
        <td height="24px" class="tdtext">
            <select name="cUser_state" id="cUser_state" runat="server" size="1" style="width:99%;"></select>
        </td>
    </tr>
    <tr>
        <td height="24px" class="category" nowrap="nowrap">客户区域：</td>
        <td height="24px" class="tdtext">
            <input type="hidden" name="area_innerid" id="area_innerid" runat="server" />
            <input type="hidden" name="area_all_code" id="area_all_code" runat="server" />
			<input type="text" name="area_all_name" id="area_all_name" runat="server" onclick="javascript:window.open('slc_area_list.asp','','toolbar=no,scrollbars=yes,resizable=1,menubar=no,width=450,height=350');" style="width:99%;cursor:pointer;" size="8" readonly="readonly" /><img src="../images/del_12.gif" style="MARGIN-TOP: 0px; MARGIN-LEFT: -16px;cursor:pointer;" align="absmiddle" title="清除" alt="" onclick="javascript:document.form1.area_all_name.value='';document.form1.area_innerid.value='';document.form1.city_all_name.value='';"/>
            <input type="text" name="city_all_name" id="city_all_name" runat="server" class="Text" value="" style="width:99%;" />
        </td>
        <td height="24px" class="category" nowrap="nowrap">客户地址：</td>
        <td height="24px" class="tdtext">
            <input type="text" name="cAddress" id="cAddress" runat="server" class="Text" value="" style="width:99%;" />
        </td>
        <td height="24px" class="category" width="9%" nowrap="nowrap">业务员人：</td>
        <td height="24px" class="tdtext" width="16%">
            <input type="text" name="cUser" id="cUser" runat="server" class="Text" style="cursor:pointer;width:99%;" readonly="readonly" onclick="javascript:window.open('../function/add_user.asp?object_name=cUser&object_username=cUsername&form_name=form1','','toolbar=no,scrollbars=yes,resizable=1,menubar=no,width=450,height=350')" /><img src="../images/del_12.gif" style="MARGIN-TOP: 0px; MARGIN-LEFT: -16px;cursor:pointer;" align="absmiddle" onclick="javascript:document.form1.cUsername.value='';document.form1.cUser.value='';" title="清除" alt="" />
            <input type="hidden" name="cUsername" id="cUsername" runat="server" />
        </td>
    </tr>
    <tr>
        <td height="24px" class="category" nowrap="nowrap">最近操作时间：</td>
        <td height="24px" class="tdtext" colspan="3">
            <input type="text" name="history_time_start" id="history_time_start" runat="server" size="10" maxlength="20" value="" onclick="SelectDate(this);" style="cursor:pointer;width:100px;" readonly="readonly" /><img src="../images/date_16.gif" style="MARGIN-TOP: 0px; MARGIN-LEFT: -18px;cursor:pointer;" align="absmiddle" onclick="SelectDate(document.getElementById('history_time_start'));" alt="" />至<input type="text" name="history_time_end" id="history_time_end" runat="server" size="10" maxlength="20" value="" onclick="SelectDate(this);" style="cursor:pointer;width:100px;" readonly="readonly" /><img src="../images/date_16.gif" style="MARGIN-TOP: 0px; MARGIN-LEFT: -18px;cursor:pointer;" align="absmiddle" onclick="SelectDate(document.getElementById('history_time_end'));" alt="" />
        </td>
        <td height="24px" class="category" nowrap="nowrap">每页显示记录数：</td>
        <td height="24px" class="tdtext" colspan="3">
            <input type="text" name="show_row" id="show_row" runat="server" value="30" style="text-align:center;width:40px;ime-mode:disabled;" size="5" maxlength="5" onkeypress="if (event.keyCode!=46 && event.keyCode!=45 && (event.keyCode<48 || event.keyCode>57)) event.returnValue=false" onpaste="return false;" ondragenter="return false" onchange="if(!isnumeric(this.value,0)){this.value=30;};if(this.value=='' || this.value<0){this.value=30;};" />
        </td>
    </tr>
    <tr>
        <td height="24px" colspan="6" class="tdbottom" align="center">
            <input type="reset" value="重置" class="button_70">&nbsp;&nbsp;&nbsp;&nbsp;
            <input type="button" value="查询" class="button_70" onclick="javascript:submit_check();">
        </td>
    </tr>
</table>
<%= search_term_down_content %>
<%= search_result_up_content %>
<asp:Repeater ID="Repeater1" runat="server">
<HeaderTemplate>
            <table cellpadding="0" style="margin: 0.0px;" cellspacing="0" width="100%">
    <tr class="tr_h"></HeaderTemplate>
<ItemTemplate>
    <tr bgcolor="#FFFFFF" class="tr_w" id="tr_<%# Container.ItemIndex + 1 %>" onclick="selectRow('tr_<%# Container.ItemIndex + 1 %>','<%# HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(Convert.ToString(Eval("cid")))) %>','<%# HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(Convert.ToString(Eval("c_flow_id")))) %>');this.style.backgroundColor = '#C0D9E6'">
        <td nowrap="nowrap" style="height:24px;font-weight:bold;text-align:center;width:30px;"><input type="checkbox" id="check_sub<%# Container.ItemIndex + 1 %>" value="<%# HttpUtility.HtmlAttributeEncode(Convert.ToString(Eval("c_flow_id"))) %>" onclick="if(this.checked==true){checksub(this.value)}else{unchecksub(this.value)};" ></td>
        <td style="height:24px;<%= table_show_no_style("序号", "''", "40px", "center") %>"><%# Container.ItemIndex + 1 %></td>
        <td id="td_<%# Container.ItemIndex + 1 %>" style="height:24px;word-wrap:break-word;word-break:break-all;text-align:center;"><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("c_flow_id"))) %></td>
        <td style="height:24px;word-wrap:break-word;word-break:break-all;text-align:center;"><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("cCompany"))) %></td>
        <td style="height:24px;word-wrap:break-word;word-break:break-all;text-align:center;"><%# Getclient_status(Eval("client_status").ToString()) %></td>
        <td style="height:24px;word-wrap:break-word;word-break:break-all;text-align:center;"><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("weixin_group"))) %></td>
        <td style="height:24px;word-wrap:break-word;word-break:break-all;text-align:center;"><%# HttpUtility.HtmlEncode(Convert.ToString(Eval("cUser"))) %></td>
    </tr>
</ItemTemplate>
<FooterTemplate>
    <tr id="Tr1" runat="server" bgcolor="#ffffff" visible='<%# Repeater1.Items.Count == 0 %>'>
        <td align="center" colspan="20"><br/><asp:Label ID="lbmessage" runat="server" Text="未查到相关的数据！" Height="24px" ForeColor="Red" Font-Size="Medium" Font-Bold="true" Visible='<%# Repeater1.Items.Count == 0 %>'></asp:Label></td>
    </tr>
</table>
<input type="hidden" id="tr_num" name="tr_num" value="<%# Repeater1.Items.Count %>">
</FooterTemplate>
</asp:Repeater>
<table border="0" cellpadding="0" cellspacing="0" width="100%">
    <tr>
    <td height="28px" >
    <div style="float:left">
    &nbsp;&nbsp;<input type="checkbox" onclick="if(this.checked==true){checked_all_sub()}else{unchecked_all_sub()}">全选
    <input type="button" value="删除领用及分公司分类" class="button ss" onclick="delete_band();">    
    </div>
    <div style="text-align:right"><webdiyer:AspNetPager ID="AspNetPager1" runat="server" CssClass="paginator" CurrentPageButtonClass="cpb" AlwaysShow="true" FirstPageText="首页" LastPageText="尾页" NextPageText="下一页" PageSize="12" PrevPageText="上一页" ShowCustomInfoSection="Left" CustomInfoTextAlign="Left" SubmitButtonText="Go" SubmitButtonClass="submitBtn" ShowPageIndexBox="Always" ShowPageIndex="false" LayoutType="Div" OnPageChanged="AspNetPager1_PageChanged"> </webdiyer:AspNetPager> </td> </tr> </table>
<%= search_result_down_content %>
</form>
<iframe width="600" height="200" src="client_use_give_up.aspx" id="hidden_iframe1" name="hidden_iframe1" style="display:none;" border="1"></iframe>
</body>
</html>
