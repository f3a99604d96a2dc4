<%@ Page Language="C#" AutoEventWireup="true" Inherits="MIS_crm_client_contact_management" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<html>
<head>
    <title>维护客户联系人信息</title>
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
        <td>联系人：</td><td><input type="text" id="contact_name" runat="server" /></td>
        <td>手机：</td><td><input type="text" id="contact_mobile" runat="server" /></td>
        <td>办公电话：</td><td><input type="text" id="contact_tel" runat="server" /></td>
        <td>Email：</td><td><input type="text" id="contact_email" runat="server" /></td>
    </tr>
    <tr>
        <td>QQ：</td><td><input type="text" id="contact_qq" runat="server" /></td>
        <td>是否吸烟：</td><td><select id="contact_like_smoking" runat="server"></select></td>
        <td>是否饮酒：</td><td><select id="contact_like_drinking" runat="server"></select></td>
        <td>是否饮茶：</td><td><select id="contact_like_tea" runat="server"></select></td>
    </tr>
    <tr>
        <td>是否有驾照：</td><td><select id="contact_drive_license" runat="server"></select></td>
        <td>是否有车：</td><td><select id="contact_car" runat="server"></select></td>
        <td>性别：</td><td><select id="contact_sex" runat="server"></select></td>
        <td>当前状态：</td><td><select id="contact_status" runat="server"></select></td>
    </tr>
    <tr>
        <td>更新时间：</td><td colspan="3"><input type="text" id="history_time_start" runat="server" />—<input type="text" id="history_time_end" runat="server" /></td>
        <td>每页行数：</td><td><input type="text" id="show_row" value="30" runat="server" /></td>
        <td colspan="2"><input type="submit" value="查询" /></td>
    </tr>
</table>
<%= search_term_down_content %>
<%= search_result_up_content %>
<table width="<%= GetTableWidth() %>">
    <tr>
        <td>选择</td><td>客户编码</td><td>客户名称</td><td>联系人</td><td>尊称</td><td>部门</td><td>岗位</td><td>办公电话</td><td>手机</td><td>Email</td><td>QQ</td><td>吸烟</td><td>饮酒</td><td>饮茶</td><td>状态</td><td>客户状态</td><td>客户性质</td><td>业务员</td><td>更新时间</td>
    </tr>
<asp:Repeater ID="Repeater1" runat="server">
    <ItemTemplate>
    <tr>
        <td><input type="radio" name="check_contact_id" value="<%# Eval("id") %>" client_code="<%# Eval("belong_client_flow_id") %>" /></td>
        <td style="<%# border_CSS(0,1,0,1) %>"><%# Eval("belong_client_flow_id") %></td>
        <td><%# Eval("cCompany") %></td>
        <td><a href="client_contact_view.aspx?contact_id=<%# Eval("id") %>"><%# Eval("contact_name") %></a></td>
        <td><%# Eval("contact_nick_name") %></td>
        <td><%# Eval("contact_dept") %></td>
        <td><%# Eval("contact_position") %></td>
        <td><%# Eval("contact_tel") %></td>
        <td><%# Eval("contact_mobile") %></td>
        <td><%# Eval("contact_email") %></td>
        <td><%# Eval("contact_qq") %></td>
        <td><%# Get_smoking(Eval("contact_like_smoking").ToString()) %></td>
        <td><%# Get_drinking(Eval("contact_like_drinking").ToString()) %></td>
        <td><%# Get_tea(Eval("contact_like_tea").ToString()) %></td>
        <td><%# Getcontact_status(Eval("contact_status").ToString()) %></td>
        <td><%# Getclient_status(Eval("client_status").ToString()) %></td>
        <td><%# Getclient_property(Eval("client_property").ToString()) %></td>
        <td><%# Eval("cUser") %></td>
        <td><%# GetDateFormatDay(Eval("history_time").ToString()) %></td>
    </tr>
    </ItemTemplate>
</asp:Repeater>
</table>
<webdiyer:AspNetPager ID="AspNetPager1" runat="server" OnPageChanged="AspNetPager1_PageChanged"></webdiyer:AspNetPager>
<%= search_result_down_content %>
<script type="text/javascript">
//工具栏：读取所选行的单选框（联系人 id，client_code 为所属客户编码）
function choose_contact() {
    var r = document.getElementsByName("check_contact_id");
    for (var i = 0; i < r.length; i++) { if (r[i].checked) { return r[i]; } }
    alert("请先选择联系人！");
    return null;
}
//新增：在所选行的客户下添加联系人
function add_order() {
    var r = choose_contact();
    if (r != null) { window.open("client_info_add_contact.aspx?client_code=" + encodeURIComponent(r.getAttribute("client_code")), "", "toolbar=no,scrollbars=yes,resizable=1,menubar=no,width=900,height=600"); }
}
function edit_order() {
    var r = choose_contact();
    if (r != null) { window.open("client_contact_edit.aspx?contact_id=" + r.value, "", "toolbar=no,scrollbars=yes,resizable=1,menubar=no,width=900,height=600"); }
}
function view_order() {
    var r = choose_contact();
    if (r != null) { window.open("client_contact_view.aspx?contact_id=" + r.value, "", "toolbar=no,scrollbars=yes,resizable=1,menubar=no,width=900,height=600"); }
}
</script>
</form>
</body>
</html>
