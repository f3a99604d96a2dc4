<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="client_info_view_product.aspx.cs" Inherits="MIS_crm_client_info_view_product" EnableEventValidation="true" Debug="true" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <script type="text/javascript">
        //点选一行：记下产品绑定编号，隐藏框架读入该产品填明细
        function selectRow(obj, id, product_code) {
            document.getElementById('id').value = id;
            document.getElementById('hidden_iframe').src = 'iframe_client_info_add_product.aspx?id=' + encodeURIComponent(id);
        }
    </script>
</head>
<body>
<form id="form1" runat="server">
        <asp:Repeater ID="Repeater1" runat="server">
            <HeaderTemplate>
    <table width="100%" border="0" cellpadding="0" cellspacing="1" class="back">
        <tr class="category">
            <td height="24px" align="center" width="3.5%">序号</td>
            <td height="24px" align="center" width="3.5%">选项</td>
            <td height="24px" align="center" width="3.5%">ID</td>
            <td height="24px" align="center" width="8%">物料编码</td>
            <td height="24px" align="center" width="8%">物料名称</td>
            <td height="24px" align="center" width="12%">物料规格</td>
            <td height="24px" align="center" width="15%">辅助信息</td>
            <td height="24px" align="center" width="15%">组成材料</td>
            <td height="24px" align="center" width="6%">单位</td>
            <td height="24px" align="center" width="6%">需求量</td>
        </tr>
            </HeaderTemplate>
            <ItemTemplate>
            <tr id="s<%# Repeater1.Items.Count + 1 %>" bgcolor='#ffffff' style="cursor:pointer;" onclick="selectRow('s<%# Repeater1.Items.Count + 1 %>','<%# Eval("id")%>','<%# Eval("product_code")%>');">
                <td align="center" height="24px"><%# Container.ItemIndex + 1 %></td>
                <td align="center" height="24px"><input type="checkbox" id="chklist_<%# Eval("id")%>" /></td>
                <td align="center" height="24px"><%# Eval("id")%></td>
                <td align="center" height="24px"><%# Eval("product_code")%></td>
                <td align="center" height="24px"><%# Eval("product_name")%></td>
                <td align="center" height="24px"><%# Eval("product_spec")%></td>
                <td align="center" height="24px"><%# Eval("assist_info")%></td>
                <td align="center" height="24px"><%# Eval("buildup_materiel")%></td>
                <td align="center" height="24px"><%# Eval("product_unit")%></td>
                <td align="center" height="24px"><%# Convert.ToDouble(Eval("demanded_quantity"))%></td>
            </tr>
            </ItemTemplate>
            <FooterTemplate>
            <tr id="Tr1" runat="server" bgcolor='#ffffff' visible='<%# bool.Parse((Repeater1.Items.Count == 0).ToString())%>'>
                <td align="center" colspan="8"><br/><asp:Label ID="lbmessage" runat="server" Text="未查到相关的数据！" visible='<%# bool.Parse((Repeater1.Items.Count == 0).ToString())%>' Height="24px" ForeColor="Red" Font-Size="Medium" Font-Bold="true"></asp:Label> </td>
            </tr>
            </table>
            </FooterTemplate>
        </asp:Repeater>


    <table width="100%" border="0" cellpadding="0" cellspacing="1" class="back">
       
        <tr>
            <td height="24px" width="8%" class="category">物料编码：</td>
            <td height="24px" width="24%" class="tdtext">
                <input name="product_code" type="text" class="Text" id="product_code" style="border:0px;width:99%;background-color:transparent;" Need="1" readonly="readonly" runat="server" />
            </td>
            <td height="24px" width="9%" class="category">产品名称：</td>
            <td height="24px" width="24%" class="tdtext">
                <input name="product_name" type="text" class="Text" id="product_name" value="" style="border:0px;width:99%;background-color:transparent;" Need="1" maxlength="50" readonly="readonly" runat="server" />
            </td>
            <td height="24px" width="9%" class="category">产品规格：</td>
            <td height="24px" width="24%" class="tdtext">
                <input name="product_spec" type="text" class="Text" id="product_spec" value="" style="border:0px;width:99%;background-color:transparent;" maxlength="50" readonly="readonly" runat="server" />
            </td>
        </tr>
        <tr>
            <td height="24px" class="category">产品需求量：</td>
            <td height="24px" class="tdtext">
                <input type="text" name="demanded_quantity" id="demanded_quantity" style="border:0px;width:99%;background-color:transparent;" Need="1" maxlength="10" onkeypress="if (event.keyCode!=46 && event.keyCode!=45 && (event.keyCode<48 || event.keyCode>57)) event.returnValue=false" onpaste="return false;" ondragenter="return false" datatype="Number" onchange="if(!isnumeric(this.value,0)){this.value=0};if(this.value=='' || this.value<0){this.value=0;};" runat="server" />
            </td>
            <td height="24px" class="category">辅助信息：</td>
            <td height="24px" class="tdtext" colspan="3">
                <input name="assist_info" type="text" class="Text" id="assist_info" value="" style="border:0px;width:99%;background-color:transparent;" maxlength="255" readonly="readonly" runat="server" />
            </td>
        </tr>
        <tr>
            <td height="24px" class="category">产品单位：</td>
            <td height="24px" class="tdtext">
                <input name="product_unit" type="text" class="Text" id="product_unit" value="" style="border:0px;width:99%;background-color:transparent;" Need="1" maxlength="20" readonly="readonly" runat="server" />
            </td>
            <td height="24px" class="category">组成材料：</td>
            <td height="24px" class="tdtext" colspan="3">
                <input name="buildup_materiel" type="text" class="Text" id="buildup_materiel" value="" style="border:0px;width:99%;background-color:transparent;" maxlength="255" readonly="readonly" runat="server" />
            </td>
        </tr>
    </table>
    
    <table border="0" align="center">
		<tr>
			<td align="center">
                <input type="hidden" id="tr_num" name="tr_num" value="" runat="server" />  
                <input type="hidden" id="id" name="id" value="" runat="server" />  
                <input type="hidden" name="belong_client_flow_id" id="belong_client_flow_id" value="" runat="server" />
			    <input type="hidden" name="submit_str" id="submit_str" value="add"/>
                <input type="hidden" name="checkform" id="checkform" value=""/>
			</td>
		</tr>
	</table>
</form>
<iframe width="0" height="0" id="hidden_iframe" name="hidden_iframe" style="display:none;"></iframe>
</body>
</html>
