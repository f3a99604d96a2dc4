<%@ Page Language="C#" AutoEventWireup="true" ValidateRequest="true"   Debug="true" CodeBehind="product_list_management.aspx.cs" Inherits="MIS_new_drp_product_list_management" %><%@ Import namespace="System.Data" %><%@ Import namespace="System.Data.SqlClient" %><%@ Import namespace = "Wuqi.Webdiyer" %><%@ Register Assembly="AspNetPager" Namespace="Wuqi.Webdiyer" TagPrefix="webdiyer" %><html xmlns="http://www.w3.org/1999/xhtml">
<head>
<meta http-equiv="Content-Type" content="text/html; charset=gb2312" />

<style type="text/css">
.active
{
    background-color:#FEE186;
}

td { word-break:break-all;word-wrap:break-word }
</style>
</head>
<body>
<form id="form1" runat="server">
<%=index_top_content%>
<%=search_term_up_content%>
<table cellpadding="0" cellspacing="0" align="center" style="width: 100%" class="border">
    <tr>
        <td height="24px" class="category" width="9%" nowrap="nowrap">客户产品子类：</td>
        <td height="24px" class="tdtext" width="16%">
            <select id="product_sort" name="product_sort" size="1" style="width:99%;" onChange="javascript:document.getElementById('word').value='no';window.form1.submit();" runat="server"></select>
        </td>
        <td height="24px" class="category" width="9%" nowrap="nowrap">物料子类：</td>
        <td height="24px" class="tdtext" width="16%">
            <select id="Y_FullNumber" name="Y_FullNumber" size="1" style="width:99%;" onChange="javascript:document.getElementById('word').value='no';window.form1.submit();" runat="server"></select>
        </td>
        <td height="24px" class="category" width="9%" nowrap="nowrap">物料规格：</td>
        <td height="24px" class="tdtext" width="16%">
            <input name="product_spec" type="text" runat="server" id="product_spec" value="" style="width:99%;" class="Text"/>
        </td>
        <td height="24px" class="category" width="9%" nowrap="nowrap">关联公司：</td>
        <td height="24px" class="tdtext" width="16%">
            <input name="link_company_id" type="text" runat="server" id="link_company_id" value="" style="width:99%;" class="Text"/>
        </td>
    </tr>
    <tr>
        <td height="24px" class="category" nowrap="nowrap">物料编号：</td>
        <td height="24px" class="tdtext">
            <input name="product_code" type="text" runat="server" id="product_code" value="" style="width:99%;" class="Text"/>
        </td>
        <td height="24px" class="category" nowrap="nowrap">物料名称：</td>
        <td height="24px" class="tdtext">
            <input name="product_name" type="text" runat="server" id="product_name" value="" style="width:99%;" class="Text"/>
        </td>
        <td height="24px" class="category" nowrap="nowrap">辅助信息：</td>
        <td height="24px" class="tdtext">
            <input name="assist_info" type="text" runat="server" id="assist_info" value="" style="width:99%;" class="Text"/>
        </td>
        <td height="24px" class="category" nowrap="nowrap">使用中：</td>
        <td height="24px" class="tdtext">
            <select id="product_using" name="product_using" size="1" style="width:99%;" runat="server">
                <option value="">请选择</option>
                <option value="0">是</option>
                <option value="1">否</option>
            </select>
        </td>
    </tr>
    <tr>
        <td height="24px" class="category" nowrap="nowrap">物料型号：</td>
        <td height="24px" class="tdtext">
            <input name="product_model" type="text" runat="server" id="product_model" value="" style="width:99%;" class="Text"/>
        </td>
        <td height="24px" class="category" nowrap="nowrap">父物料代码：</td>
        <td height="24px" class="tdtext">
            <input name="product_parent_code" type="text" runat="server" id="product_parent_code" value="" style="width:99%;" class="Text"/>
        </td>
        <td height="24px" class="category" nowrap="nowrap">组成材料：</td>
        <td height="24px" class="tdtext">
            <input name="buildup_materiel" type="text" runat="server" id="buildup_materiel" value="" style="width:99%;" class="Text"/>
        </td>
        
        <td height="24px" class="category" nowrap="nowrap" colspan="2">
            <center>
            显示<input type="text" id="show_row" name="show_row" style="text-align:center;width:40px;ime-mode:disabled;" size="5" maxlength="5" value="30" onkeyPress="if (event.keyCode!=46 && event.keyCode!=45 && (event.keyCode<48 || event.keyCode>57)) event.returnValue=false" onpaste="return false;" ondragenter="return false" onchange="if(!isnumeric(this.value,0)){this.value=30;};if(this.value=='' || this.value<0){this.value=30;};" runat="server"/>
            <input type="hidden" id="choose_code" name="choose_code"  value="" runat="server" />  
            <input type="hidden" id="word" name="word" value="" />
            </center>
        </td>
    </tr>
