<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="client_info_edit_investment.aspx.cs" Inherits="MIS_crm_client_info_edit_investment" %>

<!DOCTYPE html PUBLIC "-//W3C//DTD XHTML 1.0 Transitional//EN" "http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd">
<html xmlns="http://www.w3.org/1999/xhtml">
<head>
    <title></title>
    <link href="/css/import_basic.css" rel="stylesheet" type="text/css" />
    <script type="text/javascript">
        var highlightcolor = '#c1ebff';
        var clickcolor = '#FFF6D9';

        /**
        * 鼠标移动到一行的时候触发事件 加入样式
        */
        function changeover() {
            var source = event.srcElement;
            if (source.tagName == "TR" || source.tagName == "TABLE")
                return;
            while (source.tagName != "TD")
                source = source.parentElement;
            source = source.parentElement;
            cs = source.children;
            if (cs[1].style.backgroundColor != highlightcolor && source.id != "nc" && cs[1].style.backgroundColor != clickcolor && source.id != "nc")
                for (i = 0; i < cs.length; i++)
                    cs[i].style.backgroundColor = highlightcolor;
        }
        /**
        * 移除高亮
        */
        function changeout() {
            var source = event.srcElement;
            if (source.tagName == "TR" || source.tagName == "TABLE")
                return;
            while (source.tagName != "TD")
                source = source.parentElement;
            source = source.parentElement;
            cs = source.children;
            if (cs[1].style.backgroundColor != highlightcolor && source.id != "nc" && cs[1].style.backgroundColor != clickcolor && source.id != "nc")
                for (i = 0; i < cs.length; i++)
                    cs[i].style.backgroundColor = "";
        }
        /**
        * 修改或者添加
        */
        function doActionModify(invest_code) {
            document.getElementById("investment_code").value = invest_code;
            window.Dg6.load({
                id: 'paopao',
                title: '编辑投资组织信息',
                url: 'client_info_edit_investment_Edit.aspx?Action=Modify&invest_code=' + invest_code,
                width: 800,
                height: 560,
                unclose: true,
                lock: true,
                fixed: false
            });
        }

        /*
        点选一行：记下投融资编号，隐藏框架读入该行填表
        */
        function selectRow(obj, num) {
            document.getElementById("investment_code").value = num;
            document.getElementById("hidden_iframe").src = "iframe_client_info_add_investment.aspx?investment_code=" + encodeURIComponent(num);
        }

        //选中
        function setTrBgColor(id) {
            var obj = document.getElementById(id);
            if (obj != null) {
                obj.style.backgroundColor = "#ffec8b";
            }

        }

        //取消选中
        function unSetTrBgColor(id) {
            var obj = document.getElementById(id);
            if (obj != null) {
                obj.style.backgroundColor = "#ffffff";
            }
        }

        //单击选中当前行
        function tr_onclick(num) {
            if (document.getElementById("chklist_" + num).checked == false) {
                setTrBgColor("s" + num);
            }
            else {
                unSetTrBgColor("s" + num);
            }
        }

        //鼠标移入行事件
        function tr_onmouseover(num) {
            setTrBgColor("s" + num);
        }

        //鼠标移出行事件
        function tr_onmouseout(num) {
            if (document.getElementById("chklist_" + num).checked == false) unSetTrBgColor("s" + num);
        }

    </script>
    <style type="text/css">
        .STYLE1 {
            color: #FF0000
        }
    </style>
