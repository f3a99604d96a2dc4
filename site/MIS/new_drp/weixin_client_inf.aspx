<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="weixin_client_inf.aspx.cs" Inherits="MIS_new_drp_weixin_client_inf" %>
<!DOCTYPE html>
<html>
<head>
    <title></title>
</head>
<body>
		<table width="100%" border="0" cellspacing="0" cellpadding="0" class="tabtop13">
		  <tr>
			<td width="2%"><img src="images/alert.gif" width="11" height="9"></td>
             
			<td width="83%" height="20"> 
					<straong>客户信息</straong>
			<td width="15%">
				   <div align="right">
					<a href="javascript:void(0);" onclick="history.back();"> 
					  <img src="images/confirm_re.gif" alt="返回" width="60" height="20" border="0"> 
					  </a></div>
			</td>
			</td>
		  </tr>
		</table><br/>
	<table width="100%">
		<tr>
			<td style="padding-left:10px;" >客户名称：</td>
		</tr>
		<tr>
<div id="clientName" runat="server" style="font-size:0.8em;color:#00a1ea;">&nbsp;</div>
		</tr>	
		<tr>
			<td style="padding-left:10px;display:none;" >地址：</td>
		</tr>
		<tr>
			<td></td>
		</tr>
		<tr>
			<td colspan="2" width="100%">
<div id="fristAddressSpan" runat="server" style="font-size:0.8em;color:#00a1ea;" name="fristAddressSpan">&nbsp;</div><br/>		
			</td>
		</tr>
		<tr>
			<td style="padding-left:10px;" >电话：</td>
		</tr>
		<tr>
<div id="clientTel" runat="server" style="font-size:0.8em;color:#00a1ea;">&nbsp;</div><br/>		
			</td>
		</tr>
		<tr>
			<td style="padding-left:10px;" >联系人：</td>
		</tr>
		<tr>
<div id="contactName" runat="server" style="font-size:0.8em;color:#00a1ea;">&nbsp;</div><br/>		
			</td>
		</tr>
		<tr>
			<td style="padding-left:10px;" >手机号：</td>
		</tr>
		<tr>
<div id="contactMobile" runat="server" style="font-size:0.8em;color:#00a1ea;">&nbsp;</div><br/>
			</td>
		</tr>
<input type="hidden" id="nowOpenid" name="nowOpenid" runat="server" value="" />
<input type="hidden" id="clientCode" name="clientCode" runat="server" value="" />

	</table>

</body>
</html>
