<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="sales_promotion_notice_inf.aspx.cs" Inherits="MIS_new_drp_sales_promotion_notice_inf" %>
<html>
<head><title>查看优惠活动公告</title></head>
<body>
<form id="form1" runat="server">
<%=index_top_content%>
<%=search_result_up_content%>
<%= getimg(allaroundinfo100031) %>
<table>
<tr><td>活动标题：</td><td><input type="text" id="promotion_title" runat="server" readonly="readonly" /></td></tr>
<tr><td>活动时间：</td><td><input type="text" id="promotion_time_start" runat="server" readonly="readonly" />至<input type="text" id="promotion_time_end" runat="server" readonly="readonly" /></td></tr>
<tr><td>活动地址范围：</td><td><input type="text" id="promotion_address" runat="server" readonly="readonly" /></td></tr>
<tr><td>活动目的：</td><td><input type="text" id="promotion_purpose" runat="server" readonly="readonly" /></td></tr>
<tr><td>按微信群组推送：</td><td><input type="text" id="weixin_group" runat="server" readonly="readonly" /></td></tr>
<tr><td>按选择客户推送：</td><td><textarea id="weixin_send_name_list" runat="server" readonly="readonly"></textarea></td></tr>
<tr><td colspan="2">活动具体内容：</td></tr>
<tr><td colspan="2"><div id="promotion_content" runat="server"></div></td></tr>
</table>
<asp:Label ID="span_content_ntext_0" runat="server" style="display:none;"></asp:Label>
<input type="hidden" name="submit_str" id="submit_str" value=""/>
<input type="hidden" id="id" runat="server" />
<input type="hidden" name="checkform" id="checkform" value=""/>
<input type="button" id="delete_button" runat="server" value="作废文档" onclick="document.getElementById('submit_str').value='delete';document.forms[0].submit();" />
</form>
<%=div_follow_up%>
<%=search_result_down_content%>
</body>
</html>
