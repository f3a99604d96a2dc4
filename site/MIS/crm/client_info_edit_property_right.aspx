<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="client_info_edit_property_right.aspx.cs" ValidateRequest="false" Inherits="MIS_crm_client_info_edit_property_right" %>
<html>
<head>
<script type="text/javascript">
    //点选一行：记下知识产权编号，隐藏框架读入该行填表
    function selectRow(obj, property_right_flow_id) {
        document.getElementById('property_right_code').value = property_right_flow_id;
        document.getElementById('hidden_iframe').src = 'iframe_client_info_add_property_right.aspx?property_right_code=' + encodeURIComponent(property_right_flow_id);
    }
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:Repeater ID="Repeater1" runat="server">
<HeaderTemplate>
<table width="100%">
</HeaderTemplate>
<ItemTemplate>
    <tr id="s<%# Repeater1.Items.Count + 1 %>" bgcolor="#ffffff" style="cursor:pointer;" onclick="selectRow('s<%# Repeater1.Items.Count + 1 %>','<%# Eval("property_right_flow_id") %>');">
        <td align="center" height="24px"><%# Repeater1.Items.Count + 1 %> </td>
        <td align="center" height="24px"><%# Eval("property_right_type") + "" %> </td>
        <td align="center" height="24px"><%# Eval("property_right_remark") + "" %> </td>
    </tr>
</ItemTemplate>
<FooterTemplate> 

<input type="hidden" id="delete_id" name="delete_id" value="">
<tr id="Tr1" runat="server" bgcolor="#ffffff" visible='<%# bool.Parse((Repeater1.Items.Count == 0).ToString()) %>'><td align="center" colspan="8"><br/><asp:Label ID="lbmessage" runat="server" Text="未查到相关的数据！" Height="24px" ForeColor="Red" Font-Size="Medium" Font-Bold="true" Visible='<%# bool.Parse((Repeater1.Items.Count == 0).ToString()) %>'></asp:Label> </td></tr>
</table>
</FooterTemplate>
</asp:Repeater>
<table width="100%">
    <tr>
        <td height="24px" width="16%" class="tdtext">
            <input type="text" class="Text" name="property_right_type" id="property_right_type" runat="server" value="" style="width:99%;background-color:#FFFFAA;" Need="1" maxlength="100" />
        </td>
        <td height="24px" width="9%" class="category">知识产权说明：</td>
        <td height="24px" width="66%" class="tdtext">
            <input type="text" class="Text" name="property_right_remark" id="property_right_remark" runat="server" value="" style="width:99%;" maxlength="255" />
        </td>
    </tr>
    <tr>
        <td height="24px" width="9%" class="category">附件上传：</td>
        <td height="24px" width="16%" class="tdtext" colspan="7">
			<textarea class="textarea" name="property_right_pic_1" id="property_right_pic_1" runat="server" cols="0" rows="0" style="display:none;"></textarea>
            <iframe id="richedit_property_right_pic_1" name="richedit_property_right_pic_1" src="../simple_editor/editor.htm?id=property_right_pic_1" frameborder="0" scrolling="no" width="100%" height="250px;"></iframe>
            <input type="hidden" id="property_right_code" name="property_right_code" runat="server" value="" />  
            <input type="hidden" id="tr_num" name="tr_num" runat="server" value="" />  
            <input type="hidden" name="cid" id="cid" runat="server" value="" />
            <input type="hidden" name="belong_client_flow_id" id="belong_client_flow_id" runat="server" value="" />
            <input type="hidden" name="submit_str" id="submit_str" value="" />
            <input type="button" value="新增" onclick="document.getElementById('submit_str').value='add';document.getElementById('form1').submit();" />
            <input type="button" value="修改" onclick="document.getElementById('submit_str').value='edit';document.getElementById('form1').submit();" />
            <input type="button" value="作废" onclick="document.getElementById('submit_str').value='delete';document.getElementById('form1').submit();" />
        </td>
    </tr>
</table>
</form>
<iframe width="0" height="0" id="hidden_iframe" name="hidden_iframe" style="display:none;"></iframe>
</body>
</html>
