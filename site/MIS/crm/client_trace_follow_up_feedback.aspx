<%@ Page Language="C#" AutoEventWireup="true" Inherits="MIS_crm_client_trace_follow_up_feedback" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>拜访记录跟进回复</title>
</head>
<body>
    <form id="form1" runat="server">
    <%=index_top_content %>
    <%=search_result_up_content %>
    <table width="100%">
        <tr><td>客户编号：</td><td><input type="text" id="client_flow_id" runat="server" readonly="readonly" /><input type="hidden" id="rId" runat="server" /></td>
            <td>客户名称：</td><td colspan="3"><input type="text" id="client_name" runat="server" readonly="readonly" /></td></tr>
        <tr><td>拜访对象：</td><td colspan="5"><input type="text" id="contact_name_list" runat="server" readonly="readonly" /><input type="hidden" id="contact_flow_id_list" runat="server" /><input type="hidden" id="contact_count" runat="server" /></td></tr>
        <tr><td>拜访时间：</td><td><input type="text" id="follow_up_time" runat="server" readonly="readonly" /></td>
            <td>拜访方式：</td><td><input type="text" id="rKind" runat="server" readonly="readonly" /></td>
            <td>拜访人：</td><td><input type="text" id="rUser" runat="server" readonly="readonly" /><input type="hidden" id="rUsername" runat="server" /></td></tr>
        <tr><td>拜访目的：</td><td colspan="3"><input type="text" id="rType" runat="server" readonly="readonly" /><input type="hidden" id="checked_rtype_list" runat="server" /><input type="hidden" id="rtype_count" runat="server" /></td>
            <td>拜访成效：</td><td><input type="text" id="rResult" runat="server" readonly="readonly" /></td></tr>
        <tr><td>拜访记录：</td><td colspan="5"><asp:Label ID="follow_up_result" runat="server"></asp:Label></td></tr>
        <tr><td>当日考勤信息：</td><td colspan="5"><%=kaoqin_info %>&nbsp;</td></tr>
        <tr><td>图片信息：</td><td colspan="5"><%=upload_img1 %>&nbsp;<%=upload_img2 %>&nbsp;<%=upload_img3 %></td></tr>
    </table>
    <%=search_result_down_content %>
    <%=feedback_list %>
    <table width="100%">
        <tr><td>回复内容：</td><td><textarea name="feedback_content" id="feedback_content" rows="5" cols="60"></textarea></td></tr>
        <tr><td>反馈发送至：</td><td><input type="text" name="send_user" id="send_user" /><input type="hidden" name="send_username" id="send_username" /></td></tr>
        <tr><td>已发送至：</td><td><asp:Label ID="popedom_name_lable" runat="server"></asp:Label>
            <input type="hidden" id="popedom_username" runat="server" /><input type="hidden" id="popedom_name" runat="server" />
            <input type="hidden" id="zf_username_old" runat="server" /><input type="hidden" id="zf_name_old" runat="server" />
            <input type="hidden" id="contact_code" runat="server" /></td></tr>
    </table>
    <input type="hidden" id="submit_str" name="submit_str" value="" />
    <input type="button" value="回复" onclick="document.getElementById('submit_str').value='feedback';document.forms[0].submit();" />
    <input type="button" id="finish_button" runat="server" value="结案" onclick="document.getElementById('submit_str').value='finish';document.forms[0].submit();" />
    </form>
</body>
</html>
