<%@ Page Language="C#" AutoEventWireup="true" Inherits="MIS_crm_client_info_view_visit" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>拜访跟进</title>
</head>
<body>
    <form id="form1" runat="server">
    <%=index_top_content %>
    <%=search_term_up_content %>
    <input type="hidden" name="lookfor" value="1" />
    客户编号 <input type="text" id="c_flow_id" runat="server" />
    客户名称 <input type="text" id="cCompany" runat="server" />
    联系人 <input type="text" id="contact_name_list" runat="server" />
    客户状态 <select id="client_status" runat="server"></select>
    跟进方式 <select id="rKind" runat="server"></select>
    跟进目的 <select id="rType" runat="server"></select>
    跟进效果 <select id="rResult" runat="server"></select>
    跟进状态 <select id="record_status" runat="server">
        <option value="">全部</option>
        <option value="99">未结案</option>
        <option value="0">未跟进</option>
        <option value="2">跟进中</option>
        <option value="1">已结案</option>
    </select>
    日期 <input type="text" id="rDate_start" runat="server" /> - <input type="text" id="rDate_end" runat="server" />
    每页 <input type="text" id="show_row" runat="server" />
    <input type="submit" value="查询" />
    <%=search_term_down_content %>
    <%=search_result_up_content %>
    <table width="<%=GetTableWidth() %>">
        <asp:Repeater ID="Repeater1" runat="server">
            <HeaderTemplate>
                <tr><th>拜访日期</th><th>客户</th><th>联系人</th><th>跟进方式</th><th>跟进目的</th><th>跟进效果</th><th>内容</th><th>状态</th><th>拜访人</th></tr>
            </HeaderTemplate>
            <ItemTemplate>
                <tr>
                    <td><%# GetDateFormatDay(Eval("rDate").ToString()) %></td>
                    <td><%# Eval("client_name") %></td>
                    <td><%# Eval("contact_name_list") %></td>
                    <td><%# Eval("rKind") %></td>
                    <td><%# Eval("rType") %></td>
                    <td><%# Eval("rResult") %></td>
                    <td><%# clear_html(htmltonext(Eval("rContent").ToString())) %></td>
                    <td><%# Getrecord_status(Eval("record_status").ToString()) %></td>
                    <td><%# Eval("rusername") %></td>
                </tr>
            </ItemTemplate>
        </asp:Repeater>
    </table>
    <webdiyer:AspNetPager ID="AspNetPager1" runat="server" OnPageChanged="AspNetPager1_PageChanged" ShowCustomInfoSection="Left"></webdiyer:AspNetPager>
    <%=search_result_down_content %>
    </form>
</body>
</html>
