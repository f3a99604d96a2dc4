<%@ Page Language="C#" AutoEventWireup="true" Inherits="MIS_crm_client_share_management" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<html>
<head>
    <title>共享客户</title>
</head>
<body>
    <form id="form1" runat="server">
    <%= index_top_content %>
    <%= search_term_up_content %>
    <table>
        <tr>
            <td>客户编码：</td><td><input type="text" id="c_flow_id" runat="server" /></td>
            <td>客户名称：</td><td><input type="text" id="cCompany" runat="server" /></td>
            <td>所属行业：</td><td><select id="cTrade" runat="server"></select></td>
            <td>客户状态：</td>
            <td>
                <select id="client_status" runat="server">
                    <option value="">请选择</option>
                    <option value="1">跟进中：暂不明了</option>
                    <option value="2">跟进中：有意向</option>
                    <option value="3">合作中客户</option>
                    <option value="6">曾合作客户</option>
                    <option value="4">无意向：未用竞品</option>
                    <option value="5">无意向：已用竞品</option>
                    <option value="0">作废</option>
                </select>
            </td>
        </tr>
        <tr>
            <td>客户等级：</td><td><select id="cType" runat="server"></select></td>
            <td>客户性质：</td><td><select id="client_property" runat="server"></select></td>
            <td>业务员：</td><td><input type="text" id="cUser" runat="server" /><input type="hidden" id="cUsername" runat="server" /></td>
            <td>客户来源：</td><td><select id="client_source" runat="server"></select></td>
        </tr>
        <tr>
            <td>客户区域：</td><td><input type="hidden" id="area_innerid" runat="server" /><input type="hidden" id="area_all_code" runat="server" /><input type="text" id="area_all_name" runat="server" /><input type="text" id="city_all_name" runat="server" /></td>
            <td>客户地址：</td><td><input type="text" id="cAddress" runat="server" /></td>
        </tr>
        <tr>
            <td>最近操作时间：</td><td colspan="3"><input type="text" id="history_time_start" runat="server" />至<input type="text" id="history_time_end" runat="server" /></td>
            <td>每页显示记录数：</td><td colspan="3"><input type="text" id="show_row" runat="server" value="30" /></td>
        </tr>
    </table>
    <input type="submit" value="查询" />
    <%= search_term_down_content %>
    <%= search_result_up_content %>
    <asp:Repeater ID="Repeater1" runat="server">
        <HeaderTemplate>
            <table>
                <tr><th></th><th>客户编码</th><th>自定义编码</th><th>客户名称</th><th>客户状态</th><th>业务员</th><th>授权查看人员</th><th>授权查看岗位</th><th>授权编辑人员</th><th>授权编辑岗位</th></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><input type="checkbox" name="check_sub" value="<%# Eval("cid") %>" /></td>
                    <td><%# Eval("c_flow_id") %></td>
                    <td><%# Eval("c_own_id") %></td>
                    <td><%# Eval("cCompany") %></td>
                    <td><%# Getclient_status(Eval("client_status").ToString()) %></td>
                    <td><%# Eval("cUser") %></td>
                    <td><%# Eval("check_name") %></td>
                    <td><%# Eval("check_position_name") %></td>
                    <td><%# Eval("edit_name") %></td>
                    <td><%# Eval("edit_position_name") %></td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <webdiyer:AspNetPager ID="AspNetPager1" runat="server" OnPageChanged="AspNetPager1_PageChanged"></webdiyer:AspNetPager>
    <%= search_result_down_content %>
    <script type="text/javascript">
    //共享设置：打开勾选客户（一个）的共享设置页
    function edit_order() {
        var client_id = "", n = 0;
        var boxes = document.getElementsByName("check_sub");
        for (var i = 0; i < boxes.length; i++) {
            if (boxes[i].checked) { client_id = boxes[i].value; n++; }
        }
        if (n != 1) { alert("请勾选一个客户！"); return; }
        window.open("client_share_save.aspx?client_id=" + client_id, "", "toolbar=no,scrollbars=yes,resizable=1,menubar=no,width=900,height=600");
    }
    </script>
    </form>
</body>
</html>
