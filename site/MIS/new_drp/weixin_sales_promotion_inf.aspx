<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="weixin_sales_promotion_inf.aspx.cs" Inherits="MIS_new_drp_weixin_sales_promotion_inf" %>
<!DOCTYPE html>
<html>
<head>
    <title></title>
</head>
<body>
<table width="100%" border="0" cellspacing="0" cellpadding="0">
    <tr>
        <td width="95%" align="left" style="padding-top:0.5em;padding-left:0.5em;padding-right:0.5em;"><span id="promotionTitle" runat="server" style="font-size:1.2em;"></span></td>
    </tr>
    <tr>
        <td width="95%" align="left" style="padding-top:0.3em;padding-left:0.5em;padding-right:0.5em;"><span style="font-size:0.7em;color:#929292">发布日期：</span><span id="inputTime" runat="server" style="font-size:0.7em;color:#929292"></span></td>
    </tr>
    <tr>
        <td width="95%" align="left" style="padding-top:0.3em;padding-left:0.5em;padding-right:0.5em;"><span style="font-size:0.7em;color:#929292">活动时间：</span><span id="promotionTimeStart" runat="server" style="font-size:0.7em;color:#00A1EA"></span>&nbsp;<span style="font-size:0.7em;color:#929292">至</span>&nbsp;<span id="promotionTimeEnd" runat="server" style="font-size:0.7em;color:#00A1EA"></span></td>
    </tr>           
</table>
<table width="100%" border="0" cellspacing="0" cellpadding="0">
    <tr>
        <td width="95%" align="left" style="padding-left:0.5em;padding-right:0.5em;"><%= promotionContent %></td>
    </tr>          
</table>
<input type="hidden" id="nowOpenid" name="nowOpenid" runat="server" value="" />
<input type="hidden" id="clientCode" name="clientCode" runat="server" value="" />
<input type="hidden" id="pId" name="pId" runat="server" value="" />
</body>
</html>
