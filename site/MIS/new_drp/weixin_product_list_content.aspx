<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="weixin_product_list_content.aspx.cs" Inherits="MIS_new_drp_weixin_product_list_content" %>
