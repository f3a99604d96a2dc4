<%@ Page Language="C#" AutoEventWireup="true" Inherits="MIS_crm_client_trace_log_add" ValidateRequest="false" %>
<!DOCTYPE html>
<html>
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <title>添加拜访记录</title>
    <script type="text/javascript">
        //勾选拜访目的：显示该目的的成效及结果，并写入 checked_rtype_list
        function check_rtype() {
            var list = [];
            var count = parseInt(document.getElementById('rtype_count').value, 10) || 0;
            for (var k = 1; k <= count; k++) {
                var box = document.getElementById('check_rtype_' + k);
                document.getElementById('div_rtype_' + k).style.display = box.checked ? 'block' : 'none';
                if (box.checked) list.push(box.value);
            }
            document.getElementById('checked_rtype_list').value = list.join(',');
        }
        //勾选拜访对象：写入 contact_flow_id_list / contact_name_list
        function change_follow_up_contact_list_f() {
            var codes = [], names = [];
            var count = parseInt(document.getElementById('contact_count').value, 10) || 0;
            for (var k = 1; k <= count; k++) {
                if (document.getElementById('f_contact_' + k).checked) {
                    codes.push(document.getElementById('f_contact_code_' + k).value);
                    names.push(document.getElementById('f_contact_name_' + k).value);
                }
            }
            document.getElementById('contact_flow_id_list').value = codes.join(',');
            document.getElementById('contact_name_list').value = names.join(',');
        }
    </script>
</head>
<body>
    <form id="form1" runat="server">
    <%=index_top_content %>
    <%=search_result_up_content %>
    <input type="hidden" id="submit_str" name="submit_str" value="" />
    <input type="hidden" id="cId" runat="server" />
    客户编号 <input type="text" id="client_flow_id" runat="server" readonly="readonly" />
    客户名称 <input type="text" id="client_name" runat="server" readonly="readonly" />
    <br />拜访对象 <%=client_contact_list %>
    <input type="hidden" id="contact_flow_id_list" runat="server" />
    <input type="hidden" id="contact_name_list" runat="server" />
    <input type="hidden" id="contact_count" runat="server" />
    <input type="hidden" id="contact_code" runat="server" />
    <br />拜访时间 <input type="text" id="follow_up_time" runat="server" />
    拜访方式 <select id="rKind" runat="server"></select>
    拜访人 <input type="text" id="rUser" runat="server" readonly="readonly" />
    <input type="hidden" id="rUsername" runat="server" />
    <br />拜访目的 <%=rType_list %>
    <input type="hidden" id="checked_rtype_list" runat="server" />
    <input type="hidden" id="rtype_count" runat="server" />
    <%=div_follow_up %>
    <asp:Label ID="rContent" runat="server"></asp:Label>
    <input type="hidden" id="rContent_old" runat="server" />
    <input type="button" id="add_button" runat="server" value="保存" onclick="document.getElementById('submit_str').value='add';document.forms[0].submit();" />
    <%=search_result_down_content %>
    </form>
</body>
</html>
