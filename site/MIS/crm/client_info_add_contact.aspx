<%@ Page Language="C#" AutoEventWireup="true" Inherits="MIS_crm_client_info_add_contact" %>
<!DOCTYPE html>
<html>
<head>
    <title>客户联系人</title>
</head>
<body>
<form id="form1" runat="server">
<asp:Repeater ID="Repeater1" runat="server">
    <HeaderTemplate>
<table>
    <tr>
        <td>联系人编号</td>
        <td>联系人姓名</td>
        <td>尊称</td>
        <td>联系部门</td>
        <td>联系人职务</td>
        <td>联系人电话</td>
        <td>联系人手机</td>
        <td>联系人QQ</td>
        <td>微信号</td>
        <td>Email</td>
    </tr>
    </HeaderTemplate>
    <ItemTemplate>
    <tr>
        <td><%# HttpUtility.HtmlEncode(Eval("contact_flow_id") + "") %></td>
        <td><%# HttpUtility.HtmlEncode(Eval("contact_name") + "") %></td>
        <td><%# HttpUtility.HtmlEncode(Eval("contact_nick_name") + "") %></td>
        <td><%# HttpUtility.HtmlEncode(Eval("contact_dept") + "") %></td>
        <td><%# HttpUtility.HtmlEncode(Eval("contact_position") + "") %></td>
        <td><%# HttpUtility.HtmlEncode(Eval("contact_tel") + "") %></td>
        <td><%# HttpUtility.HtmlEncode(Eval("contact_mobile") + "") %></td>
        <td><%# HttpUtility.HtmlEncode(Eval("contact_qq") + "") %></td>
        <td><%# HttpUtility.HtmlEncode(Eval("contact_weixin") + "") %></td>
        <td><%# HttpUtility.HtmlEncode(Eval("contact_email") + "") %></td>
    </tr>
    </ItemTemplate>
    <FooterTemplate>
</table>
    </FooterTemplate>
