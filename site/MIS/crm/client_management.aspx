<%@ Page Language="C#" AutoEventWireup="true" Inherits="MIS_crm_client_management" %>
<%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %>

<html>
<head>
<title>维护客户信息</title>
</head>
<body>
<form id="form1" runat="server">
<%=index_top_content%>
<%=search_term_up_content%>
<div id="page_content_div"><%=page_content%></div>
<table border="1" width="100%" cellspacing="0" cellpadding="0" bordercolorlight="#AAAAAA" bordercolordark="#AAAAAA" style="border-collapse: collapse;<%=main_table_display%>" align="center" bgcolor="#FFFFFF">
    <tr>
        <td height="24px" class="category" width="9%" nowrap="nowrap">客户编号：</td>
        <td height="24px" class="tdtext" width="16%" id="c_flow_id_td">
            <input type="text" id="c_flow_id" runat="server" />
        </td>
        <td height="24px" class="category" width="9%" nowrap="nowrap">客户名称：</td>
        <td height="24px" class="tdtext" width="16%" id="cCompany_td">
            <input type="text" id="cCompany" runat="server" />
        </td>
        <td height="24px" class="category" width="9%" nowrap="nowrap">所属行业：</td>
        <td height="24px" class="tdtext" width="16%" id="cTrade_td">
            <select id="cTrade" runat="server"></select>
        </td>
        <td height="24px" class="category" width="9%" nowrap="nowrap">客户状态：</td>
        <td height="24px" class="tdtext" width="16%" id="client_status_td">
            <select id="client_status" runat="server"><option value="">请选择</option><option value="1">跟进中:暂不明了</option><option value="2">跟进中:有意向</option><option value="3">合作中客户</option><option value="4">无意向:未用竞品</option><option value="5">无意向:已用竞品</option><option value="6">曾合作客户</option><option value="0">作废</option></select>
        </td>
    </tr>
    <tr>
        <td height="24px" class="category" nowrap="nowrap">客户等级：</td>
        <td height="24px" class="tdtext" id="cType_td">
            <select id="cType" runat="server"></select>
        </td>
        <td height="24px" class="category" nowrap="nowrap">客户性质：</td>
        <td height="24px" class="tdtext" id="client_property_td">
            <select id="client_property" runat="server"></select>
        </td>
        <td height="24px" class="category" width="9%" nowrap="nowrap">主业务员：</td>
        <td height="24px" class="tdtext" width="16%" id="cUser_td">
            <input type="text" id="cUser" runat="server" />
            <input type="hidden" id="cUsername" runat="server" />
        </td>
        <td height="24px" class="category" nowrap="nowrap">客户来源：</td>
        <td height="24px" class="tdtext" id="client_source_td">
            <select id="client_source" runat="server"></select>
        </td>
    </tr>
    <tr>
        <td height="24px" class="category" nowrap="nowrap">客户区域：</td>
        <td height="24px" class="tdtext" id="area_innerid_td">
            <input type="hidden" id="area_innerid" runat="server" />
            <input type="hidden" id="area_all_code" runat="server" />
            <input type="text" id="area_all_name" runat="server" />
        </td>
        <td height="24px" class="category" nowrap="nowrap">所属省市：</td>
        <td height="24px" class="tdtext" id="city_all_name_td">
            <input type="text" id="city_all_name" runat="server" />
        </td>
        <td height="24px" class="category" nowrap="nowrap">所需产品：</td>
        <td height="24px" class="tdtext" id="product_info_td">
            <input type="text" id="product_info" runat="server" />
        </td>
        <td height="24px" class="category" nowrap="nowrap">客户网站：</td>
        <td height="24px" class="tdtext" id="cHomepage_td">
            <input type="text" id="cHomepage" runat="server" />
        </td>
    </tr>
    <tr>
        <td height="24px" class="category" nowrap="nowrap">客户地址：</td>
        <td height="24px" class="tdtext" colspan="3" id="cAddress_td">
            <input type="text" id="cAddress" runat="server" />
        </td>
        <td height="24px" class="category" nowrap="nowrap">最近操作时间：</td>
        <td height="24px" class="tdtext" colspan="3" id="history_time_td">
            <input type="text" id="history_time_start" runat="server" />至<input type="text" id="history_time_end" runat="server" />
        </td>
    </tr>
    <tr>
        <td colspan="4">
            <input type="checkbox" id="show_product_info" runat="server" value="1" />按产品查询
        </td>
        <td colspan="4" nowrap="nowrap" align="right" style="padding-right:10px;">
            显示<input type="text" id="show_row" runat="server" value="30" />条
            <input type="submit" value="查询" />
            <%=button_client_management_weixin_group%>
            <%=button_batch_change_cUsername%>
            <input type="hidden" id="client_id" name="client_id" value="" />
            <input type="hidden" id="client_code" name="client_code" value="" />
            <input type="hidden" id="word" runat="server" />
        </td>
    </tr>
