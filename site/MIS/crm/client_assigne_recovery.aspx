<%@ Page Language="C#" AutoEventWireup="true" Inherits="MIS_crm_client_assigne_recovery" %>
<html>
<head>
    <title>回收客户</title>
</head>
<body>
    <form id="form1" runat="server">
    <%= index_top_content %>
    <%= search_result_up_content %>
    <table>
        <tr>
            <td>客户编码：</td>
            <td><input type="text" id="client_code" runat="server" readonly="readonly" /></td>
        </tr>
        <tr>
            <td>回收备注：</td>
            <td><textarea id="last_give_up_remark" runat="server" rows="5" cols="60"></textarea></td>
        </tr>
    </table>
    <%= search_result_down_content %>
    <input type="hidden" name="submit_str" id="submit_str" value="" />
    <input type="button" id="submit_button" runat="server" value="回收" onclick="document.getElementById('submit_str').value='add';document.getElementById('form1').submit();" />
    </form>
</body>
</html>