</table>
<%=search_term_down_content%>
<%=search_result_up_content%>

<asp:Repeater ID="Repeater1" runat="server" >
    <HeaderTemplate>
<table cellpadding="0" cellspacing="0" align="center" style="width: 100%" class="border">
    <tr class="border">
        <td nowrap="nowrap" style="height:24px;font-weight:bold;<%=table_show_no_style("序号", "''", "40px", "center")%>">序号</td>
        <td nowrap="nowrap" style="height:24px;font-weight:bold;<%=table_show_no_style("排序码", "''", "60px", "center")%>">排序码</td>
        <td nowrap="nowrap" style="height:24px;font-weight:bold;<%=table_show_no_style("物料编码", "''", "100px", "center")%>">物料编码</td>
        <td nowrap="nowrap" style="height:24px;font-weight:bold;<%=table_show_no_style("客户名称", "''", "200px", "center")%>">客户名称</td>
            <td nowrap="nowrap" style="height:24px;font-weight:bold;<%=table_show_no_style("客户处编码", "none", "100px", "center")%>">客户处编码</td>
            <td nowrap="nowrap" style="height:24px;font-weight:bold;<%=table_show_no_style("客户处名称", "none", "200px", "center")%>">客户处名称</td>
        <td nowrap="nowrap" style="height:24px;font-weight:bold;<%=table_show_no_style("规格", "''", "120px", "center")%>">规格</td>
        <td nowrap="nowrap" style="height:24px;font-weight:bold;<%=table_show_no_style("单位", "''", "50px", "center")%>">单位</td>
        <td nowrap="nowrap" style="height:24px;font-weight:bold;<%=table_show_no_style("参考售价", "''", "80px", "center")%>">参考售价</td>
        <td nowrap="nowrap" style="height:24px;font-weight:bold;<%=table_show_no_style("辅助信息", "none", "150px", "center")%>">辅助信息</td>
        <td nowrap="nowrap" style="height:24px;font-weight:bold;<%=table_show_no_style("组成材料", "none", "200px", "center")%>">组成材料</td>
        <td nowrap="nowrap" style="height:24px;font-weight:bold;<%=table_show_no_style("型号", "none", "120px", "center")%>">型号</td>
        <td nowrap="nowrap" style="height:24px;font-weight:bold;<%=table_show_no_style("优惠说明", "''", "150px", "center")%>">优惠说明</td>
        <td nowrap="nowrap" style="height:24px;font-weight:bold;<%=table_show_no_style("缩略图", "''", "150px", "center")%>">缩略图</td>
        <td nowrap="nowrap" style="height:24px;font-weight:bold;<%=table_show_no_style("图片1", "''", "150px", "center")%>">图片1</td>
        <td nowrap="nowrap" style="height:24px;font-weight:bold;<%=table_show_no_style("图片2", "''", "150px", "center")%>">图片2</td>
        <td nowrap="nowrap" style="height:24px;font-weight:bold;<%=table_show_no_style("图片3", "''", "150px", "center")%>">图片3</td>

    </tr>
    </thead>
