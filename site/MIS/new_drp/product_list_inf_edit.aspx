<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="false" CodeBehind="product_list_inf_edit.aspx.cs" Inherits="MIS_new_drp_product_list_inf_edit" %>
<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
</head>
<body>
<form id="form1" runat="server">
<%= index_top_content %>
<%= search_result_up_content %>
<table width="99%" align="center">
    <tr>
        <td height="24px" width="10%" class="category"></td>
        <td width="10%" style="text-align:center;">
            <input type="text" name="sort_num" id="sort_num" runat="server" value="0" style="width:99%;background-color:#FFFFAA;ime-mode:disabled;" maxlength="20" onKeyPress="if (event.keyCode!=46 && event.keyCode!=45 && (event.keyCode<48 || event.keyCode>57)) event.returnValue=false" onpaste="return false;" ondragenter="return false" DataType="Number" size="8" Need="1" onChange="javascript:if(!isnumeric(this.value,0)){this.value=0;};if(this.value=='' || this.value<0){this.value=0;};" />
        </td>
        <td height="24px" width="10%" class="category">参考单价：</td>
        <td width="10%" style="text-align:center;">
            <input type="text" name="reference_sale_price" id="reference_sale_price" runat="server" value="0" style="width:99%;background-color:#FFFFAA;ime-mode:disabled;" maxlength="20" onKeyPress="if (event.keyCode!=46 && event.keyCode!=45 && (event.keyCode<48 || event.keyCode>57)) event.returnValue=false" onpaste="return false;" ondragenter="return false" DataType="Number" size="8" Need="1" onChange="javascript:if(!isnumeric(this.value,0)){this.value=0;};if(this.value=='' || this.value<0){this.value=0;};" />
        </td>
        <td height="24px" width="10%" class="category">优惠文字说明：</td>
        <td width="45%" style="text-align:center;" >
            <input type="text" name="promotion_remark" id="promotion_remark" runat="server" class="Text" style="width:99%;" maxlength="200" />
        </td>
    </tr>
    <tr>
        <td height="24px" class="category">微信群组单价：</td>
        <td style="text-align:left;" colspan="5">
            <%= weixin_group_price_content %>
        </td>
    </tr>
    <tr>
        <td height="24px" class="category">优惠公式：</td>
        <td style="text-align:left;" colspan="5">
            <select size="1" name="promotion_type" id="promotion_type" runat="server" style="width:100px;" onchange="javascript:if(this.value==0){document.getElementById('promotion_type_span').innerHTML='送';};if(this.value==1){document.getElementById('promotion_type_span').innerHTML='送';};if(this.value==2){document.getElementById('promotion_type_span').innerHTML='仅送';};">
                <option value="0">请选择(不启用)</option>
                <option value="1">每买够(启用)</option>
                <option value="2">买满(启用)</option>
            </select>
            <input type="text" name="promotion_sale_quantity" id="promotion_sale_quantity" runat="server" value="0" style="width:60px;ime-mode:disabled;" maxlength="20" onKeyPress="if (event.keyCode!=46 && event.keyCode!=45 && (event.keyCode<48 || event.keyCode>57)) event.returnValue=false" onpaste="return false;" ondragenter="return false" DataType="Number" size="8" onChange="javascript:if(!isnumeric(this.value,2)){this.value=0;};if(this.value=='' || this.value<0){this.value=0;};" />箱(件)本产品，
            <span id="promotion_type_span">送</span>
            <input type="text" name="promotion_product_code" id="promotion_product_code" runat="server" value="" class="Text" style="width:120px;cursor:pointer;" size="10" onclick="javascript:window.open('slc_product_list.asp','','toolbar=no,scrollbars=yes,resizable=1,menubar=no,width=800,height=640');" readonly="readonly" />
            <input type="text" name="promotion_product_name" id="promotion_product_name" runat="server" class="Text" style="width:200px;" maxlength="200" readonly="readonly" />产品
            <input type="text" name="promotion_quantity" id="promotion_quantity" runat="server" value="0" style="width:60px;ime-mode:disabled;" maxlength="20" onKeyPress="if (event.keyCode!=46 && event.keyCode!=45 && (event.keyCode<48 || event.keyCode>57)) event.returnValue=false" onpaste="return false;" ondragenter="return false" DataType="Number" size="8" onChange="javascript:if(!isnumeric(this.value,2)){this.value=0;};if(this.value=='' || this.value<0){this.value=0;};" />箱(件)
        </td>
    </tr>
    <tr>
        <td height="24px" class="category">列表缩略图上传：</td>
        <td style="text-align:center;" colspan="5">
            <div class="pic_image"><asp:Image ID="pic4" runat="server" Height="100px" /></div>
            <div><asp:FileUpload ID="pic_upload4" runat="server" /><asp:Label ID="lbl_pic4" runat="server" class="pic_text"></asp:Label></div>
            <div class="pic_label">上传图片格式为.jpg, .gif, .bmp,.png,大小不得超过2M,规格请使用300*300</div>
            <div style="margin:5px;"><asp:Button ID="btn_upload4" runat="server" Text="上传" OnClick="btn_upload_Click4" /></div>
        </td>
    </tr>
    <tr>
        <td height="24px" class="category">详情图片1上传：</td>
        <td style="text-align:center;" colspan="5">
            <div class="pic_image"><asp:Image ID="pic" runat="server" Width="768px" Height="260px" /></div>
            <div><asp:FileUpload ID="pic_upload" runat="server" /><asp:Label ID="lbl_pic" runat="server" class="pic_text"></asp:Label></div>
            <div class="pic_label">上传图片格式为.jpg, .gif, .bmp,.png,大小不得超过2M,规格请使用768*260</div>
            <div style="margin:5px;"><asp:Button ID="btn_upload" runat="server" Text="上传" OnClick="btn_upload_Click" /></div>
        </td>
    </tr>
    <tr>
        <td height="24px" class="category">详情图片2上传：</td>
        <td style="text-align:center;" colspan="5">
            <div class="pic_image"><asp:Image ID="pic2" runat="server" Width="768px" Height="260px" /></div>
            <div><asp:FileUpload ID="pic_upload2" runat="server" /><asp:Label ID="lbl_pic2" runat="server" class="pic_text"></asp:Label></div>
            <div class="pic_label">上传图片格式为.jpg, .gif, .bmp,.png,大小不得超过2M,规格请使用768*260</div>
            <div style="margin:5px;"><asp:Button ID="btn_upload2" runat="server" Text="上传" OnClick="btn_upload_Click2" /></div>
        </td>
    </tr>
    <tr>
        <td height="24px" class="category">详情图片3上传：</td>
        <td style="text-align:center;" colspan="5">
            <div class="pic_image"><asp:Image ID="pic3" runat="server" Width="768px" Height="260px" /></div>
            <div><asp:FileUpload ID="pic_upload3" runat="server" /><asp:Label ID="lbl_pic3" runat="server" class="pic_text"></asp:Label></div>
            <div class="pic_label">上传图片格式为.jpg, .gif, .bmp,.png,大小不得超过2M,规格请使用768*260</div>
            <div style="margin:5px;"><asp:Button ID="btn_upload3" runat="server" Text="上传" OnClick="btn_upload_Click3" /></div>
        </td>
    </tr>
    <tr>
        <td height="24px" class="category">详情产品图文说明：</td>
        <td style="text-align:center;" colspan="5">
            <textarea class="textarea" name="cInfo" id="cInfo" runat="server" cols="0" rows="0" style="display:none;"></textarea>
	    	<iframe id="richedit_cInfo" name="richedit_cInfo" src="../simple_editor/editor.htm?id=cInfo&upload=1&filepath=drp" frameborder="0" scrolling="no" width="100%" height="250px;"></iframe>
            <input type="hidden" id="choose_code" name="choose_code" runat="server" value="" />  
        </td>
    </tr>
</table>

<%= div_follow_up %>

<br />

<table border="0" width="99%" align="center">
	<tr>
		<td align="center">
            <asp:Label ID="span_content_ntext_0" runat="server" style="display:none;" Text=""></asp:Label>
            <input type="hidden" name="submit_str" id="submit_str" value=""/>
            <input type="hidden" name="checkform" id="checkform" value=""/>
            <input type="button" name="edit_button" id="edit_button" runat="server" class="button_60px" onmouseout="this.style.backgroundPosition = '0 0';" onmouseover="this.style.backgroundPosition = '0 -21px';" value="编辑" onclick="javascript: if (window.confirm('你确定要编辑本产品信息吗？')) {fn_Edit_Form();}" />
            <input type="button" value="保存" onclick="document.getElementById('submit_str').value='edit';document.getElementById('form1').submit();" />
		</td>
	</tr>
</table>
<%= search_result_down_content %>
</form>
</body>
</html>
