<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="client_info_edit_finance.aspx.cs" Inherits="MIS_crm_client_info_edit_finance" %>
<html>
<head>
    <title></title>
</head>
<body>
<form id="form1" runat="server">
<table>
    <tr>
        <td height="24px" width="16%" class="tdtext">
            <input type="text" name="finance_sales" id="finance_sales" runat="server" style="width:100%;" maxlength="5" onkeypress="if (event.keyCode!=46 && event.keyCode!=45 && (event.keyCode<48 || event.keyCode>57)) event.returnValue=false" onpaste="return false;" ondragenter="return false" datatype="Number" onchange="if(!isnumeric(this.value,0)){this.value=0};if(this.value=='' || this.value<0){this.value=0;};" value="0" />
        </td>
        <td height="24px" width="9%" class="category">年利润：</td>
        <td height="24px" width="16%" class="tdtext">
            <input type="text" name="finance_profit" id="finance_profit" runat="server" style="width:100%;" maxlength="5" onkeypress="if (event.keyCode!=46 && event.keyCode!=45 && (event.keyCode<48 || event.keyCode>57)) event.returnValue=false" onpaste="return false;" ondragenter="return false" datatype="Number" onchange="if(!isnumeric(this.value,0)){this.value=0};if(this.value=='' || this.value<0){this.value=0;};" value="0" />
        </td>
        <td height="24px" width="9%" class="category">年缴税：</td>
        <td height="24px" width="16%" class="tdtext">
            <input type="text" name="finance_pay_taxes" id="finance_pay_taxes" runat="server" style="width:100%;" maxlength="5" onkeypress="if (event.keyCode!=46 && event.keyCode!=45 && (event.keyCode<48 || event.keyCode>57)) event.returnValue=false" onpaste="return false;" ondragenter="return false" datatype="Number" onchange="if(!isnumeric(this.value,0)){this.value=0};if(this.value=='' || this.value<0){this.value=0;};" value="0" />
        </td>
        <td height="24px" width="9%" class="category">年研发经费：</td>
        <td height="24px" width="16%" class="tdtext">
            <input type="text" name="finance_development" id="finance_development" runat="server" style="width:100%;" maxlength="5" onkeypress="if (event.keyCode!=46 && event.keyCode!=45 && (event.keyCode<48 || event.keyCode>57)) event.returnValue=false" onpaste="return false;" ondragenter="return false" datatype="Number" onchange="if(!isnumeric(this.value,0)){this.value=0};if(this.value=='' || this.value<0){this.value=0;};" value="0" />
        </td>
    </tr>
    <tr>
        <td height="24px" width="9%" class="category">与上年同比增长：</td>
        <td height="24px" width="16%" class="tdtext">
            <input type="text" name="finance_increase" id="finance_increase" runat="server" style="width:80%;" maxlength="5" onkeypress="if (event.keyCode!=46 && event.keyCode!=45 && (event.keyCode<48 || event.keyCode>57)) event.returnValue=false" onpaste="return false;" ondragenter="return false" datatype="Number" onchange="if(!isnumeric(this.value,0)){this.value=0};if(this.value=='' || this.value<0){this.value=0;};" value="0" />%
        </td>
        <td height="24px" class="category">备注信息：</td>
        <td height="24px" class="tdtext" colspan="5">
            <input name="finance_remark" id="finance_remark" runat="server" type="text" class="Text" value="" style="width:99%;" maxlength="255" />
        </td>
     </tr>
</table>
<table border="0" align="center">
	<tr>
		<td align="center">
            <input type="hidden" id="contact_code" name="contact_code" runat="server" value="" />  
            <input type="hidden" id="tr_num" name="tr_num" runat="server" value="" />  
            <input type="hidden" name="cid" id="cid" runat="server" value="" />
            <input type="hidden" name="belong_client_flow_id" id="belong_client_flow_id" runat="server" value="" />
            <input type="hidden" name="belong_client_name" id="belong_client_name" runat="server" value="" />
            <input type="hidden" name="submit_str" id="submit_str" value="" />
            <input type="button" value="保存" onclick="document.getElementById('submit_str').value='edit';document.forms[0].submit();" />
            <input type="button" value="删除" onclick="document.getElementById('submit_str').value='delete';document.forms[0].submit();" />
		</td>
	</tr>
</table>
</form>
<iframe width="0" height="0" id="hidden_iframe" name="hidden_iframe" style="display:none;"></iframe>
</body>
</html>
