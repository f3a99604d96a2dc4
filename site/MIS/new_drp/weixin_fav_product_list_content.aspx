<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="weixin_fav_product_list_content.aspx.cs" Inherits="MIS_new_drp_weixin_fav_product_list_content" %>
