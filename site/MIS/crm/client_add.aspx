<%@ Page Language="C#" AutoEventWireup="true" Inherits="MIS_crm_client_add" %>

<html>
<head>
<title>添加客户信息</title>
</head>
<body>
<form id="form1" runat="server">
<%=index_top_content%>
<%=search_result_up_content%>
<table cellpadding="0" cellspacing="0">
<tr><%=td_inf%></tr>
</table>
<input type="hidden" id="td_num" runat="server" />
<%=search_result_down_content%>
</form>
</body>
</html>
