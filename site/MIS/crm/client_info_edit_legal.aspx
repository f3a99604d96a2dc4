<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="client_info_edit_legal.aspx.cs" ValidateRequest="false" Inherits="MIS_crm_client_info_edit_legal" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">

<html xmlns="http://www.w3.org/1999/xhtml" >
<head><title>
	客户信息--法人代表
</title>
<style type="text/css">
    *{margin:0;padding:0}
    textarea {
    position: absolute;
    top: 0;
    left: 0;
    z-index: -1;
    background: white;
    border: 0; /*这样可以去掉滚动动态条，使得ie7/ff2下也同ie6一样*/
}
    </style>
    <script src="/VAM/_Public/Scripts/jquery-1.4.2.min.js" type="text/javascript"></script>
<script src="../_Public/Scripts/legalInfo.js?v=2015-04-06" type="text/javascript"></script>
<link href="/VAM/_Public/Css/css.css" rel="stylesheet" type="text/css" /><style type="text/css">

</style></head>
<body>
<form id="form1" runat="server">
    <table width="100%" border="0" cellPadding="0" cellSpacing="0">
    <tr>
        <td align="left" valign="top" height="10px">
        </td>
    </tr>
	<tr>
		<td>   
            <fieldset>
                <legend>法人代表信息</legend>
                <table width="98%" border="0" align="center" cellpadding="1" cellspacing="0" id="ct300" class="table">
<asp:Repeater ID="Repeater1" runat="server">
<HeaderTemplate>
    
    <tr class="thead" height="24px">
        <td align="center" height="24px">
            序号
        </td>
        <td align="center">
            联系姓名
        </td>
        <td align="center" >
            手机号码
        </td> 
        <td align="center" >
            Email
        </td> 
        <td align="center">
            办公电话
        </td>
        <td align="center" >
            QQ
        </td> 
       <td align="center">
            微信
        </td>
        <td align="center" >
            备注
        </td> 
        <td align="center" width="120px">
            编辑
        </td>  
    </tr>
</HeaderTemplate>
<ItemTemplate>
    <tr id="s<%# Container.ItemIndex + 1 %>" bgcolor="#ffffff" style="cursor:pointer;" onclick="selectRow('s<%# Container.ItemIndex + 1 %>','<%# Eval("contact_flow_id") %>');">
        <td align="center" height="24px"><%# Container.ItemIndex + 1 %></td>
        <td align="center" height="24px"><%# HttpUtility.HtmlEncode(Eval("contact_name") + "") %></td>
        <td align="center" height="24px"><%# HttpUtility.HtmlEncode(Eval("contact_mobile") + "") %></td>
        <td align="center" height="24px"><%# HttpUtility.HtmlEncode(Eval("contact_email") + "") %></td>
        <td align="center" height="24px"><%# HttpUtility.HtmlEncode(Eval("contact_tel") + "") %></td>
        <td align="center" height="24px"><%# HttpUtility.HtmlEncode(Eval("contact_qq") + "") %></td>
        <td align="center" height="24px"><%# HttpUtility.HtmlEncode(Eval("contact_weixin") + "") %></td>
        <td align="center" height="24px"><%# HttpUtility.HtmlEncode(Eval("contact_note") + "") %></td>
        <td align="center" height="24px"><input type="button" value="编辑" class="button_40px" /></td>
    </tr>
</ItemTemplate>
<FooterTemplate> 

<input type="hidden" id="delete_id" name="delete_id" value="">
<tr runat="server" id="Tr1" bgcolor="#ffffff" visible='<%# bool.Parse((Repeater1.Items.Count == 0).ToString()) %>'><td align="center" colspan="8"><br/><asp:Label ID="lbmessage" runat="server" Text="未查到相关的数据！" Height="24px" ForeColor="Red" Font-Size="Medium" Font-Bold="true" Visible='<%# bool.Parse((Repeater1.Items.Count == 0).ToString()) %>'></asp:Label> </td></tr>
</table>
</FooterTemplate>
</asp:Repeater>
                </table>
            </fieldset>
       </td> 
   </tr>
