<%@ Page Language="C#" AutoEventWireup="true" Inherits="MIS_crm_client_trace_follow_up" %>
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
    客户编码 <input type="text" id="c_flow_id" runat="server" />
    客户名称 <input type="text" id="cCompany" runat="server" />
    拜访对象 <input type="text" id="contact_name_list" runat="server" />
    拜访人 <input type="text" id="cUse" runat="server" readonly="readonly" onclick="javascript:window.open('../function/add_user.asp?object_name=cUse&object_username=cUsername');" />
    <input type="hidden" id="cUsername" runat="server" />
    拜访方式 <select id="rKind" runat="server"></select>
    拜访目的 <select id="rType" runat="server"></select>
    拜访成效 <select id="rResult" runat="server"></select>
    跟进状态 <select id="record_status" runat="server">
        <option value="">请选择</option>
        <option value="99">未结案</option>
        <option value="0">未跟进</option>
        <option value="2">跟进中</option>
        <option value="1">已结案</option>
    </select>
    拜访时间 <input type="text" id="rDate_start" runat="server" /> - <input type="text" id="rDate_end" runat="server" />
    每页 <input type="text" id="show_row" runat="server" value="30" />
    <input type="submit" value="查询" />
    <%=search_term_down_content %>
    <%=search_result_up_content %>
    <table width="<%=GetTableWidth() %>">
        <asp:Repeater ID="Repeater1" runat="server">
            <HeaderTemplate>
                <tr><th>序号</th><th>客户编码</th><th>客户名称</th><th>拜访时间</th><th>拜访人</th><th>拜访对象</th><th>拜访方式</th><th>拜访目的</th><th>拜访成效</th><th>拜访记录</th><th>跟进状态</th><th>最后回复内容</th></tr>
            </HeaderTemplate>
            <ItemTemplate>
                <tr id="tr_<%# Container.ItemIndex + 1 %>" onclick="selectRow('tr_<%# Container.ItemIndex + 1 %>','<%# HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(Convert.ToString(Eval("rId")))) %>','<%# HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(Convert.ToString(Eval("record_innerid")))) %>');this.style.backgroundColor = '#C0D9E6'">
                    <td><%# Container.ItemIndex + 1 %></td>
                    <td><%# Eval("client_flow_id") %></td>
                    <td><a href="client_view.aspx?client_id=<%# Eval("cid") %>&client_code=<%# Eval("client_flow_id") %>"><%# Eval("client_name") %></a></td>
                    <td><%# GetDateFormatDay(Eval("rDate").ToString()) %></td>
                    <td><%# Eval("ruser") %></td>
                    <td><%# Eval("contact_name_list") %></td>
                    <td><%# Eval("rKind") %></td>
                    <td><%# Eval("rType") %></td>
                    <td><%# Eval("rResult") %></td>
                    <td><a href="client_trace_follow_up_feedback.aspx?record_innerid=<%# Eval("record_innerid") %>"><%# clear_html(htmltonext(Eval("rContent").ToString())) %></a></td>
                    <td><%# Getrecord_status(Eval("record_status").ToString()) %></td>
                    <td><%# Eval("last_feedback_user") %> <%# clear_html(htmltonext(Eval("last_feedback_content").ToString())) %></td>
                </tr>
            </ItemTemplate>
        </asp:Repeater>
    </table>
    <webdiyer:AspNetPager ID="AspNetPager1" runat="server" OnPageChanged="AspNetPager1_PageChanged"></webdiyer:AspNetPager>
    <%=search_result_down_content %>
    <input type="hidden" id="choose_record_innerid" value="" />
    </form>
    <iframe id="hidden_iframe1" name="hidden_iframe1" style="display:none;"></iframe>
    <script type="text/javascript">
    //点选行：取消上一行的底色，记下所选拜访记录；隐藏框架载入 038，按记录状态显示编辑按钮
    var choose_tr = "";
    function selectRow(tr_id, rId, record_innerid) {
        if (choose_tr != "" && document.getElementById(choose_tr) != null) { document.getElementById(choose_tr).style.backgroundColor = ""; }
        choose_tr = tr_id;
        document.getElementById("choose_record_innerid").value = record_innerid;
        document.getElementById("hidden_iframe1").src = "check_client_trace_follow_up_button.aspx?record_innerid=" + encodeURIComponent(record_innerid);
    }
    function open_record(page) {
        var record_innerid = document.getElementById("choose_record_innerid").value;
        if (record_innerid == "") { alert("请先选择拜访记录！"); return; }
        window.open(page + "?record_innerid=" + encodeURIComponent(record_innerid), "", "toolbar=no,scrollbars=yes,resizable=1,menubar=no,width=900,height=600");
    }
    //回复跟进 / 编辑拜访记录
    function feedback_order() { open_record("client_trace_follow_up_feedback.aspx"); }
    function edit_order() { open_record("client_trace_log_edit.aspx"); }
    </script>
</body>
</html>