</head>
<body>
    <form id="form1" method="post" runat="server">
        <asp:Repeater ID="Repeater1" runat="server">
            <HeaderTemplate>
                <table width="100%" style="border: 1px solid #D6E6F2; background-color: #F7F7F7;" align="center" border="1" cellpadding="0" cellspacing="0" bordercolor="#D6E6F2" bordercolordark="#ffffff" bgcolor="#F7F7F7">
                    <tr height="24px">
                        <td style="width: 5%; text-align: center;">编号 </td>
                        <td style="width: 5%; text-align: center;">序号</td>
                        <td style="width: 20%; text-align: center;">投资组织</td>
                        <td style="width: 10%; text-align: center;">投资类型</td>
                        <td style="width: 10%; text-align: center;">获得投资金额</td>
                        <td style="width: 100; text-align: center;">备注说明 </td>
                    </tr>
            </HeaderTemplate>
            <ItemTemplate>
                <tr id="s<%# Repeater1.Items.Count+1%>" bgcolor="#ffffff" style="cursor:pointer;" onclick="selectRow('s<%# Repeater1.Items.Count+1%>','<%# Eval("investment_flow_id")%>');">
                    <td align="center" height="24px"><%#  Eval("investment_flow_id")%> </td>
                    <td align="center" height="24px"><%# Repeater1.Items.Count+1%> </td>
                    <td align="center" height="24px"><%#  Eval("investment_organization")%> </td>
                    <td align="center" height="24px"><%#  Eval("investment_type")%> </td>
                    <td align="center" height="24px"><%#  Eval("investment_price")%> </td>
                    <td align="center" height="24px"><%#  Eval("investment_remark")%> </td>
                </tr>
            </ItemTemplate>
            <FooterTemplate>
                <input type="hidden" id="delete_id" name="delete_id" value="">
                <tr id="Tr1" bgcolor="#ffffff" runat="server" visible='<%#bool.Parse((Repeater1.Items.Count==0).ToString())%>'>
                    <td align="center" colspan="8"><br/><asp:Label ID="lbmessage" runat="server" Height="24px" ForeColor="Red" Font-Size="Medium" Font-Bold="True" Text="未查到相关的数据！" Visible ='<%#bool.Parse((Repeater1.Items.Count==0).ToString())%>'></asp:Label> </td>
                </tr>
                </table>
            </FooterTemplate>
        </asp:Repeater>
        <table width="100%" style="background-color: #F7F7F7; border: 1px solid #D6E6F2; color: #000000;" align="center" border="1" cellpadding="0" cellspacing="0" bordercolor="#D6E6F2" bordercolordark="#ffffff" bgcolor="#F7F7F7">
            <tr align="center" height="24px" bgcolor="#ffffff" style="cursor: hand">
                <td height="24px" colspan="8">
                    <a href="client_info_edit_investment_Edit.aspx?Action=Add" target="rightFrame" style="text-decoration: none; color: Red;">
				<strong>新增投资组织信息</strong>
                    </a>
                </td>
            </tr>
        </table>
        <table width="100%" style="border: 1px solid #99BBE8;" align="center" border="0" cellpadding="0" cellspacing="0" bgcolor="#FFFFFF">
            <tr height="24px">
                <td style="background-color: #E0ECFF;width:9%;" class="category">投资组织：</td>
                <td height="24px" style="width:16%;" class="tdtext">
                    <input type="text" name="investment_organization" id="investment_organization" runat="server" style="width: 99%;background-color:#FFFFAA;" Need="1" class="Text" value="" maxLength="255">
                </td>
                <td height="24px" width="9%" class="category">投资类型：</td>
                <td height="24px" width="16%" class="tdtext">
                    <input type="text" name="investment_type" id="investment_type" runat="server" style="width: 99%;" class="Text" value="" maxLength="255">
                </td>
                <td height="24px" width="9%" class="category">获得投资金额：</td>
                <td height="24px" width="16%" class="tdtext">
                    <input name="investment_price" id="investment_price" runat="server" type="text" style="width: 100%;" maxlength="5" onkeypress="if (event.keyCode!=46 && event.keyCode!=45 && (event.keyCode<48 || event.keyCode>57)) event.returnValue=false" onpaste="return false;" ondragenter="return false" datatype="Number" onchange="if(!isnumeric(this.value,0)){this.value=0};if(this.value=='' || this.value<0){this.value=0;};" value="0">
                </td>
            </tr>
            <tr>
                <td height="24px" width="9%" class="category">备注说明：</td>
                <td height="24px" width="16%" class="tdtext" colspan="7">
					<input type="text" name="investment_remark" id="investment_remark" runat="server" style="width: 99%;" class="Text" value="" maxLength="255">
                </td>
            </tr>
        </table>
        <table border="0" align="center">
    		<tr>
        		<td align="center">
                    <input type="hidden" id="investment_code" name="investment_code" runat="server" value="">  
                    <input type="hidden" id="tr_num" name="tr_num" runat="server" value="">  
                    <input type="hidden" name="cid" id="cid" runat="server" value="">
                    <input type="hidden" id="belong_client_flow_id" name="belong_client_flow_id" runat="server" value="">
                    <input type="hidden" name="submit_str" id="submit_str" value="" />
                    <input type="button" value="新增" onclick="document.getElementById('submit_str').value='add';document.getElementById('form1').submit();" />
                    <input type="button" value="修改" onclick="document.getElementById('submit_str').value='edit';document.getElementById('form1').submit();" />
                    <input type="button" value="作废" onclick="document.getElementById('submit_str').value='delete';document.getElementById('form1').submit();" />
      			</td>
    		</tr>
        </table>
    </form>
    <iframe width="0" height="0" id="hidden_iframe" name="hidden_iframe" style="display: none;"></iframe>
</body>
</html>