</table>
<%=search_term_down_content%>
<%=search_result_up_content%>
<asp:Repeater ID="Repeater1" runat="server">
<HeaderTemplate>
<table width="100%" cellspacing="0" cellpadding="0">
    <tr><td style="<%# table_show_no_style("序号", "''", "", "center") %>">序号</td><td style="<%# table_show_no_style("客户编码", "''", "", "center") %>">客户编码</td><td style="<%# table_show_no_style("自定义编码", "none", "", "center") %>">自定义编码</td><td style="<%# table_show_no_style("客户名称", "''", "", "center") %>">客户名称</td><td style="<%# table_show_no_style("客户地址", "none", "", "center") %>">客户地址</td><td style="<%# table_show_no_style("微信群组", "none", "", "center") %>">微信群组</td><td style="<%# table_show_no_style("联系人", "none", "", "center") %>">联系人</td><td style="<%# table_show_no_style("客户状态", "''", "", "center") %>">客户状态</td><td style="<%# table_show_no_style("企业规模", "none", "", "center") %>">企业规模</td><td style="<%# table_show_no_style("经营状况", "none", "", "center") %>">经营状况</td><td style="<%# table_show_no_style("财务状况", "none", "", "center") %>">财务状况</td><td style="<%# table_show_no_style("所在行业", "''", "", "center") %>">所在行业</td><td style="<%# table_show_no_style("所在区域", "none", "", "center") %>">所在区域</td><td style="<%# table_show_no_style("所在省市", "none", "", "center") %>">所在省市</td><td style="<%# table_show_no_style("企业性质", "none", "", "center") %>">企业性质</td><td style="<%# table_show_no_style("客户等级", "none", "", "center") %>">客户等级</td><td style="<%# table_show_no_style("客户群组", "none", "", "center") %>">客户群组</td><td style="<%# table_show_no_style("主业务员", "''", "", "center") %>">主业务员</td><td style="<%# table_show_no_style("首次接触日期", "none", "", "center") %>">首次接触日期</td><td style="<%# table_show_no_style("单位电话", "none", "", "center") %>">单位电话</td><td style="<%# table_show_no_style("单位传真", "none", "", "center") %>">单位传真</td><td style="<%# table_show_no_style("单位网址", "none", "", "center") %>">单位网址</td><td style="<%# table_show_no_style("单位Email", "none", "", "center") %>">单位Email</td><td style="<%# table_show_no_style("最近操作时间", "''", "", "center") %>">最近操作时间</td><td style="<%# table_show_no_style("注册时间", "none", "", "center") %>">注册时间</td><td style="<%# table_show_no_style("审核时间", "none", "", "center") %>">审核时间</td><td style="<%# table_show_no_style("录入时间", "none", "", "center") %>">录入时间</td><td style="<%# table_show_no_style("产品编码", "none", "", "center") %>">产品编码</td><td style="<%# table_show_no_style("产品名称", "none", "", "center") %>">产品名称</td><td style="<%# table_show_no_style("需求量", "none", "", "center") %>">需求量</td></tr>
