<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="send_weixin_notice.aspx.cs" Inherits="MIS_new_drp_send_weixin_notice" %>
