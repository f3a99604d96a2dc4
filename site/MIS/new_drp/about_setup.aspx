<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" CodeBehind="about_setup.aspx.cs" Inherits="MIS_new_drp_about_setup" %>
<html>
<head><title>微信关于页面设置</title></head>
<body>
<form id="form1" runat="server">
<%=index_top_content%>
<%=search_result_up_content%>
<textarea class="textarea" name="cInfo" id="cInfo" runat="server" cols="0" rows="0" style="display:none;"></textarea><iframe id="richedit_cInfo" name="richedit_cInfo" src="../simple_editor/editor.htm?id=cInfo&upload=1&filepath=drp" frameborder="0" scrolling="no" width="100%" height="250px;"></iframe>
<asp:Label ID="span_content_ntext_0" runat="server" style="display:none;"></asp:Label>
<input type="hidden" name="submit_str" id="submit_str" value=""/>
<input type="button" id="edit_button" runat="server" value="保存" onclick="document.getElementById('submit_str').value='edit';document.forms[0].submit();" />
<%=search_result_down_content%>
</form>
</body>
</html>
