<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="weixin_sales_promotion.aspx.cs" Inherits="MIS_new_drp_weixin_sales_promotion" %>
<!DOCTYPE html>
<html>
<head>
    <title>更多活动 </title>
    <meta http-equiv="Content-Type" content="text/html; charset=utf-8" />
    <meta name="Keywords" content="alvalor">
    <meta name="Description" content="">
    <script type="text/javascript" src="/weixin/weixin/Scripts/jquery.js"></script>
    <script type="text/javascript" src="/weixin/weixin/Scripts/common.js"></script>
    <script type="text/javascript" src="/weixin/weixin/Scripts/swiper-3.3.1.min.js"></script>
    <link rel="stylesheet" href="wx_sales_promotion/css/swiper-3.3.1.min.css">
    <link rel="stylesheet" href="wx_sales_promotion/css/base.css" type="text/css" />
    <link rel="stylesheet" href="wx_sales_promotion/css/style.css" type="text/css" />
</head>
<body>
    <form id="form1">

    <!-- 排序 :清空 -->
    <div id="tab_sort" class="tab_sort">
        <span class="right"></span>
    <!-- 产品分类 -->
        <p onclick="ohideHiden()">产品分类</p> 
    <!-- 数量范围 -->
        <p data-id="3" onclick="sort_Data(3)">数量     
           <span name="asc">
             <em class="tri act"></em>
             <em class="tri2 "></em>
           </span>
        </p>
    <!-- 价格区间 -->
        <p data-id="4" onclick="sort_Data(4)">价格     
           <span name="desc">
             <em class="tri"></em>
             <em class="tri2 act"></em>
           </span>
        </p>
    </div>

<!--  类型 -->
    <div id="class_hid" class="tab_class" style="display:none">
       <!-- 轮播图 --> 
       <div class="swiper-container swiper2">
            <div class="swiper-wrapper">
                 <%= slide_pic %>     
            </div>
            <!-- Add Pagination -->
            <div class="swiper-pagination slide_go"><%= slide_li %></div>  

      </div>     
       <!--产品类型-->   
       <div class="pic_product">
           <ul><%= product_sort_pic %></ul>           
       </div>   
    </div>

<!--内容显示-->
    <div id="Clist" class="wrap" style="width:100%;">
     <%= product_list_content %> 

        <div class="noMoreData_contains">
            <span id="loading">数据加载中，请稍后...</span> 
            <span id="noMoreData" class="text_grey">没有更多数据了...</span>
        </div>

    </div>
<!--End 内容显示-->

<input type="hidden" id="nowOpenid" name="nowOpenid" runat="server" value="" />
    <input type="hidden" id="clientCode" name="clientCode" runat="server" value="" />
    
    </form>
</body>
</html>
<script type="text/javascript" src="wx_sales_promotion/js/more.js"></script>
