<%@ Page Language="C#" AutoEventWireup="true" Inherits="MIS_crm_client_view" %>

<html>
<head>
<title>查看客户信息</title>
</head>
<body>
<form id="form1" runat="server">
<%=index_top_content%>
<%=search_result_up_content%>
<table cellpadding="0" cellspacing="0">
<tr><%=td_inf%></tr>
</table>
<input type="hidden" id="td_num" runat="server" />
<input type="hidden" id="client_id" runat="server" />
<input type="hidden" id="client_code" runat="server" />
<iframe id="iframe_content" name="iframe_content" width="100%" height="600" frameborder="0"></iframe>
<%=search_result_down_content%>
<script type="text/javascript">
//选项卡：第 n 个高亮，其页面载入下方框架
function changebgcolor(n, name, url) {
    var td_num = parseInt(document.getElementById("td_num").value, 10);
    for (var i = 1; i <= td_num; i++) {
        document.getElementById("td_" + i).style.backgroundColor = (i == n) ? "#C0D9E6" : "";
    }
    var query = "client_id=" + encodeURIComponent(document.getElementById("client_id").value) + "&client_code=" + encodeURIComponent(document.getElementById("client_code").value);
    document.getElementById("iframe_content").src = url + (url.indexOf("?") > -1 ? "&" : "?") + query;
}
</script>
</form>
</body>
</html>
