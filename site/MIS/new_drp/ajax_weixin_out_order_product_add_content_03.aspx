<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ajax_weixin_out_order_product_add_content_03.aspx.cs" Inherits="MIS_new_drp_ajax_weixin_out_order_product_add_content_03" %>
