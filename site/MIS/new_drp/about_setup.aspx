<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" CodeBehind="about_setup.aspx.cs" Inherits="MIS_new_drp_about_setup" %>
<html>
<head><title>微信关于页面设置</title></head>
<body>
<form id="form1" runat="server">
<%=index_top_content%>
<%=search_result_up_content%>
<textarea id="cInfo" runat="server"></textarea>
<asp:Label ID="span_content_ntext_0" runat="server"></asp:Label>
<input type="hidden" name="submit_str" id="submit_str" value=""/>
<input type="button" id="edit_button" runat="server" value="保存" onclick="document.getElementById('submit_str').value='edit';document.forms[0].submit();" />
<%=search_result_down_content%>
</form>
</body>
</html>
