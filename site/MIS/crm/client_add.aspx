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
<iframe id="iframe_content" name="iframe_content" width="100%" height="600" frameborder="0"></iframe>
<%=search_result_down_content%>
<script type="text/javascript">
//选项卡：第 n 个高亮，其页面载入下方框架
function changebgcolor(n, name, url) {
    var td_num = parseInt(document.getElementById("td_num").value, 10);
    for (var i = 1; i <= td_num; i++) {
        document.getElementById("td_" + i).style.backgroundColor = (i == n) ? "#C0D9E6" : "";
    }
    //本页以 ?client_id=&client_code= 打开时（编辑客户），原样传给选项卡页
    var query = location.search == "" ? "" : location.search.substring(1);
    document.getElementById("iframe_content").src = url + (url.indexOf("?") > -1 ? "&" : "?") + query;
}
</script>
</form>
</body>
</html>
