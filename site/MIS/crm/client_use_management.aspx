<%@ Page Language="C#" AutoEventWireup="true" Inherits="MIS_crm_client_use_management" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>
<html>
<head>
    <title>客户领用</title>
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
            <td>上一负责人：</td><td><input type="text" id="last_use_name" runat="server" /><input type="hidden" id="last_use_username" runat="server" /></td>
            <td>领用状态：</td><td><select id="cUser_state" runat="server"></select></td>
        </tr>
        <tr>
            <td>客户区域：</td><td><input type="hidden" id="area_innerid" runat="server" /><input type="hidden" id="area_all_code" runat="server" /><input type="text" id="area_all_name" runat="server" /><input type="text" id="city_all_name" runat="server" /></td>
            <td>客户地址：</td><td><input type="text" id="cAddress" runat="server" /></td>
            <td>领用人：</td><td><input type="text" id="cUser" runat="server" /><input type="hidden" id="cUsername" runat="server" /></td>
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
                <tr><th></th><th>客户编码</th><th>自定义编码</th><th>客户名称</th><th>客户状态</th><th>领用状态</th><th>领用人</th><th>最近领用</th><th>最近领用时间</th><th>最近放弃</th><th>最近放弃时间</th><th>放弃备注</th><th>最近操作时间</th></tr>
        </HeaderTemplate>
        <ItemTemplate>
                <tr>
                    <td><input type="checkbox" name="check_sub" value="<%# Eval("c_flow_id") %>" /></td>
                    <td><%# Eval("c_flow_id") %></td>
                    <td><%# Eval("c_own_id") %></td>
                    <td><%# Eval("cCompany") %></td>
                    <td><%# Getclient_status(Eval("client_status").ToString()) %></td>
                    <td><%# Getuse_state(Eval("cUser_state").ToString()) %></td>
                    <td><%# Eval("cUser") %></td>
                    <td><%# Eval("last_use_name") %></td>
                    <td><%# GetDateFormatDay(Eval("last_use_time").ToString()) %></td>
                    <td><%# Eval("last_give_up_name") %></td>
                    <td><%# GetDateFormatDay(Eval("last_give_up_time").ToString()) %></td>
                    <td><%# Eval("last_give_up_remark") %></td>
                    <td><%# GetDateFormatDay(Eval("history_time").ToString()) %></td>
                </tr>
        </ItemTemplate>
        <FooterTemplate>
            </table>
        </FooterTemplate>
    </asp:Repeater>
    <webdiyer:AspNetPager ID="AspNetPager1" runat="server" OnPageChanged="AspNetPager1_PageChanged"></webdiyer:AspNetPager>
    <%= search_result_down_content %>
    <iframe id="hidden_iframe" name="hidden_iframe" style="display:none;"></iframe>
    <script type="text/javascript">
    //领用/放弃：勾选的客户编码交给 client_use_give_up.aspx，该页只在回发时处理，故在隐藏框架中打开后提交它的表单
    function client_use_give_up(action) {
        var client_all_code = "";
        var boxes = document.getElementsByName("check_sub");
        for (var i = 0; i < boxes.length; i++) {
            if (boxes[i].checked) { client_all_code += boxes[i].value + ","; }
        }
        if (client_all_code == "") { alert("请先勾选客户！"); return; }
        var f = document.getElementById("hidden_iframe");
        f.onload = function () { f.onload = null; f.contentWindow.document.getElementById("form1").submit(); };
        f.src = "client_use_give_up.aspx?client_all_code=" + encodeURIComponent(client_all_code) + "&action=" + action;
    }
    function give_up_order() { client_use_give_up("give_up"); }
    function use_order() { client_use_give_up("use"); }
    </script>
    </form>
</body>
</html>