</HeaderTemplate>
<ItemTemplate>
    <tr id="tr_<%# Container.ItemIndex + 1 %>" onclick="selectRow('tr_<%# Container.ItemIndex + 1 %>','<%# HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(Convert.ToString(Eval("cid")))) %>','<%# HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(Convert.ToString(Eval("c_flow_id")))) %>');this.style.backgroundColor = '#C0D9E6'"><td style="<%# table_show_no_style("序号", "''", "", "center") %>"><%# Container.ItemIndex + 1 %></td><td style="<%# table_show_no_style("客户编码", "''", "", "center") %>"><%# Eval("c_flow_id") %></td><td style="<%# table_show_no_style("自定义编码", "none", "", "center") %>"><%# Eval("c_own_id") %></td><td style="<%# table_show_no_style("客户名称", "''", "", "center") %>"><a href="client_view.aspx?client_id=<%# Eval("cid") %>&client_code=<%# Eval("c_flow_id") %>"><%# Eval("cCompany") %></a></td><td style="<%# table_show_no_style("客户地址", "none", "", "center") %>"><%# Eval("cAddress") %></td><td style="<%# table_show_no_style("微信群组", "none", "", "center") %>"><%# Eval("weixin_group") %></td><td style="<%# table_show_no_style("联系人", "none", "", "center") %>"><%# Eval("cLinkman") %></td><td style="<%# table_show_no_style("客户状态", "''", "", "center") %>"><%# Getclient_status(Eval("client_status").ToString()) %></td><td style="<%# table_show_no_style("企业规模", "none", "", "center") %>"><%# Eval("client_size") %></td><td style="<%# table_show_no_style("经营状况", "none", "", "center") %>"><%# Eval("client_operation") %></td><td style="<%# table_show_no_style("财务状况", "none", "", "center") %>"><%# Eval("client_finances") %></td><td style="<%# table_show_no_style("所在行业", "''", "", "center") %>"><%# Eval("industry") %></td><td style="<%# table_show_no_style("所在区域", "none", "", "center") %>"><%# Eval("cArea") %></td><td style="<%# table_show_no_style("所在省市", "none", "", "center") %>"><%# Eval("city_all_name") %></td><td style="<%# table_show_no_style("企业性质", "none", "", "center") %>"><%# Getclient_property(Eval("client_property").ToString()) %></td><td style="<%# table_show_no_style("客户等级", "none", "", "center") %>"><%# Eval("cType") %></td><td style="<%# table_show_no_style("客户群组", "none", "", "center") %>"><%# Eval("client_group") %></td><td style="<%# table_show_no_style("主业务员", "''", "", "center") %>"><%# Eval("cUser") %></td><td style="<%# table_show_no_style("首次接触日期", "none", "", "center") %>"><%# Eval("first_contact_time") %></td><td style="<%# table_show_no_style("单位电话", "none", "", "center") %>"><%# Eval("cTel") %></td><td style="<%# table_show_no_style("单位传真", "none", "", "center") %>"><%# Eval("cFax") %></td><td style="<%# table_show_no_style("单位网址", "none", "", "center") %>"><%# Eval("cHomepage") %></td><td style="<%# table_show_no_style("单位Email", "none", "", "center") %>"><%# Eval("cEmail") %></td><td style="<%# table_show_no_style("最近操作时间", "''", "", "center") %>"><%# Eval("history_time") %></td><td style="<%# table_show_no_style("注册时间", "none", "", "center") %>"><%# Eval("registration_time") %></td><td style="<%# table_show_no_style("审核时间", "none", "", "center") %>"></td><td style="<%# table_show_no_style("录入时间", "none", "", "center") %>"><%# Eval("input_time") %></td><td style="<%# table_show_no_style("产品编码", "none", "", "center") %>"><%# show_product_check == "1" ? Eval("product_code") : "" %></td><td style="<%# table_show_no_style("产品名称", "none", "", "center") %>"><%# show_product_check == "1" ? Eval("product_name") : "" %></td><td style="<%# table_show_no_style("需求量", "none", "", "center") %>"><%# show_product_check == "1" ? Eval("demanded_quantity") : "" %></td></tr>
</ItemTemplate>
<FooterTemplate>
    <tr id="Tr1" runat="server" bgcolor="#ffffff" visible="<%# Repeater1.Items.Count == 0 %>"><td align="center" colspan="20"><br/><asp:Label ID="lbmessage" runat="server" Text="未查到相关的数据！" ForeColor="Red" Font-Bold="true"></asp:Label></td></tr>
</table>
<input type="hidden" id="tr_num" name="tr_num" value="<%# Repeater1.Items.Count %>">
</FooterTemplate>
</asp:Repeater>
<table cellpadding="0" cellspacing="0" align="right" width="100%" class="border"> <tr> <td align="left"> <webdiyer:AspNetPager ID="AspNetPager1" runat="server" CssClass="paginator" CurrentPageButtonClass="cpb" AlwaysShow="true" FirstPageText="首页" LastPageText="尾页" NextPageText="下一页" PageSize="12" PrevPageText="上一页" ShowCustomInfoSection="Left" CustomInfoTextAlign="Left" Width="100%" SubmitButtonText="Go" SubmitButtonClass="submitBtn" ShowPageIndexBox="Always" ShowPageIndex="false" LayoutType="Div" LoadJs="jalnevik_funtion()" OnPageChanged="AspNetPager1_PageChanged"> </webdiyer:AspNetPager> </td> </tr> </table>
<%=search_result_down_content%>
</form>
<script type="text/javascript">
//点选行：取消上一行的底色，记下所选客户的 cid 和编码
var choose_tr = "";
function selectRow(tr_id, client_id, client_code) {
    if (choose_tr != "" && document.getElementById(choose_tr) != null) { document.getElementById(choose_tr).style.backgroundColor = ""; }
    choose_tr = tr_id;
    document.getElementById("client_id").value = client_id;
    document.getElementById("client_code").value = client_code;
}
//编辑（客户信息选项卡的外壳 client_add.aspx）/查看（client_view.aspx）所选客户
function open_client(page) {
    var client_id = document.getElementById("client_id").value;
    if (client_id == "") { alert("请先选择客户！"); return; }
    window.open(page + "?client_id=" + client_id + "&client_code=" + encodeURIComponent(document.getElementById("client_code").value), "", "toolbar=no,scrollbars=yes,resizable=1,menubar=no,width=1000,height=650");
}
function edit_order() { open_client("client_add.aspx"); }
function view_order() { open_client("client_view.aspx"); }
</script>
<script type="text/javascript" language="javascript">
<%=replace_default_control%>
<%=repeat_data_soruce_filed%>
<%=JS_load_custum_filed_value%>
try{<%=javascript_auto%>}catch(err){};
try{<%=javascript_text%>}catch(err){};
<%=JS_load_col_js_function%>
</script>
<span id="span_close_loading" runat="server"></span>
</body>
</html>
