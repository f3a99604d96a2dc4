<%@ Page Language="C#" AutoEventWireup="true" Inherits="MIS_crm_client_trace_plan_add" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<html>
<head>
    <title>添加拜访计划</title>
</head>
<body>
<form id="form1" runat="server">
<%= index_top_content %>
<%= search_term_up_content %>
<table>
    <tr>
        <td>客户编码：</td><td><input type="text" id="c_flow_id" runat="server" /></td>
        <td>客户名称：</td><td><input type="text" id="cCompany" runat="server" /></td>
        <td>客户行业：</td><td><select id="cTrade" runat="server"></select></td>
        <td>客户状态：</td><td><select id="client_status" runat="server">
            <option value="">请选择</option>
            <option value="1">跟进中:暂不明了</option>
            <option value="2">跟进中:有意向</option>
            <option value="3">合作中客户</option>
            <option value="4">无意向:未用竞品</option>
            <option value="5">无意向:已用竞品</option>
            <option value="6">曾合作客户</option>
            <option value="0">作废</option>
        </select></td>
    </tr>
    <tr>
        <td>客户等级：</td><td><select id="cType" runat="server"></select></td>
        <td>客户性质：</td><td><select id="client_property" runat="server"></select></td>
        <td>业务员：</td><td><input type="text" id="cUser" runat="server" /><input type="hidden" id="cUsername" runat="server" /></td>
        <td>客户来源：</td><td><select id="client_source" runat="server"></select></td>
    </tr>
    <tr>
        <td>客户地址：</td><td><input type="text" name="cAddress" id="cAddress" /></td>
        <td>更新时间：</td><td colspan="3"><input type="text" id="history_time_start" runat="server" />—<input type="text" id="history_time_end" runat="server" /></td>
        <td>未跟进天数：</td><td><select id="follow_up_time_type" runat="server">
            <option value="">请选择</option>
            <option value="7">7天以上</option>
            <option value="15">15天以上</option>
            <option value="30">30天以上</option>
            <option value="90">90天以上</option>
        </select></td>
    </tr>
    <tr>
        <td>每页行数：</td><td><input type="text" id="show_row" value="30" runat="server" /></td>
        <td colspan="6"><input type="submit" value="查询" /></td>
    </tr>
</table>
<%= search_term_down_content %>
<%= search_result_up_content %>
<table width="<%= GetTableWidth() %>">
    <tr>
        <td>选择</td><td>客户编码</td><td>客户名称</td><td>客户状态</td><td>客户性质</td><td>客户等级</td><td>业务员</td><td>电话</td><td>地址</td><td>最近跟进</td><td>最近跟进人</td><td>最近跟进时间</td><td>下次跟进时间</td><td>更新时间</td>
    </tr>
<asp:Repeater ID="Repeater1" runat="server">
    <ItemTemplate>
    <tr>
        <td style="<%# border_CSS(0,1,0,1) %>"><input type="checkbox" name="check_client_id" value="<%# Eval("cid") %>" /></td>
        <td style="<%# table_show_no_style("c_flow_id", "''", "100px", "left") %>"><%# Eval("c_flow_id") %></td>
        <td><%# Eval("cCompany") %></td>
        <td><%# Getclient_status(Eval("client_status").ToString()) %></td>
        <td><%# Getclient_property(Eval("client_property").ToString()) %></td>
        <td><%# Eval("cType") %></td>
        <td><%# Eval("cUser") %></td>
        <td><%# Eval("cTel") %></td>
        <td><%# Eval("cAddress") %></td>
        <td><%# get_html(Eval("client_last_follow_up_record").ToString()) %></td>
        <td><%# Eval("client_last_follow_up_user_name") %></td>
        <td><%# GetDateFormatDay(Eval("client_last_follow_up_time").ToString()) %></td>
        <td><%# GetDateFormatDay(Eval("client_next_follow_up_time").ToString()) %></td>
        <td><%# GetDateFormatDay(Eval("history_time").ToString()) %></td>
    </tr>
    </ItemTemplate>
</asp:Repeater>
</table>
<webdiyer:AspNetPager ID="AspNetPager1" runat="server" OnPageChanged="AspNetPager1_PageChanged"></webdiyer:AspNetPager>
<%= search_result_down_content %>
<script type="text/javascript">
//新增拜访计划：勾选的客户 cid 以逗号连接，打开批量添加计划页
function add_order() {
    var check_client_id = "";
    var boxes = document.getElementsByName("check_client_id");
    for (var i = 0; i < boxes.length; i++) {
        if (boxes[i].checked) { check_client_id += boxes[i].value + ","; }
    }
    if (check_client_id == "") { alert("请先勾选客户！"); return; }
    window.open("client_trace_plan_add_info.aspx?check_client_id=" + check_client_id, "", "toolbar=no,scrollbars=yes,resizable=1,menubar=no,width=900,height=600");
}
</script>
</form>
</body>
</html>
