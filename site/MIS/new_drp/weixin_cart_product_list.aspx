<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="weixin_cart_product_list.aspx.cs" Inherits="MIS_new_drp_weixin_cart_product_list" Debug="true"%>
<head>
	<title>点击下面商品即可购买</title>
</head>
<div class="Inside_pages">
	<div class="cart_warp">
		<div class="cart_details cart_details2">
			<a href="product_list.aspx" style="width:45%; color:#61b6fc; font-size:14px; display:block; text-decoration:none;">
				<img src="../images/icon_goods.png" width="12"/>
				继续选购产品</a>
			<a href="cart_product_list.aspx" style="width:45%; color:#61b6fc; font-size:14px; display:block; text-decoration:none;">
				<img src="../images/icon_cart.png" width="12"/>
				返回购物车</a>
		</div> 
        <div class="image_explain">友情提示：首次下单可点击上方产品图片查看原件大图。</div><br /><br />
		<div id="cart_content">
		
		</div>
        
		
	</div>
	<div class="toolbar">
		<div class="Price_check">
			<div>
                <a style="background-color: #905aa8; border-color: #57247c; color: white; font-size: 12px; line-height: 5px;" href="cart_product_list.aspx">
			        <img width="9" style="display:none;" src="../images/icon_Shopping_cart_white.png"> 返回总购物车
			    </a>回首页，购物车查看本城市购物车，去其它城市购物，在那边购物车
			</div>
            总计<span style="color:#CE0000;" id="totalNum" runat="server">0</span> &nbsp;
            <span style="color:#929292;">合计:</span><span style="color:#CE0000;" id="all_productPrice_total" runat="server">￥0</span>
		</div>
		<div class="Order_button">
			<span class="btn btn-info btn-cart" style="padding-left:0.5em;padding-right:0.5em;" id="go_back" runat="server" onclick="javascript:go_out_order_add();">继续购物</span>
            <span class="btn btn-buy btn-cart" style="padding-left:0.5em;padding-right:0.5em;" id="submit_button" runat="server" onclick="javascript:go_submit_order();">立即提交</span>
		</div>
	</div>
</div>
<input type="hidden" name="nowOpenid" id="nowOpenid"  runat="server" value="" />
<input type="hidden" name="clientCode" id="clientCode"  runat="server" value="" />
<script>
	$(".Choose").each(function(){
	  $(".Choose:first").addClass("Choose_on");
	  $(".goods_list").each(function(){
		$(".goods_list:first").show();
	  });
	  $(this).click(function(){
		$(this).addClass("Choose_on");
		$(this).siblings().removeClass("Choose_on");
		$(".goods_list")
		  .eq($(this).index()).show()
		  .siblings().hide()
	  })
	})
	$(".quantity_contorl").find("a").click(function(){
	  $(this).siblings("input").val()=="1" ? $(this).siblings(".cut").removeClass("cut").addClass("no-cut") : $(this).siblings(".no-cut").removeClass("no-cut").addClass("cut");
	})
</script></body>
</html>
<script src="../inc/pinyin/jquery-1.8.3.min.js"></script>
<script src="../inc/pinyin/jquery.cookies.2.2.0.js"></script>
<script language="javascript" type="text/javascript" src="weixin_cart_product_list.js"></script>
<script language="javascript" type="text/javascript" src="../inc/jquery-1.4.2.js"></script>	
