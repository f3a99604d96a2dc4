<%@ Page Language="C#" AutoEventWireup="true"   trace="false" Inherits="MIS_crm_client_contact_edit"  %>
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title></title>
    <script type="text/javascript">
        //日期：直接输入
        function SelectDate(obj) { obj.readOnly = false; obj.focus(); }
    </script>
</head>
<body>
<form id="form1" runat="server">
<%= index_top_content%>
<%= search_result_up_content%>
<!-- 此处插入搜索的内容 -->
<input type="hidden" id="hid_name" value="">

<table border="0" align="center" cellSpacing="0" cellPadding="0">
    <tr>
        <td height="24px" width="9%" class="category">归属客户ID：</td>
        <td height="24px" width="16%" class="tdtext">
            <input name="belong_client_flow_id" id="belong_client_flow_id" type="text" class="Text" value="" style="border:0px;width:99%;background-color:transparent;" Need="1" MaxLength="50" readonly runat="server" />
        </td>
        <td height="24px" width="9%" class="category">客户名称：</td>
        <td height="24px" width="16%" class="tdtext" colspan="3">
             <input name="belong_client_name" id="belong_client_name" type="text" class="Text" value="" style="border:0px;width:99%;background-color:transparent;" Need="1" MaxLength="50" readonly runat="server" />
        </td>
        <td height="24px" width="9%" class="category" rowspan="5">照片：</td>
        <td height="24px" width="16%" class="tdtext" rowspan="5">
            <p align="center"><img src="../../files/user_pic/<%:contact_flow_id%>.jpg" height="120" onerror="this.onerror=null;this.src='../../files/user_pic/bj.jpg'" alt="" /></p>
        </td>
    </tr>
    <tr>
        <td height="24px" width="9%" class="category">联系人姓名：</td>
        <td height="24px" width="16%" class="tdtext">
            <input name="contact_name" id="contact_name" type="text" class="Text" value="" style="width:99%;background-color:#FFFFAA;" Need="1" MaxLength="100" runat="server" />
        </td>
        <td height="24px" width="9%" class="category">尊称：</td>
        <td height="24px" width="16%" class="tdtext">
            <input name="contact_nick_name" id="contact_nick_name" type="text" class="Text" value="" style="width:99%;" MaxLength="50" runat="server" />
        </td>
        <td height="24px" width="9%" class="category">性别：</td>
        <td height="24px" width="16%" class="tdtext">
            <select size="1" name="contact_sex" id="contact_sex" style="width:99%;" runat="server">
                <option value="0" selected>男</option>
                <option value="1">女</option>
            </select>
        </td>
        
    </tr>
    <tr>
        <td height="24px" class="category">生日：</td>
        <td height="24px" class="tdtext">
            <input type="text" name="contact_birthday" id="contact_birthday" size="10" maxLength="20" value="" onclick="SelectDate(this);" style="width:99%;" readonly runat="server" />
        </td>
        <td height="24px" class="category">部门：</td>
        <td height="24px" class="tdtext">
            <input name="contact_dept" id="contact_dept" type="text" class="Text" value="" style="width:99%;" MaxLength="50" runat="server" />
        </td>
        <td height="24px" class="category">岗位：</td>
        <td height="24px" class="tdtext">
            <input name="contact_position" id="contact_position" type="text" class="Text" value="" style="width:99%;" MaxLength="50" runat="server" />
        </td>
    </tr>
    <tr>
        <td height="24px" class="category">办公电话：</td>
        <td height="24px" class="tdtext">
            <input name="contact_tel" id="contact_tel" type="text" class="Text" value="" style="width:99%;" MaxLength="100" runat="server" />
        </td>
        <td height="24px" class="category">手机：</td>
        <td height="24px" class="tdtext">
            <input name="contact_mobile" id="contact_mobile" type="text" class="Text" value="" style="width:99%;" MaxLength="100" runat="server" />
        </td>
        <td height="24px" class="category">传真：</td>
        <td height="24px" class="tdtext">
            <input name="contact_fax" id="contact_fax" type="text" class="Text" value="" style="width:99%;" MaxLength="100" runat="server" />
        </td>
    </tr>
    <tr>
        <td height="24px" class="category">Email：</td>
        <td height="24px" class="tdtext">
            <input name="contact_email" id="contact_email" type="text" class="Text" value="" style="width:99%;" MaxLength="255" runat="server" />
        </td>
        <td height="24px" class="category">QQ：</td>
        <td height="24px" class="tdtext">
            <input name="contact_qq" id="contact_qq" type="text" class="Text" value="" style="width:99%;" MaxLength="50" runat="server" />
        </td>
        <td height="24px" class="category">微信：</td>
        <td height="24px" class="tdtext">
            <input name="contact_weixin" id="contact_weixin" type="text" class="Text" value="" style="width:99%;" MaxLength="50" runat="server" />
        </td>
    </tr>
    <tr>
        <td height="24px" class="category">MSN：</td>
        <td height="24px" class="tdtext">
            <input name="contact_msn" id="contact_msn" type="text" class="Text" value="" style="width:99%;" MaxLength="50" runat="server" />
        </td>
        <td height="24px" class="category">现住省市：</td>
        <td height="24px" class="tdtext">
            <input type="hidden" name="city_innerid" id="city_innerid" runat="server" />
            <input type="hidden" name="city_all_code" id="city_all_code" runat="server" />
			<input type="text" name="city_all_name" id="city_all_name" onclick="window.open('slc_city_list.asp?city_id='+document.form1.city_innerid.value,'','toolbar=no,scrollbars=yes,resizable=1,menubar=no,width=450,height=350');" style="width:99%;" size="8" readonly runat="server" />
        </td>
    </tr>
    <tr>
        <td height="24px" class="category">联系地址：</td>
        <td height="24px" class="tdtext" colspan="3">
            <input name="contact_address" id="contact_address" type="text" class="Text" value="" style="width:99%;" MaxLength="255" runat="server" />
        </td>
        <td height="24px" class="category">当前状态：</td>
        <td height="24px" class="tdtext" colspan="3">
            <select size="1" name="contact_status" id="contact_status" style="width:99%;" runat="server">
                <option value="" selected>请选择</option>
                <option value="0">禁用</option>
                <option value="1">正常</option>
            </select>
        </td>
    </tr>
    <tr>
        <td height="24px" width="9%" class="category">学历：</td>
        <td height="24px" width="16%" class="tdtext">
            <input name="contact_education" id="contact_education" type="text" class="Text" value="" style="width:99%;" MaxLength="50" runat="server" />
        </td>
        <td height="24px" width="9%" class="category">学位：</td>
        <td height="24px" width="16%" class="tdtext">
            <input name="contact_degree" id="contact_degree" type="text" class="Text" value="" style="width:99%;" MaxLength="50" runat="server" />
        </td>
        <td height="24px" width="9%" class="category">专业：</td>
        <td height="24px" width="16%" class="tdtext">
            <input name="contact_specialty" id="contact_specialty" type="text" class="Text" value="" style="width:99%;" MaxLength="50" runat="server" />
        </td>
        <td height="24px" width="9%" class="category">毕业院校：</td>
        <td height="24px" width="16%" class="tdtext">
            <input name="contact_graduate_school" id="contact_graduate_school" type="text" class="Text" value="" style="width:99%;" MaxLength="50" runat="server" />
        </td>
    </tr>
    <tr>
        <td height="24px" width="9%" class="category">籍贯：</td>
        <td height="24px" width="16%" class="tdtext">
            <input name="contact_native_place" id="contact_native_place" type="text" class="Text" value="" style="width:99%;" MaxLength="50" runat="server" />
        </td>
        <td height="24px" width="9%" class="category">民族：</td>
        <td height="24px" width="16%" class="tdtext">
            <input name="contact_nation" id="contact_nation" type="text" class="Text" value="" style="width:99%;" MaxLength="50" runat="server" />
        </td>
        <td height="24px" width="9%" class="category">身高：</td>
        <td height="24px" width="16%" class="tdtext">
            <input type="text" name="contact_height" id="contact_height" style="width:99%;" MaxLength="5" onkeypress="if (event.keyCode!=46 && event.keyCode!=45 && (event.keyCode<48 || event.keyCode>57)) event.returnValue=false" onpaste="return false;" ondragenter="return false" datatype="Number" onchange="if(!isnumeric(this.value,0)){this.value=0};if(this.value=='' || this.value<0){this.value=0;};" runat="server" />
        </td>
        <td height="24px" width="9%" class="category">体重：</td>
        <td height="24px" width="16%" class="tdtext">
            <input type="text" name="contact_weight" id="contact_weight" style="width:99%;" MaxLength="5" onkeypress="if (event.keyCode!=46 && event.keyCode!=45 && (event.keyCode<48 || event.keyCode>57)) event.returnValue=false" onpaste="return false;" ondragenter="return false" datatype="Number" onchange="if(!isnumeric(this.value,0)){this.value=0};if(this.value=='' || this.value<0){this.value=0;};" runat="server" />
        </td>
    </tr>
    <tr>
        <td height="24px" width="9%" class="category">体型：</td>
        <td height="24px" width="16%" class="tdtext">
            <input name="contact_build" id="contact_build" type="text" class="Text" value="" style="width:99%;" MaxLength="50" runat="server" />
        </td>
        <td height="24px" width="9%" class="category">鞋码：</td>
        <td height="24px" width="16%" class="tdtext">
            <input name="contact_shoe_number" id="contact_shoe_number" type="text" class="Text" value="" style="width:99%;" MaxLength="50" runat="server" />
        </td>
        <td height="24px" width="9%" class="category">是否吸烟：</td>
        <td height="24px" width="16%" class="tdtext">
            <select size="1" name="contact_like_smoking" id="contact_like_smoking" style="width:99%;" runat="server">
                <option value="" selected>请选择</option>
                <option value="0">否</option>
                <option value="1">是</option>
            </select>
        </td>
        <td height="24px" width="9%" class="category">喜欢烟牌：</td>
        <td height="24px" width="16%" class="tdtext">
            <input name="contact_like_smoke_brand" id="contact_like_smoke_brand" type="text" class="Text" value="" style="width:99%;" MaxLength="50" runat="server" />
        </td>
    </tr>
    <tr>
        <td height="24px" width="9%" class="category">是否饮酒：</td>
        <td height="24px" width="16%" class="tdtext">
            <select size="1" name="contact_like_drinking" id="contact_like_drinking" style="width:99%;" runat="server">
                <option value="" selected>请选择</option>
                <option value="0">否</option>
                <option value="1">是</option>
            </select>
        </td>
        <td height="24px" width="9%" class="category">喜欢酒类：</td>
        <td height="24px" width="16%" class="tdtext">
            <input name="contact_like_wine_type" id="contact_like_wine_type" type="text" class="Text" value="" style="width:99%;" MaxLength="50" runat="server" />
        </td>
        <td height="24px" width="9%" class="category">喜欢酒牌：</td>
        <td height="24px" width="16%" class="tdtext">
            <input name="contact_like_wine_brand" id="contact_like_wine_brand" type="text" class="Text" value="" style="width:99%;" MaxLength="50" runat="server" />
        </td>
        
        <td height="24px" width="9%" class="category">酒量：</td>
        <td height="24px" width="16%" class="tdtext">
            <input name="contact_drinking_capacity" id="contact_drinking_capacity" type="text" class="Text" value="" style="width:99%;" MaxLength="50" runat="server" />
        </td>
    </tr>
    <tr>
        <td height="24px" width="9%" class="category">是否饮茶：</td>
        <td height="24px" width="16%" class="tdtext">
            <select size="1" name="contact_like_tea" id="contact_like_tea" style="width:99%;" runat="server">
                <option value="" selected>请选择</option>
                <option value="0">否</option>
                <option value="1">是</option>
            </select>
        </td>
        <td height="24px" width="9%" class="category">喜欢茶类：</td>
        <td height="24px" width="16%" class="tdtext">
            <input name="contact_like_tea_type" id="contact_like_tea_type" type="text" class="Text" value="" style="width:99%;" MaxLength="50" runat="server" />
        </td>
        <td height="24px" width="9%" class="category">饮食忌口：</td>
        <td height="24px" width="16%" class="tdtext">
            <input name="contact_diet" id="contact_diet" type="text" class="Text" value="" style="width:99%;" MaxLength="50" runat="server" />
        </td>
        
        <td height="24px" width="9%" class="category">疾病情况：</td>
        <td height="24px" width="16%" class="tdtext">
            <input name="contact_illness" id="contact_illness" type="text" class="Text" value="" style="width:99%;" MaxLength="50" runat="server" />
        </td>
    </tr>
    <tr>
        <td height="24px" width="9%" class="category">是否有驾照：</td>
        <td height="24px" width="16%" class="tdtext">
            <select size="1" name="contact_drive_license" id="contact_drive_license" style="width:99%;" runat="server">
                <option value="" selected>请选择</option>
                <option value="0">没有</option>
                <option value="1">有</option>
            </select>
        </td>
        <td height="24px" width="9%" class="category">是否有车：</td>
        <td height="24px" width="16%" class="tdtext">
            <select size="1" name="contact_car" id="contact_car" style="width:99%;" runat="server">
                <option value="" selected>请选择</option>
                <option value="0">没有</option>
                <option value="1">有</option>
            </select>
        </td>
        <td height="24px" width="9%" class="category">车型：</td>
        <td height="24px" width="16%" class="tdtext">
            <input name="contact_car_type" id="contact_car_type" type="text" class="Text" value="" style="width:99%;" MaxLength="50" runat="server" />
        </td>
        
        <td height="24px" width="9%" class="category">车牌号码：</td>
        <td height="24px" width="16%" class="tdtext">
            <input name="contact_car_number" id="contact_car_number" type="text" class="Text" value="" style="width:99%;" MaxLength="50" runat="server" />
        </td>
    </tr>
    <tr>
        <td height="24px" width="9%" class="category">明细特征：</td>
        <td height="24px" width="16%" class="tdtext" colspan="3">
            <input name="contact_feature" id="contact_feature" type="text" class="Text" value="" style="width:99%;" MaxLength="100" runat="server" />
        </td>
        <td height="24px" width="9%" class="category">爱好特长：</td>
        <td height="24px" width="16%" class="tdtext" colspan="3">
            <input name="contact_interest_and_speciality" id="contact_interest_and_speciality" type="text" class="Text" value="" style="width:99%;" MaxLength="100" runat="server" />
        </td>
    </tr>
    <tr>
        <td height="24px" width="9%" class="category">备注：</td>
        <td height="24px" width="16%" class="tdtext" colspan="7">
            <input name="contact_note" id="contact_note" type="text" class="Text" value="" style="width:99%;" MaxLength="100" runat="server" />
        </td>
    </tr>
</table>
<table border="0" align="center">
	<tr>
		<td align="center">
            <input type="hidden" name="contact_code" id="contact_code" class="Text" value="" style="width:99%;" maxlength="100" runat="server" />
            <input type="hidden" name="submit_str" id="submit_str" value="" />
			<INPUT type="button" id="add_button" onMouseOver="this.className='btn_bg_mouseover'" onMouseOut="this.className='btn_bg_mouseout'" onMouseDown="this.className='btn_bg_mousedown'" onMouseUp="this.className='btn_bg_mouseover'" class="btn_bg_mouseout" value=" 保存客户 " onclick="document.getElementById('submit_str').value='edit';document.getElementById('form1').submit();">
			<input type="button" id="delete_button" value=" 作废 " onclick="document.getElementById('submit_str').value='delete';document.getElementById('form1').submit();" />
		</td>
	</tr>
</table>
<%= search_result_down_content%>
</form>
</body>
</html>
