<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" CodeBehind="sales_promotion_notice_edit.aspx.cs" Inherits="MIS_new_drp_sales_promotion_notice_edit" %>
<html>
<head><title>编辑优惠活动公告</title></head>
<body>
<form id="form1" runat="server">
<%=index_top_content%>
<%=search_result_up_content%>
<table>
<tr><td>活动标题：</td><td><input type="text" id="promotion_title" runat="server" /></td></tr>
<tr><td>活动时间：</td><td><input type="text" id="promotion_time_start" runat="server" />至<input type="text" id="promotion_time_end" runat="server" /></td></tr>
<tr><td>活动地址范围：</td><td><input type="text" id="promotion_address" runat="server" /></td></tr>
<tr><td>活动目的：</td><td><input type="text" id="promotion_purpose" runat="server" /></td></tr>
<tr><td>按微信群组推送：</td><td><input type="text" id="weixin_group" runat="server" /></td></tr>
<tr><td>按选择客户推送：</td><td><textarea id="weixin_send_name_list" runat="server"></textarea><textarea id="weixin_send_list" runat="server"></textarea></td></tr>
<tr><td colspan="2">活动具体内容：</td></tr>
<tr><td colspan="2"><textarea class="textarea" name="cInfo" id="cInfo" runat="server" cols="0" rows="0" style="display:none;"></textarea><iframe id="richedit_cInfo" name="richedit_cInfo" src="../simple_editor/editor.htm?id=cInfo&upload=1&filepath=drp" frameborder="0" scrolling="no" width="100%" height="250px;"></iframe><asp:Label ID="span_content_ntext_0" runat="server" style="display:none;"></asp:Label></td></tr>
</table>
<input type="hidden" name="submit_str" id="submit_str" value=""/>
<input type="hidden" id="id" runat="server" />
<input type="button" id="edit_button" runat="server" value="保存" onclick="document.getElementById('submit_str').value='edit';document.forms[0].submit();" />
</form>
<%=search_result_down_content%>
</body>
</html>
