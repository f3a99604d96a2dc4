<%@ Page Language="C#" AutoEventWireup="true" Inherits="MIS_crm_database_setup" %>

<html>
<head id="Head1" runat="server">
<meta http-equiv="Content-Type" content="text/html; charset=gb2312" />
<meta http-equiv="expires" content="no-cache" />
<link rel="stylesheet" type="text/css" href="../css/style.css" />
<title>示例MIS系统</title>
</head>
<script type="text/javascript" src="../js/common.js"></script>
<body onkeydown="javascript:if(event.keyCode == 8){press_backspace();}" style="background: #ffffff; margin:0px; overflow-y:auto; overflow-x:auto;">
<form id="form1" runat="server">
<%=index_top_content%>
<%=search_term_up_content%>
<table width="100%">
<tr>
<td valign="top" width="200">
<%=database_table_list%>
</td>
<td valign="top"><iframe id="field_info" name="field_info" width="100%" height="500" frameborder="0"></iframe></td>
</tr>
</table>
<%=search_term_down_content%>
</form>
</body>
</html>
