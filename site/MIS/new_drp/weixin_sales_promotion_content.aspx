<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="weixin_sales_promotion_content.aspx.cs" Inherits="MIS_new_drp_weixin_sales_promotion_content" %>
