<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="mis_new_drp_client_apply_aspx.cs" Inherits="MIS_new_drp_client_apply" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<html>
<head><title>微信用户实名认证</title></head>
<body>
<form id="form1" runat="server">
<%=index_top_content%>
<%=search_term_up_content%>
公司名称：<input type="text" id="client_name" runat="server" />
联系电话：<input type="text" id="client_contract_phone" runat="server" />
联系人：<input type="text" id="client_contract_name" runat="server" />
状态：<select id="check_status" name="check_status" runat="server">
<option value="">全部</option>
<option value="0" selected="selected">未审</option>
<option value="1">已审</option>
<option value="4">作废</option>
</select>
<input type="hidden" id="lookfor" runat="server" />
显示<input type="text" id="showRow" runat="server" size="2" maxlength="4" />条
<input type="submit" value="查询" />
<%=search_term_down_content%>
<%=search_result_up_content%>
<asp:Repeater ID="Repeater1" runat="server">
<HeaderTemplate><table><tr><td>公司名称</td><td>联系人</td><td>联系电话</td><td>地址</td><td>微信号</td><td>状态</td><td>操作</td></tr></HeaderTemplate>
<ItemTemplate><tr><td><%# HttpUtility.HtmlEncode(Eval("client_name") + "") %></td><td><%# HttpUtility.HtmlEncode(Eval("client_contract_name") + "") %></td><td><%# HttpUtility.HtmlEncode(Eval("client_contract_phone") + "") %></td><td><%# HttpUtility.HtmlEncode(Eval("client_address") + "") %></td><td><%# HttpUtility.HtmlEncode(Eval("open_id") + "") %></td><td><%# status_color(Eval("check_status").ToString()) %></td><td><a href="client_apply_check.aspx?id=<%# Eval("id") %>" target="_blank"<%# status_disabled(Eval("check_status").ToString()) %>>审 核</a> <a href="iframe_client_apply_delete.aspx?id=<%# Eval("id") %>" target="hidden_iframe2"<%# delete_disabled(Eval("check_status").ToString()) %>>作 废</a></td></tr></ItemTemplate>
<FooterTemplate></table><asp:Label ID="lbmessage" runat="server" Text="未查到相关的数据！" Visible='<%# Repeater1.Items.Count == 0 %>'></asp:Label></FooterTemplate>
</asp:Repeater>
<webdiyer:AspNetPager ID="AspNetPager1" runat="server" AlwaysShow="true" PageSize="12" ShowCustomInfoSection="Left" ShowPageIndexBox="Always" ShowPageIndex="false" OnPageChanged="AspNetPager1_PageChanged"></webdiyer:AspNetPager>
<%=search_result_down_content%>
</form>
<iframe name="hidden_iframe2" style="display:none;"></iframe>
</body>
</html>
