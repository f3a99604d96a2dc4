<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="client_info_edit_contact.aspx.cs" Inherits="MIS_crm_client_info_edit_contact" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head id="Head1">
    <title></title>
    <link href="../../Css/Public.css" rel="stylesheet" type="text/css" />
    <script src="../../Js/JHControl.js" type="text/javascript"></script>
    <script src="../../Js/public.js" type="text/javascript"></script>
    <script src="../../Js/My97DatePicker/WdatePicker.js" type="text/javascript"></script>
</head>
<body>
<form id="form1" runat="server">
      <asp:Repeater ID="Repeater1" runat="server">
            <HeaderTemplate><table>
                <tr id="Tr1_0" bgcolor="#f0f0f0">
                    <td height="24px" class="tdajust" align="center">选择</td>
                    <td height="24px" class="tdajust" align="center">序号</td>
                    <td align="center" height="24px" class="tdajust">客户流水号</td>
                    <td align="center" height="24px" class="tdajust">联系人姓名</td>
                    <td align="center" height="24px" class="tdajust">尊称</td>
                    <td align="center" height="24px" class="tdajust">联系部门</td>
                    <td align="center" height="24px" class="tdajust">联系人职务</td>
                    <td align="center" height="24px" class="tdajust">联系人电话</td>
                    <td align="center" height="24px" class="tdajust">联系人手机</td>
                    <td align="center" height="24px" class="tdajust">联系人QQ</td>
                    <td align="center" height="24px" class="tdajust">微信号</td>
                    <td align="center" height="24px" class="tdajust">Email</td>
                    <td height="24" width="3%" align="center" nowrap="nowrap" class="tdajust">操作</td>
                </tr>
            </HeaderTemplate>
            <ItemTemplate>
                <tr id="s<%# Repeater1.Items.Count + 1%>" bgcolor="#ffffff" style="cursor:pointer;" onclick="selectRow('s<%# Repeater1.Items.Count + 1%>','<%# HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(Eval("contact_flow_id") + "")) %>');">
                    <td align="center" height="24px"><%# HttpUtility.HtmlEncode(Eval("contact_name") + "") %></td>
                    <td align="center" height="24px"><%# HttpUtility.HtmlEncode(Eval("contact_nick_name") + "") %></td>
                    <td align="center" height="24px"><%# HttpUtility.HtmlEncode(Eval("contact_dept") + "") %></td>
                    <td align="center" height="24px"><%# HttpUtility.HtmlEncode(Eval("contact_position") + "") %></td>
                    <td align="center" height="24px"><%# HttpUtility.HtmlEncode(Eval("contact_tel") + "") %></td>
                    <td align="center" height="24px"><%# HttpUtility.HtmlEncode(Eval("contact_mobile") + "") %></td>
                    <td align="center" height="24px"><%# HttpUtility.HtmlEncode(Eval("contact_qq") + "") %></td>
                    <td align="center" height="24px"><%# HttpUtility.HtmlEncode(Eval("contact_weixin") + "") %></td>
                    <td align="center" height="24px"><%# HttpUtility.HtmlEncode(Eval("contact_email") + "") %></td>
                    <td height="24" width="3%" align="center" nowrap="nowrap"><input type="button" value="编辑" class="button_40px" style="padding-left:5px;" onmouseout="this.style.backgroundPosition = '0 0';" onmouseover="this.style.backgroundPosition = '0 -21px';" onclick="selectRow('s<%# Repeater1.Items.Count + 1%>','<%# HttpUtility.HtmlAttributeEncode(HttpUtility.JavaScriptStringEncode(Eval("contact_flow_id") + "")) %>');" /></td>
                </tr>
            </ItemTemplate>
            <FooterTemplate> 
            <input type="hidden" id="delete_id" name="delete_id" value="">
            <tr id="Tr1" runat="server" bgcolor="#ffffff" visible='<%# bool.Parse((Repeater1.Items.Count == 0).ToString())%>'>
                <td align="center" colspan="10"><br/><asp:Label ID="lbmessage" runat="server" Text="未查到相关的数据！" Height="24px" ForeColor="Red" Font-Size="Medium" Font-Bold="true" Visible='<%# bool.Parse((Repeater1.Items.Count == 0).ToString())%>'></asp:Label> </td>
            </tr>
            </table>
            </FooterTemplate>
        </asp:Repeater>

     <input type="text" id="contact_name" name="contact_name" class="Text" value="" style="width:99%;background-color:#FFFFAA;" Need="1" maxlength="100" runat="server"/></td>
        <td height="24px" width="9%" class="category">
            尊称：</td>
        <td height="24px" width="16%" class="tdtext">
            <input type="text" id="contact_nick_name" name="contact_nick_name" class="Text" value="" style="width:99%;"  maxlength="50" runat="server" />
        </td>
        <td height="24px" width="9%" class="category">
            性别：</td>
        <td height="24px" width="16%" class="tdtext">
            <select id="contact_sex" name="contact_sex" size="1" style="width:99%;" runat="server">
                <option value="0" selected="selected">男</option>
                <option value="1">女</option>
            </select>
        </td>
        <td height="24px" width="9%" class="category" rowspan="4">
            照片：</td>
        <td height="24px" width="16%" class="tdtext" rowspan="5">
            <p align="center"><img src="../../files/user_pic/<%=HttpUtility.HtmlAttributeEncode(HttpUtility.UrlPathEncode(contact_flow_id)) %>.jpg" height="120" onerror="this.onerror=null;this.src='../../files/user_pic/bj.jpg'" alt="" /></p>
        </td>
    </tr>
    <tr>
        <td height="24px" class="category">
            生日：</td>
        <td height="24px" class="tdtext">
            <input type="text" id="contact_birthday" name="contact_birthday" size="10" maxlength="20" value="" onclick="SelectDate(this);" style="cursor:pointer;width:99%;"  readonly="readonly" runat="server"/>
        </td>
        <td height="24px" class="category">
            </td>
        <td height="24px" class="tdtext">
            <input type="text" id="contact_dept" name="contact_dept" class="Text" value="" style="width:99%;"  maxlength="50" runat="server"/>
        </td>
        <td height="24px" class="category">
            岗位：</td>
        <td height="24px" class="tdtext">
            <input type="text" id="contact_position" name="contact_position" class="Text" value="" style="width:99%;"  maxlength="50" runat="server"/>
        </td>
    </tr>
    <tr>
        <td height="24px" class="category">
            办公电话：</td>
        <td height="24px" class="tdtext">
            <input type="text" id="contact_tel" name="contact_tel" class="Text" value="" style="width:99%;"  maxlength="100" runat="server"/>
        </td>
        <td height="24px" class="category">
            手机：</td>
        <td height="24px" class="tdtext">
            <input type="text" id="contact_mobile" name="contact_mobile" class="Text" value="" style="width:99%;"  maxlength="100" runat="server"/>
        </td>
        <td height="24px" class="category">
            传真：</td>
        <td height="24px" class="tdtext">
            <input type="text" id="contact_fax" name="contact_fax" class="Text" value="" style="width:99%;"  maxlength="100" runat="server"/>
        </td>
    </tr>
    <tr>
        <td height="24px" class="category">
            Email：</td>
        <td height="24px" class="tdtext">
            <input type="text" id="contact_email" name="contact_email" class="Text" value="" style="width:99%;"  maxlength="255" runat="server"/>
        </td>
        <td height="24px" class="category">
            QQ：</td>
        <td height="24px" class="tdtext">
            <input type="text" id="contact_qq" name="contact_qq" class="Text" value="" style="width:99%;"  maxlength="50" runat="server"/>
        </td>
        <td height="24px" class="category">
            微信：</td>
        <td height="24px" class="tdtext">
            <input type="text" id="contact_weixin" name="contact_weixin" class="Text" value="" style="width:99%;"  maxlength="50" runat="server"/>
        </td>
    </tr>
    <tr>
        <td height="24px" class="category">
            MSN：</td>
        <td height="24px" class="tdtext">
            <input type="text" id="contact_msn" name="contact_msn" class="Text" value="" style="width:99%;"  maxlength="50" runat="server"/>
        </td>
        <td height="24px" class="category">
            现住省市：</td>
        <td height="24px" class="tdtext">
            <input type="hidden" id="city_innerid" name="city_innerid" runat="server" />
            <input type="hidden" id="city_all_code" name="city_all_code" runat="server" />
			<input type="text" id="city_all_name" name="city_all_name" onclick="window.open('slc_city_list.asp?city_id='+document.form1.city_innerid.value,'','toolbar=no,scrollbars=yes,resizable=1,menubar=no,width=450,height=350');" style="width:99%;cursor:pointer;" size="8"  readonly="readonly" runat="server"/>
			<input type="text" id="contact_address" name="contact_address" class="Text" value="" style="width:99%;"  maxlength="255" runat="server"/>
        </td>
    </tr>
    <tr>
        <td height="24px" width="9%" class="category">
            </td>
        <td height="24px" width="16%" class="tdtext">
            <input type="text" id="contact_education" name="contact_education" class="Text" value="" style="width:99%;"  maxlength="50" runat="server"/>
        </td>
        <td height="24px" width="9%" class="category">
            学位：</td>
        <td height="24px" width="16%" class="tdtext">
            <input type="text" id="contact_degree" name="contact_degree" class="Text" value="" style="width:99%;"  maxlength="50" runat="server"/>
        </td>
        <td height="24px" width="9%" class="category">
            专业：</td>
        <td height="24px" width="16%" class="tdtext">
            <input type="text" id="contact_specialty" name="contact_specialty" class="Text" value="" style="width:99%;"  maxlength="50" runat="server"/>
        </td>
        <td height="24px" width="9%" class="category">
            毕业院校：</td>
        <td height="24px" width="16%" class="tdtext">
            <input type="text" id="contact_graduate_school" name="contact_graduate_school" class="Text" value="" style="width:99%;"  maxlength="50" runat="server"/>
        </td>
    </tr>
    <tr>
        <td height="24px" width="9%" class="category">
            籍贯：</td>
        <td height="24px" width="16%" class="tdtext">
            <input type="text" id="contact_native_place" name="contact_native_place" class="Text" value="" style="width:99%;"  maxlength="50" runat="server"/>
        </td>
        <td height="24px" width="9%" class="category">
            民族：</td>
        <td height="24px" width="16%" class="tdtext">
            <input type="text" id="contact_nation" name="contact_nation" class="Text" value="" style="width:99%;"  maxlength="50" runat="server"/>
        </td>
        <td height="24px" width="9%" class="category">
            身高：</td>
        <td height="24px" width="16%" class="tdtext">
            <input type="text" id="contact_height" name="contact_height" style="width:100%;" MaxLength="5" onkeypress="if (event.keyCode!=46 && event.keyCode!=45 && (event.keyCode<48 || event.keyCode>57)) event.returnValue=false" onpaste="return false;" ondragenter="return false" datatype="Number"  onchange="if(!isnumeric(this.value,0)){this.value=0};if(this.value=='' || this.value<0){this.value=0;};" runat="server"/>
        </td>
        <td height="24px" width="9%" class="category">
            体重：</td>
        <td height="24px" width="16%" class="tdtext">
            <input type="text" id="contact_weight" name="contact_weight" style="width:100%;" MaxLength="5" onkeypress="if (event.keyCode!=46 && event.keyCode!=45 && (event.keyCode<48 || event.keyCode>57)) event.returnValue=false" onpaste="return false;" ondragenter="return false" datatype="Number"  onchange="if(!isnumeric(this.value,0)){this.value=0};if(this.value=='' || this.value<0){this.value=0;};" runat="server"/>
        </td>
    </tr>
    <tr>
        <td height="24px" width="9%" class="category">
            体型：</td>
        <td height="24px" width="16%" class="tdtext">
            <input type="text" id="contact_build" name="contact_build" class="Text" value="" style="width:99%;"  maxlength="50" runat="server"/>
        </td>
        <td height="24px" width="9%" class="category">
            鞋码：</td>
        <td height="24px" width="16%" class="tdtext">
            <input type="text" id="contact_shoe_number" name="contact_shoe_number" class="Text" value="" style="width:99%;"  maxlength="50" runat="server"/>
        </td>
        <td height="24px" width="9%" class="category">
            是否吸烟：</td>
        <td height="24px" width="16%" class="tdtext">
            <select id="contact_like_smoking" name="contact_like_smoking" size="1" style="width:99%;" runat="server">
                <option value="" selected="selected">请选择</option>
                <option value="0">否</option>
                <option value="1">是</option>
            </select>
        </td>
        <td height="24px" width="9%" class="category">
            喜欢烟牌：</td>
        <td height="24px" width="16%" class="tdtext">
            <input type="text" id="contact_like_smoke_brand" name="contact_like_smoke_brand" class="Text" value="" style="width:99%;"  maxlength="50" runat="server"/>
        </td>
    </tr>
    <tr>
        <td height="24px" width="9%" class="category">
            是否饮酒：</td>
        <td height="24px" width="16%" class="tdtext">
            <select id="contact_like_drinking" name="contact_like_drinking" size="1" style="width:99%;" runat="server">
                <option value="" selected="selected">请选择</option>
                <option value="0">否</option>
                <option value="1">是</option>
            </select>
        </td>
        <td height="24px" width="9%" class="category">
            喜欢酒类：</td>
        <td height="24px" width="16%" class="tdtext">
            <input type="text" id="contact_like_wine_type" name="contact_like_wine_type" class="Text" value="" style="width:99%;"  maxlength="50" runat="server"/>
        </td>
        <td height="24px" width="9%" class="category">
            喜欢酒牌：</td>
        <td height="24px" width="16%" class="tdtext">
            <input type="text" id="contact_like_wine_brand" name="contact_like_wine_brand" class="Text" value="" style="width:99%;"  maxlength="50" runat="server"/>
        </td>
        
        <td height="24px" width="9%" class="category">
            酒量：</td>
        <td height="24px" width="16%" class="tdtext">
            <input type="text" id="contact_drinking_capacity" name="contact_drinking_capacity" class="Text" value="" style="width:99%;"  maxlength="50" runat="server"/>
        </td>
    </tr>
    <tr>
        <td height="24px" width="9%" class="category">
            是否饮茶：</td>
        <td height="24px" width="16%" class="tdtext">
            <select id="contact_like_tea" name="contact_like_tea" size="1" style="width:99%;" runat="server">
                <option value="" selected="selected">请选择</option>
                <option value="0">否</option>
                <option value="1">是</option>
            </select>
        </td>
        <td height="24px" width="9%" class="category">
            喜欢茶类：</td>
        <td height="24px" width="16%" class="tdtext">
            <input type="text" id="contact_like_tea_type" name="contact_like_tea_type" class="Text" value="" style="width:99%;"  maxlength="50" runat="server"/>
        </td>
        <td height="24px" width="9%" class="category">
            饮食忌口：</td>
        <td height="24px" width="16%" class="tdtext">
            <input type="text" id="contact_diet" name="contact_diet" class="Text" value="" style="width:99%;"  maxlength="50" runat="server"/>
        </td>
        
        <td height="24px" width="9%" class="category">
            疾病情况：</td>
        <td height="24px" width="16%" class="tdtext">
            <input type="text" id="contact_illness" name="contact_illness" class="Text" value="" style="width:99%;"  maxlength="50" runat="server"/>
        </td>
    </tr>
    <tr>
        <td height="24px" width="9%" class="category">
            是否有驾照：</td>
        <td height="24px" width="16%" class="tdtext">
            <select id="contact_drive_license" name="contact_drive_license" size="1" style="width:99%;" runat="server">
                <option value="" selected="selected">请选择</option>
                <option value="0">没有</option>
                <option value="1">有</option>
            </select>
        </td>
        <td height="24px" width="9%" class="category">
            是否有车：</td>
        <td height="24px" width="16%" class="tdtext">
            <select id="contact_car" name="contact_car" size="1" style="width:99%;" runat="server">
                <option value="" selected="selected">请选择</option>
                <option value="0">没有</option>
                <option value="1">有</option>
            </select>
        </td>
        <td height="24px" width="9%" class="category">
            车型：</td>
        <td height="24px" width="16%" class="tdtext">
            <input type="text" id="contact_car_type" name="contact_car_type" class="Text" value="" style="width:99%;"  maxlength="50" runat="server"/>
        </td>
        
        <td height="24px" width="9%" class="category">
            车牌号码：</td>
        <td height="24px" width="16%" class="tdtext">
            <input type="text" id="contact_car_number" name="contact_car_number" class="Text" value="" style="width:99%;"  maxlength="50" runat="server"/>
        </td>
    </tr>
    <tr>
        <td height="24px" width="9%" class="category">
            明细特征：</td>
        <td height="24px" width="16%" class="tdtext" colspan="3">
            <input type="text" id="contact_feature" name="contact_feature" class="Text" value="" style="width:99%;"  maxlength="100" runat="server"/>
        </td>
        <td height="24px" width="9%" class="category">
            爱好特长：</td>
        <td height="24px" width="16%" class="tdtext" colspan="3">
            <input type="text" id="contact_interest_and_speciality" name="contact_interest_and_speciality" class="Text" value="" style="width:99%;"  maxlength="100" runat="server"/>
        </td>
    </tr>
    <tr>
        <td height="24px" width="9%" class="category">
            备注：</td>
        <td height="24px" width="16%" class="tdtext" colspan="7">
            <input type="text" id="contact_note" name="contact_note" class="Text" value="" style="width:99%;"  maxlength="100" runat="server"/>
        </td>
    </tr>
</table>
<table id="submit_table" border="0" align="center" runat="server">
    <tr height="40">
        <td align="center">
            <input type="hidden" id="contact_code" name="contact_code" value="" runat="server" />  
            <input type="hidden" id="tr_num" name="tr_num" value="" runat="server" />  
            <input type="hidden" id="cid" name="cid" value="" runat="server" />
            <input type="hidden" id="belong_client_flow_id" name="belong_client_flow_id" value="" runat="server" />  
            <input type="hidden" name="submit_str" id="submit_str" value="" />
            <input type="button" value="添加" onclick="document.getElementById('submit_str').value='add';document.forms[0].submit();" />
            <input type="button" value="编辑" onclick="document.getElementById('submit_str').value='edit';document.forms[0].submit();" />
            <input type="button" value="作废" onclick="document.getElementById('submit_str').value='delete';document.forms[0].submit();" />
        </td>
    </tr>
</table>
</form>
<iframe width="0" height="0" id="hidden_iframe" name="hidden_iframe" style="display:none;"></iframe>
</body>
</html>