</table >
<table border="0" cellspacing="1" cellpadding="2" width="98%" align="center" bgcolor="#e6e6e6" id="ct270" style="border-top:none;border-left:none;display:none;">
    <tr height="10%">
        <td colspan="6" height="15px" bgcolor="#C1DBFF" class="category">　法人代表信息</td>
    </tr>
    <tr>
        <td height="24px" width="9%" class="category"  >姓名：</td>
        <td height="24px" width="16%" class="tdtext">
            <input name="contact_name" id="contact_name" type="text" class="Text" value="" style="width:99%;background-color:#FFFFAA;" Need="1" maxlength="100" runat="server" />
        </td>
        
        <td height="24px" width="9%" class="category">办公电话：</td>
        <td height="24px" width="16%" class="tdtext">
            <input name="contact_tel" id="contact_tel" type="text" class="Text" value="" style="width:99%;" maxlength="100" runat="server" />
        </td>
        <td height="24px" width="9%" class="category">手机：</td>
        <td height="24px" width="16%" class="tdtext">
            <input name="contact_mobile" id="contact_mobile" type="text" class="Text" value="" style="width:99%;" maxlength="100" runat="server" />
        </td>
        <td height="24px" width="9%" class="category">Email：</td>
        <td height="24px" width="16%" class="tdtext">
            <input name="contact_email" id="contact_email" type="text" class="Text" value="" style="width:99%;" maxlength="255" runat="server" />
        </td>
    </tr>
    <tr>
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
        <td height="24px" class="category">联系地址：</td>
        <td height="24px" class="tdtext">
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
            <input type="button" value="选择文件" onclick="loadpic_id(1);">        
            <iframe id="up_pic_1" name="up_pic_1" scrolling="no" frameborder="0" marginheight="0" marginwidth="0" width="300px" height="100%"></iframe>
            <div style="width:55%;height:290px" id="pic_show_div_1">                
            <img id="pic_show_1" width="100%" height="100%" /></div>
            <br /><span style="color:#ff0000">选择文件后，请点击“上传文件”附件才能上传成功!（文件最大不能超过800K）</span>
        </td>
    </tr>
    <tr>
        <td height="24px" width="9%" class="category">身份证反面：</td>
        <td height="24px" width="16%" class="tdtext" colspan="7">
            <textarea class="textarea" name="contact_pic_2" id="contact_pic_2" cols="0" rows="0" style="display:none;" runat="server"></textarea>
            <iframe id="richedit_contact_pic_2" name="richedit_contact_pic_2" src="../simple_editor/editor.htm?id=contact_pic_2" frameborder="0" scrolling="no" width="100%" height="250px;"></iframe>
            <input type="button" value="选择文件" onclick="loadpic_id(2);">
            <iframe id="up_pic_2" name="up_pic_2" scrolling="no" frameborder="0" marginheight="0" marginwidth="0" width="300px" height="100%"></iframe>
            <div style="width:55%;height:290px" id="pic_show_div_2">
            <img id="pic_show_2" width="100%" height="100%" /></div>
            <br /><span style="color:#ff0000">选择文件后，请点击“上传文件”附件才能上传成功!（文件最大不能超过800K）</span>
        </td>
    </tr>
</table>
<table width="98%" cellpadding="0" cellspacing="0" align="center">
    <tr>
        <td height="40" align="center">
            <input type="hidden" id="contact_code" name="contact_code" value="" runat="server" />  
            <input type="hidden" id="tr_num" name="tr_num" value="" runat="server" />  
            <input type="hidden" name="cid" id="cid" value="" runat="server" />
            <input type="hidden" name="belong_client_flow_id" id="belong_client_flow_id" value="" runat="server" />
            <input type="hidden" name="submit_str" id="submit_str" value="" />
            <input type="button" value="新增" onclick="if(document.getElementById('ct270').style.display=='none'){document.getElementById('ct270').style.display='';return;}document.getElementById('submit_str').value='add';document.getElementById('form1').submit();" />
            <input type="button" value="修改" onclick="document.getElementById('submit_str').value='edit';document.getElementById('form1').submit();" />
            <input type="button" value="作废" onclick="document.getElementById('submit_str').value='delete';document.getElementById('form1').submit();" />
        </td>
     </tr> 
</table>
<iframe width="0" height="0" id="hidden_iframe" name="hidden_iframe" style="display:none;"></iframe>
</form>
<iframe width="0" height="0" id="hidden_iframe" name="hidden_iframe" style="display:none;"></iframe>
</body>
</html>
