<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="ajax_weixin_product_list_fav.aspx.cs" Inherits="MIS_new_drp_ajax_weixin_product_list_fav" %>
