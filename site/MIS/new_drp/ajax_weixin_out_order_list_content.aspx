<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ajax_weixin_out_order_list_content.aspx.cs" Inherits="MIS_new_drp_ajax_weixin_out_order_list_content" %>
