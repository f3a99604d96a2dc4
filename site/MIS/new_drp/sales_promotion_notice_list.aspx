<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="list.aspx.cs" Inherits="MIS_new_drp_sales_promotion_notice_list" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<html>
<head><title>优惠活动公告管理</title></head>
<body>
<form id="form1" runat="server">
<%=index_top_content%>
<%=search_term_up_content%>
状态：<select id="promotion_status" runat="server">
<option value="0">进行中</option>
<option value="2">未开始</option>
<option value="1">已结束</option>
<option value="4">作废</option>
</select>
每页<input type="text" id="showRow" runat="server" size="2" maxlength="4" />条
<input type="hidden" id="lookfor" runat="server" />
<input type="submit" value="查询" />
<%=search_term_down_content%>
<%=search_result_up_content%>
<asp:Repeater ID="Repeater1" runat="server">
<HeaderTemplate><table><tr><td>ID</td><td>活动标题</td><td>开始</td><td>结束</td><td>状态</td><td>编辑人</td><td>操作</td></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# Eval("id") %></td><td><a href="sales_promotion_notice_inf.aspx?id=<%# Eval("id") %>"><%# Eval("promotion_title") %></a></td><td><%# date_format(Eval("promotion_time_start").ToString()) %></td><td><%# date_format(Eval("promotion_time_end").ToString()) %></td><td><%# status_color(Eval("promotion_status").ToString(), Eval("promotion_time_start").ToString(), Eval("promotion_time_end").ToString()) %></td><td><%# Eval("edit_name") %></td><td><a href="sales_promotion_notice_edit.aspx?id=<%# Eval("id") %>"<%# status_disabled(Eval("promotion_status").ToString()) %>>编辑</a> <a href="iframe_sales_promotion_notice_list_delete.aspx?sid=<%# Eval("id") %>" target="hidden_iframe">作废</a></td></tr></ItemTemplate>
<FooterTemplate></table></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="AspNetPager1" runat="server" OnPageChanged="AspNetPager1_PageChanged" ShowCustomInfoSection="Left"></webdiyer:AspNetPager>
<%=search_result_down_content%>
</form>
<iframe name="hidden_iframe" style="display:none;"></iframe>
</body>
</html>
