<%@ Page Language="C#" AutoEventWireup="true" Inherits="MIS_crm_client_info_edit_rent_pay" %>
<!DOCTYPE html>
<html>
<head>
    <title>租金缴纳</title>
</head>
<body>
<form id="form1" runat="server">
<table>
    <tr>
        <td>租用开始日：</td>
        <td><input type="text" id="rent_pay_start_time" name="rent_pay_start_time" runat="server" /></td>
        <td>建筑面积：</td>
        <td><input type="text" id="rent_pay_area" name="rent_pay_area" runat="server" /></td>
        <td>单价：</td>
        <td><input type="text" id="rent_pay_price" name="rent_pay_price" runat="server" /></td>
    </tr>
    <tr>
        <td>保证金：</td>
        <td><input type="text" id="rent_pay_deposit" name="rent_pay_deposit" runat="server" /></td>
        <td>租用总价：</td>
        <td><input type="text" id="rent_pay_sum_price" name="rent_pay_sum_price" runat="server" /></td>
        <td>缴纳类型：</td>
        <td>
            <select id="rent_pay_type" name="rent_pay_type" runat="server">
                <option value="">请选择</option>
                <option value="月付">月付</option>
                <option value="季付">季付</option>
                <option value="半年付">半年付</option>
                <option value="年付">年付</option>
            </select>
        </td>
    </tr>
    <tr>
        <td>备注：</td>
        <td colspan="5"><input type="text" id="rent_pay_remark" name="rent_pay_remark" runat="server" /></td>
    </tr>
</table>
<input type="hidden" id="contact_code" name="contact_code" runat="server" value="" />
<input type="hidden" id="tr_num" name="tr_num" runat="server" value="" />
<input type="hidden" id="cid" name="cid" runat="server" value="" />
<input type="hidden" id="belong_client_flow_id" name="belong_client_flow_id" runat="server" value="" />
<input type="hidden" id="belong_client_name" name="belong_client_name" runat="server" value="" />
<input type="hidden" id="submit_str" name="submit_str" value="" />
<input type="button" value="保存" onclick="document.getElementById('submit_str').value='edit';document.forms[0].submit();" />
<input type="button" value="删除" onclick="document.getElementById('submit_str').value='delete';document.forms[0].submit();" />
</form>
</body>
</html>
