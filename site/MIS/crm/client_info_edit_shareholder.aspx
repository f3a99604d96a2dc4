<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="client_info_edit_shareholder.aspx.cs" ValidateRequest="false" Inherits="MIS_crm_client_info_edit_shareholder" %>
<html>
<head>
<script type="text/javascript">
    //点选一行：记下股东编号，隐藏框架读入该行填表
    function selectRow(obj, contact_flow_id) {
        document.getElementById('contact_code').value = contact_flow_id;
        document.getElementById('hidden_iframe').src = 'iframe_client_info_add_shareholder.aspx?contact_code=' + encodeURIComponent(contact_flow_id);
    }
</script>
</head>
<body>
<form id="form1" runat="server">
<asp:Repeater ID="Repeater1" runat="server">
<HeaderTemplate>
<table>
</HeaderTemplate>
<ItemTemplate>
    <tr id="s<%# Repeater1.Items.Count + 1 %>" bgcolor="#ffffff" style="cursor:pointer;" onclick="selectRow('s<%# Repeater1.Items.Count + 1 %>','<%# Eval("contact_flow_id") %>');">
        <td align="center" height="24px"><%# Eval("contact_name") + "" %></td>
        <td align="center" height="24px"><%# Eval("contact_share_proportion") + "" %></td>
        <td align="center" height="24px"><%# Eval("contact_mobile") + "" %></td>
        <td align="center" height="24px"><%# Eval("contact_email") + "" %></td>
        <td align="center" height="24px"><%# Eval("contact_tel") + "" %></td>
        <td align="center" height="24px"><%# Eval("contact_qq") + "" %></td>
        <td align="center" height="24px"><%# Eval("contact_weixin") + "" %></td>
        <td align="center" height="24px"><%# Eval("contact_note") + "" %></td>
    </tr>
</ItemTemplate>
<FooterTemplate> 

<input type="hidden" id="delete_id" name="delete_id" value="">
<tr runat="server" id="Tr1" bgcolor="#ffffff" visible='<%# bool.Parse((Repeater1.Items.Count == 0).ToString()) %>'><td align="center" colspan="8"><br/><asp:Label ID="lbmessage" runat="server" Text="未查到相关的数据！" Height="24px" ForeColor="Red" Font-Size="Medium" Font-Bold="true" Visible='<%# bool.Parse((Repeater1.Items.Count == 0).ToString()) %>'></asp:Label> </td></tr>
</table>
</FooterTemplate>
</asp:Repeater>
<table>
    <tr>
        <td class="tdtext">
            <input name="contact_name" id="contact_name" type="text" class="Text" value="" style="width:99%;background-color:#FFFFAA;" Need="1" maxlength="100" runat="server" />
        </td>
        <td height="24px" width="9%" class="category">股份比例：</td>
        <td height="24px" width="16%" class="tdtext">
            <input name="contact_share_proportion" id="contact_share_proportion" type="text" class="Text" value="" style="width:99%;" maxlength="50" runat="server" />
        </td>
        <td height="24px" width="9%" class="category">办公电话：</td>
        <td height="24px" width="16%" class="tdtext">
            <input name="contact_tel" id="contact_tel" type="text" class="Text" value="" style="width:99%;" maxlength="100" runat="server" />
        </td>
        <td height="24px" width="9%" class="category">手机：</td>
        <td height="24px" width="16%" class="tdtext">
            <input name="contact_mobile" id="contact_mobile" type="text" class="Text" value="" style="width:99%;" maxlength="100" runat="server" />
        </td>
        
    </tr>
    <tr>
        <td height="24px" class="category">Email：</td>
        <td height="24px" class="tdtext">
            <input name="contact_email" id="contact_email" type="text" class="Text" value="" style="width:99%;" maxlength="255" runat="server" />
        </td>
        <td height="24px" class="category">QQ：</td>
        <td height="24px" class="tdtext">
            <input name="contact_qq" id="contact_qq" type="text" class="Text" value="" style="width:99%;" maxlength="50" runat="server" />
        </td>
        <td height="24px" class="category">微信：</td>
        <td height="24px" class="tdtext">
            <input name="contact_weixin" id="contact_weixin" type="text" class="Text" value="" style="width:99%;" maxlength="50" runat="server" />
        </td>
        <td height="24px" class="category">身份证号：</td>
        <td height="24px" class="tdtext">
            <input name="contact_card_no" id="contact_card_no" type="text" class="Text" value="" style="width:99%;" maxlength="50" runat="server" />
        </td>
    </tr>
    <tr>
    <td height="24px" class="category">联系地址：</td>
        <td height="24px" class="tdtext" colspan="7">
            <input name="contact_address" id="contact_address" type="text" class="Text" value="" style="width:99%;" maxlength="100" runat="server" />
        </td>
     </tr>
    <tr>
    <td height="24px" class="category">备注信息：</td>
        <td height="24px" class="tdtext" colspan="7">
            <input name="contact_note" id="contact_note" type="text" class="Text" value="" style="width:99%;" maxlength="255" runat="server" />
        </td>
     </tr>
    <tr>
        <td height="24px" width="9%" class="category">身份证正面：</td>
        <td height="24px" width="16%" class="tdtext" colspan="7">
			<textarea class="textarea" name="contact_pic_1" id="contact_pic_1" cols="0" rows="0" style="display:none;" runat="server"></textarea>
            <iframe id="richedit_contact_pic_1" name="richedit_contact_pic_1" src="../simple_editor/editor.htm?id=contact_pic_1" frameborder="0" scrolling="no" width="100%" height="250px;"></iframe>
        </td>
    </tr>
    <tr>
        <td class="tdtext" colspan="8">
            <textarea class="textarea" name="contact_pic_2" id="contact_pic_2" cols="0" rows="0" style="display:none;" runat="server"></textarea>
            <iframe id="richedit_contact_pic_2" name="richedit_contact_pic_2" src="../simple_editor/editor.htm?id=contact_pic_2" frameborder="0" scrolling="no" width="100%" height="250px;"></iframe>
        </td>
    </tr>
    <tr>
        <td colspan="8">
            <input type="hidden" id="contact_code" name="contact_code" value="" runat="server" />  
            <input type="hidden" id="tr_num" name="tr_num" value="" runat="server" />  
            <input type="hidden" name="cid" id="cid" value="" runat="server" />
            <input type="hidden" name="belong_client_flow_id" id="belong_client_flow_id" value="" runat="server" />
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