</asp:Repeater>
<table>
    <tr><td>联系人姓名：</td><td><input type="text" id="contact_name" name="contact_name" value="" /></td></tr>
    <tr><td>尊称：</td><td><input type="text" id="contact_nick_name" name="contact_nick_name" value="" /></td></tr>
    <tr><td>生日：</td><td><input type="text" id="contact_birthday" name="contact_birthday" value="" /></td></tr>
    <tr><td>部门：</td><td><input type="text" id="contact_dept" name="contact_dept" value="" /></td></tr>
    <tr><td>岗位：</td><td><input type="text" id="contact_position" name="contact_position" value="" /></td></tr>
    <tr><td>办公电话：</td><td><input type="text" id="contact_tel" name="contact_tel" value="" /></td></tr>
    <tr><td>手机：</td><td><input type="text" id="contact_mobile" name="contact_mobile" value="" /></td></tr>
    <tr><td>传真：</td><td><input type="text" id="contact_fax" name="contact_fax" value="" /></td></tr>
    <tr><td>Email：</td><td><input type="text" id="contact_email" name="contact_email" value="" /></td></tr>
    <tr><td>QQ：</td><td><input type="text" id="contact_qq" name="contact_qq" value="" /></td></tr>
    <tr><td>微信：</td><td><input type="text" id="contact_weixin" name="contact_weixin" value="" /></td></tr>
    <tr><td>MSN：</td><td><input type="text" id="contact_msn" name="contact_msn" value="" /></td></tr>
    <tr><td>现住省市：</td><td><input type="text" id="city_all_name" name="city_all_name" value="" /></td></tr>
    <tr><td>地址：</td><td><input type="text" id="contact_address" name="contact_address" value="" /></td></tr>
    <tr><td>学历：</td><td><input type="text" id="contact_education" name="contact_education" value="" /></td></tr>
    <tr><td>学位：</td><td><input type="text" id="contact_degree" name="contact_degree" value="" /></td></tr>
    <tr><td>专业：</td><td><input type="text" id="contact_specialty" name="contact_specialty" value="" /></td></tr>
    <tr><td>毕业院校：</td><td><input type="text" id="contact_graduate_school" name="contact_graduate_school" value="" /></td></tr>
    <tr><td>籍贯：</td><td><input type="text" id="contact_native_place" name="contact_native_place" value="" /></td></tr>
    <tr><td>民族：</td><td><input type="text" id="contact_nation" name="contact_nation" value="" /></td></tr>
    <tr><td>身高：</td><td><input type="text" id="contact_height" name="contact_height" value="" /></td></tr>
    <tr><td>体重：</td><td><input type="text" id="contact_weight" name="contact_weight" value="" /></td></tr>
    <tr><td>体型：</td><td><input type="text" id="contact_build" name="contact_build" value="" /></td></tr>
    <tr><td>鞋码：</td><td><input type="text" id="contact_shoe_number" name="contact_shoe_number" value="" /></td></tr>
    <tr><td>喜欢烟牌：</td><td><input type="text" id="contact_like_smoke_brand" name="contact_like_smoke_brand" value="" /></td></tr>
    <tr><td>喜欢酒类：</td><td><input type="text" id="contact_like_wine_type" name="contact_like_wine_type" value="" /></td></tr>
    <tr><td>喜欢酒牌：</td><td><input type="text" id="contact_like_wine_brand" name="contact_like_wine_brand" value="" /></td></tr>
    <tr><td>酒量：</td><td><input type="text" id="contact_drinking_capacity" name="contact_drinking_capacity" value="" /></td></tr>
    <tr><td>喜欢茶类：</td><td><input type="text" id="contact_like_tea_type" name="contact_like_tea_type" value="" /></td></tr>
    <tr><td>饮食忌口：</td><td><input type="text" id="contact_diet" name="contact_diet" value="" /></td></tr>
    <tr><td>疾病情况：</td><td><input type="text" id="contact_illness" name="contact_illness" value="" /></td></tr>
    <tr><td>车型：</td><td><input type="text" id="contact_car_type" name="contact_car_type" value="" /></td></tr>
    <tr><td>车牌号码：</td><td><input type="text" id="contact_car_number" name="contact_car_number" value="" /></td></tr>
    <tr><td>明细特征：</td><td><input type="text" id="contact_feature" name="contact_feature" value="" /></td></tr>
    <tr><td>爱好特长：</td><td><input type="text" id="contact_interest_and_speciality" name="contact_interest_and_speciality" value="" /></td></tr>
    <tr><td>备注：</td><td><input type="text" id="contact_note" name="contact_note" value="" /></td></tr>
    <tr><td>照片：</td><td><input type="text" id="contact_pic" name="contact_pic" value="" /></td></tr>
    <tr><td>性别：</td><td><select id="contact_sex" name="contact_sex"><option value="0">男</option><option value="1">女</option></select></td></tr>
    <tr><td>是否吸烟：</td><td><select id="contact_like_smoking" name="contact_like_smoking"><option value="">请选择</option><option value="0">否</option><option value="1">是</option></select></td></tr>
    <tr><td>是否饮酒：</td><td><select id="contact_like_drinking" name="contact_like_drinking"><option value="">请选择</option><option value="0">否</option><option value="1">是</option></select></td></tr>
    <tr><td>是否饮茶：</td><td><select id="contact_like_tea" name="contact_like_tea"><option value="">请选择</option><option value="0">否</option><option value="1">是</option></select></td></tr>
    <tr><td>是否有驾照：</td><td><select id="contact_drive_license" name="contact_drive_license"><option value="">请选择</option><option value="0">没有</option><option value="1">有</option></select></td></tr>
    <tr><td>是否有车：</td><td><select id="contact_car" name="contact_car"><option value="">请选择</option><option value="0">没有</option><option value="1">有</option></select></td></tr>
    <tr><td>自定义字段1：</td><td><input type="text" id="custom_field_1" name="custom_field_1" value="" /></td></tr>
    <tr><td>自定义字段2：</td><td><input type="text" id="custom_field_2" name="custom_field_2" value="" /></td></tr>
    <tr><td>自定义字段3：</td><td><input type="text" id="custom_field_3" name="custom_field_3" value="" /></td></tr>
    <tr><td>自定义字段4：</td><td><input type="text" id="custom_field_4" name="custom_field_4" value="" /></td></tr>
    <tr><td>自定义字段5：</td><td><input type="text" id="custom_field_5" name="custom_field_5" value="" /></td></tr>
    <tr><td>自定义字段6：</td><td><input type="text" id="custom_field_6" name="custom_field_6" value="" /></td></tr>
    <tr><td>自定义字段7：</td><td><input type="text" id="custom_field_7" name="custom_field_7" value="" /></td></tr>
    <tr><td>自定义字段8：</td><td><input type="text" id="custom_field_8" name="custom_field_8" value="" /></td></tr>
    <tr><td>自定义字段9：</td><td><input type="text" id="custom_field_9" name="custom_field_9" value="" /></td></tr>
    <tr><td>自定义字段10：</td><td><input type="text" id="custom_field_10" name="custom_field_10" value="" /></td></tr>
    <tr><td>自定义字段11：</td><td><input type="text" id="custom_field_11" name="custom_field_11" value="" /></td></tr>
    <tr><td>自定义字段12：</td><td><input type="text" id="custom_field_12" name="custom_field_12" value="" /></td></tr>
    <tr><td>自定义字段13：</td><td><input type="text" id="custom_field_13" name="custom_field_13" value="" /></td></tr>
    <tr><td>自定义字段14：</td><td><input type="text" id="custom_field_14" name="custom_field_14" value="" /></td></tr>
    <tr><td>自定义字段15：</td><td><input type="text" id="custom_field_15" name="custom_field_15" value="" /></td></tr>
    <tr><td>自定义字段16：</td><td><input type="text" id="custom_field_16" name="custom_field_16" value="" /></td></tr>
    <tr><td>自定义字段17：</td><td><input type="text" id="custom_field_17" name="custom_field_17" value="" /></td></tr>
    <tr><td>自定义字段18：</td><td><input type="text" id="custom_field_18" name="custom_field_18" value="" /></td></tr>
    <tr><td>自定义字段19：</td><td><input type="text" id="custom_field_19" name="custom_field_19" value="" /></td></tr>
    <tr><td>自定义字段20：</td><td><input type="text" id="custom_field_20" name="custom_field_20" value="" /></td></tr>
    <tr><td>联系人编号：</td><td><input type="text" id="contact_code" name="contact_code" value="" /></td></tr>
</table>
<input type="hidden" id="city_innerid" name="city_innerid" value="" />
<input type="hidden" id="city_all_code" name="city_all_code" value="" />
<input type="hidden" id="tr_num" name="tr_num" value="" runat="server" />
<input type="hidden" id="belong_client_flow_id" name="belong_client_flow_id" value="" runat="server" />
<input type="hidden" id="submit_str" name="submit_str" value="" />
<input type="button" value="添加" onclick="document.getElementById('submit_str').value='add';document.forms[0].submit();" />
<input type="button" value="编辑" onclick="document.getElementById('submit_str').value='edit';document.forms[0].submit();" />
<input type="button" value="作废" onclick="document.getElementById('submit_str').value='delete';document.forms[0].submit();" />
</form>
</body>
</html>