</HeaderTemplate>
<ItemTemplate>
    <tr bgcolor="#FFFFFF" class="tr_w" id="tr_<%# Repeater1.Items.Count+1%>" onclick="selectRow('tr_<%# Repeater1.Items.Count+1%>','<%# Eval("id")%>','<%# Eval("product_code")%>');this.style.backgroundColor = '#C0D9E6'">
        
        <td style="height:24px;<%=table_show_no_style("序号", "''", "40px", "center")%>"><%# Repeater1.Items.Count+1%></td>
        <td style="height:24px;word-wrap:break-word;word-break:break-all;<%=table_show_no_style("排序码", "''", "60px", "center")%>"><%# Eval("sort_num")%></td>
        <td id="td_<%# Repeater1.Items.Count+1%>" style="height:24px;word-wrap:break-word;word-break:break-all;<%=table_show_no_style("物料编码", "''", "100px", "center")%>"><%# Eval("product_code")%></td>
        <td style="height:24px;word-wrap:break-word;word-break:break-all;<%=table_show_no_style("物料名称", "''", "200px", "center")%>" ><a href="#" onclick="javascript:window.open('client_view.aspx?choose_id=<%# Eval("id")%>&choose_code=<%# Eval("product_code")%>');return false;" title="点击查看物料名称信息"><%# Eval("product_name")%></a></td>
            <td style="height:24px;word-wrap:break-word;word-break:break-all;<%=table_show_no_style("客户处编码", "none", "100px", "center")%>"><%# Eval("client_product_code")%></td>
            <td style="height:24px;word-wrap:break-word;word-break:break-all;<%=table_show_no_style("客户处名称", "none", "200px", "center")%>"><%# Eval("out_product_name")%></td>
       <td style="height:24px;word-wrap:break-word;word-break:break-all;<%=table_show_no_style("规格", "''", "120px", "center")%>"><%# Eval("product_spec")%></td>
       <td style="height:24px;word-wrap:break-word;word-break:break-all;<%=table_show_no_style("单位", "''", "50px", "center")%>"><%# Eval("product_unit")%></td>
       <td style="height:24px;word-wrap:break-word;word-break:break-all;<%=table_show_no_style("参考售价", "''", "80px", "center")%>"><%# get_price(Eval("reference_cost_price").ToString())%></td>
       <td style="height:24px;word-wrap:break-word;word-break:break-all;<%=table_show_no_style("辅助信息", "none", "150px", "center")%>"><%# Eval("assist_info")%></td>
       <td style="height:24px;word-wrap:break-word;word-break:break-all;<%=table_show_no_style("组成材料", "none", "200px", "center")%>"><%# Eval("buildup_materiel")%></td>
       <td style="height:24px;word-wrap:break-word;word-break:break-all;<%=table_show_no_style("型号", "none", "120px", "center")%>"><%# Eval("product_model")%></td>
       <td style="height:24px;word-wrap:break-word;word-break:break-all;<%=table_show_no_style("优惠说明", "''", "150px", "center")%>"><%# Eval("promotion_remark")%></td>
       <td style="height:24px;word-wrap:break-word;word-break:break-all;<%=table_show_no_style("缩略图", "''", "150px", "center")%>"><%# get_pic(Eval("content_3").ToString())%></td>
       <td style="height:24px;word-wrap:break-word;word-break:break-all;<%=table_show_no_style("图片1", "''", "150px", "center")%>"><%# get_pic(Eval("content_0").ToString())%></td>
       <td style="height:24px;word-wrap:break-word;word-break:break-all;<%=table_show_no_style("图片2", "''", "150px", "center")%>"><%# get_pic(Eval("content_1").ToString())%></td>
       <td style="height:24px;word-wrap:break-word;word-break:break-all;<%=table_show_no_style("图片3", "''", "150px", "center")%>"><%# get_pic(Eval("content_2").ToString())%></td>
    </tr>
</ItemTemplate>
<FooterTemplate>
    <tr id="Tr1" runat="server" bgcolor="#ffffff" visible='<%# bool.Parse((Repeater1.Items.Count == 0).ToString())  %>'>
        <td align="center" colspan="20"><br/><asp:Label ID="lbmessage" Height="24px"  Visible='<%# bool.Parse((Repeater1.Items.Count == 0).ToString())  %>' ForeColor="Red" Font-Size="Medium" Font-Bold="true" Text="未查到相关的数据！" runat="server"></asp:Label></td>
    </tr>
</table>
<input type="hidden" id="tr_num" name="tr_num" value="<%#Repeater1.Items.Count%>">
</FooterTemplate>
</asp:Repeater>
<table cellpadding="0" cellspacing="0" align="right" width="500px" class="border"> <tr> <td align="left"> <webdiyer:AspNetPager ID="AspNetPager1" CssClass="paginator" CurrentPageButtonClass="cpb" AlwaysShow="true" FirstPageText="首页" LastPageText="尾页" 
     NextPageText="下一页" PageSize="12" PrevPageText="上一页" ShowCustomInfoSection="Left" CustomInfoTextAlign="Left" SubmitButtonText="Go" SubmitButtonClass="submitBtn"
     ShowPageIndexBox="Always" ShowPageIndex="false" LayoutType="Div"
        OnPageChanged="AspNetPager1_PageChanged" runat="server"> </webdiyer:AspNetPager> </td> </tr> </table>
<%=search_result_down_content%>
<script type="text/javascript">
//点选行：取消上一行的底色，记下所选物料编码
var choose_tr = "";
function selectRow(tr_id, id, product_code) {
    if (choose_tr != "" && document.getElementById(choose_tr) != null) { document.getElementById(choose_tr).style.backgroundColor = ""; }
    choose_tr = tr_id;
    document.getElementById("choose_code").value = product_code;
}
//编辑所选物料的图文信息
function edit_order() {
    var choose_code = document.getElementById("choose_code").value;
    if (choose_code == "") { alert("请先选择物料！"); return; }
    window.open("product_list_inf_edit.aspx?choose_code=" + encodeURIComponent(choose_code), "", "toolbar=no,scrollbars=yes,resizable=1,menubar=no,width=900,height=600");
}
</script>
</form>

</body>
</html>
