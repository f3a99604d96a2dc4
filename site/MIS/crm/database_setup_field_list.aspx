<%@ Page Language="C#" AutoEventWireup="true" Inherits="MIS_crm_database_setup_field_list" %>

<html>
<head id="Head1" runat="server">
<title></title>
</head>
<body>
<form id="form1" runat="server">
<input type="hidden" id="table_code" runat="server" />
<table>
<tr><td>序号</td><td>字段代码</td><td>字段名称</td><td>类型</td><td>长度</td><td>默认值</td><td>必填</td><td>显示类型</td><td>显示</td><td>加粗</td><td>合并列</td><td>合并行</td><td>排序</td></tr>
<%=tr_list%>
<asp:Repeater ID="Repeater1" runat="server">
<ItemTemplate><tr><td><%# Container.DataItem %></td></tr></ItemTemplate>
</asp:Repeater>
</table>
</form>
</body>
</html>
