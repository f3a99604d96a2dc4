<%@ Page Language="C#" AutoEventWireup="true" Inherits="MIS_crm_client_info_edit_field" %>

<html>
<head>
<title>场地信息</title>
</head>
<body>
<form id="form1" runat="server">
<table>
<tr><td>场地面积</td><td><input type="text" id="field_area" runat="server" /></td></tr>
<tr><td>办公面积</td><td><input type="text" id="field_office" runat="server" /></td></tr>
<tr><td>成立时间</td><td><input type="text" id="field_establish_time" runat="server" /></td></tr>
<tr><td>免租天数</td><td><input type="text" id="field_free_days" runat="server" /></td></tr>
<tr><td>计费时间</td><td><input type="text" id="field_fee_time" runat="server" /></td></tr>
<tr><td>场地地址</td><td><input type="text" id="field_address" runat="server" /></td></tr>
<tr><td>备注</td><td><input type="text" id="field_remark" runat="server" /></td></tr>
</table>
<input type="hidden" id="contact_code" runat="server" />
<input type="hidden" id="tr_num" runat="server" />
<input type="hidden" id="cid" runat="server" />
<input type="hidden" id="belong_client_flow_id" runat="server" />
<input type="hidden" id="belong_client_name" runat="server" />
<input type="hidden" id="submit_str" name="submit_str" value="" />
<input type="button" value="保存" onclick="document.getElementById('submit_str').value='edit';document.getElementById('form1').submit();" />
<input type="button" value="作废" onclick="document.getElementById('submit_str').value='delete';document.getElementById('form1').submit();" />
</form>
</body>
</html>
