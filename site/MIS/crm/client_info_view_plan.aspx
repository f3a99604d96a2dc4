<%@ Page Language="C#" AutoEventWireup="true" Inherits="MIS_crm_client_info_view_plan" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<html>
<head>
    <title>拜访计划</title>
</head>
<body>
<form id="form1" runat="server">
<%= index_top_content %>
<%= search_term_up_content %>
<table>
    <tr>
        <td>客户编码：</td><td><input type="text" id="client_flow_id" readonly="readonly" runat="server" /></td>
        <td>客户名称：</td><td><input type="text" id="client_name" readonly="readonly" runat="server" /></td>
        <td>拜访人：</td><td><input type="text" id="rUser" runat="server" /></td>
        <td>状态：</td><td><select id="rDone" runat="server">
            <option value="">请选择</option>
            <option value="0">未完成</option>
            <option value="1">已结案</option>
        </select></td>
    </tr>
    <tr>
        <td>计划时间：</td><td colspan="3"><input type="text" id="rDate_start" runat="server" />—<input type="text" id="rDate_end" runat="server" /></td>
        <td>每页行数：</td><td><input type="text" id="show_row" value="30" runat="server" /></td>
        <td colspan="2"><input type="submit" value="查询" /></td>
    </tr>
</table>
<%= search_term_down_content %>
<%= search_result_up_content %>
<table>
    <tr>
        <td>客户编码</td><td>客户名称</td><td>拜访对象</td><td>拜访人</td><td>计划时间</td><td>剩余天数</td><td>拜访方式</td><td>拜访目的</td><td>计划备注</td><td>提前提醒</td><td>录入人</td><td>录入时间</td>
    </tr>
<asp:Repeater ID="Repeater1" runat="server">
    <ItemTemplate>
    <tr>
        <td style="<%# border_CSS(0,1,0,1) %>"><%# Eval("client_flow_id") %></td>
        <td><a href="client_trace_plan_finish.aspx?rId=<%# Eval("rId") %>"><%# Eval("client_name") %></a></td>
        <td><%# Eval("contact_name_list") %></td>
        <td><%# Eval("rUser") %></td>
        <td><%# GetDateFormatDay(Eval("rDate").ToString()) %></td>
        <td><%# GetLeftDay(Eval("rDate").ToString(), Eval("rDone").ToString()) %></td>
        <td><%# Eval("rKind") %></td>
        <td><%# Eval("rType") %></td>
        <td><%# GetHtml(Eval("rContent").ToString()) %></td>
        <td><%# Eval("rDay") %></td>
        <td><%# Eval("inputor_name") %></td>
        <td><%# GetDateFormatDay(Eval("input_time").ToString()) %></td>
    </tr>
    </ItemTemplate>
</asp:Repeater>
</table>
<webdiyer:AspNetPager ID="AspNetPager1" runat="server" OnPageChanged="AspNetPager1_PageChanged"></webdiyer:AspNetPager>
<%= search_result_down_content %>
</form>
</body>
</html>
