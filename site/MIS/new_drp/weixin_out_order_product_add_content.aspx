<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="weixin_out_order_product_add_content.aspx.cs" Inherits="MIS_new_drp_weixin_out_order_product_add_content" %>
