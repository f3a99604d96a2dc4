<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="weixin_product_content.aspx.cs" Inherits="MIS_new_drp_weixin_product_content"
    Debug="true" EnableSessionState="True" %>

<%@ Import Namespace="System.Net.Mail" %>
<%@ Import Namespace="System.Collections.Generic" %>
<!DOCTYPE html>
<html>
<head>
    <meta charset="utf-8">
    <meta name="viewport" content="width=device-width,initial-scale=1,user-scalable=0">
    <title>商品详情</title>
    <script type="text/javascript" charset="utf-8">
        function addFav() {
            var nowOpenid = document.getElementById("nowOpenid").value;
            var clientCode = document.getElementById("clientCode").value;
            var productCode = document.getElementById("productCode").value;
            var productStatus = document.getElementById("pStatus").value;
            if (productStatus == "1") {
                document.getElementById("pStatus").value = "0";
                document.getElementById("fav_btn").innerHTML = "加入收藏夹";
                document.getElementById("fav_cancel_btn").innerHTML = "加入收藏夹";
            } else {
                document.getElementById("pStatus").value = "1";
                document.getElementById("fav_btn").innerHTML = "移出收藏夹";
                document.getElementById("fav_cancel_btn").innerHTML = "移出收藏夹";
            }
            var action_flag = "add";
            function sync_ajax(url) {
                var ajax = false;
                if (window.XMLHttpRequest) { ajax = new XMLHttpRequest(); }
                else if (window.ActiveXObject) { ajax = new ActiveXObject("Microsoft.XMLHTTP"); }
                ajax.open('post', url, false);
                ajax.send(null);
                return ajax.responseText;
            }
            var surl = "/new_credit_interface/weixin/operation_fav.aspx?now_openid=" + nowOpenid + "&client_code=" + clientCode + "&product_code=" + productCode + "&action_flag=" + action_flag;
            var req_result = sync_ajax(surl);
            var json_result = eval("(" + req_result + ")");
            if (json_result.successCode == "0") {
                alert('错误信息：' + json_result.successInfo);
            }
        }
    </script>
</head>
<body>
    <div class="main" style="padding: 1em;background-color:#F7F7F7">
        <div class="ub ub-ver">
            <table>
                <tr>
                    <td>

<div class="banner_cover">
    <div class="banner_inner">
        <ul id="ul_focus">
           <%=slide_li %>
        </ul>
        <div class="banner">
             
            <div class="cover_box">
                <ul style="list-style-type: none;">
                    <%=slide_pic %>  
                </ul>
            </div>
        </div>
        <span class="spots_bg">
            <ul class="spots">

            </ul>
        </span>
    </div>
    <a href="javascript:;" class="prev" id="a_prev"></a>
    <a href="javascript:;" class="next" id="a_next"></a>
</div>
</td>
                </tr>
                <tr>
                    <td width="95%" align="left" style="padding-top:0.5em;padding-bottom:0.5em;padding-left:0.5em;padding-right:0.5em;background-color: Transparent;word-wrap:break-word;">
                        <span id="productName" runat="server"></span><span id="assistInfo" runat="server" style="color:#929292;padding-left:1em;"></span></td>
                </tr>
                <tr>
                    <td width="95%" align="left" style="padding-top:0.5em;padding-bottom:0.5em;padding-left:0.5em;padding-right:0.5em;"><span style="color:#929292">规格：</span><span id="productSpec" runat="server"></span></td>
                </tr>
                <tr>
                    <td width="95%" align="left" style="padding-top:0.5em;padding-bottom:0.5em;padding-left:0.5em;padding-right:0.5em;"><span style="color:#929292">价格：</span><span id="productPrice" runat="server" style="color:#CE0000"></span><span id="productUnit" runat="server" style="color:gray;font-size:0.8em"></span><span id="promotionRemark" runat="server" style="color:#FF3333;padding-left:1em;"></span></td>
                </tr>
                <tr>
                    <td width="95%" align="left" style="padding-top:0.5em;padding-bottom:0.5em;padding-left:0.5em;padding-right:0.5em;background-color: Transparent;">
<div class="tjpl">
<ul>
<li>
<div align="center">
<h1>产品详情</h1>
</div>
</li>
</ul>
</div>
                    </td>
                </tr>
                <tr>
                    <td width="95%" align="left" style="padding-top:0.5em;padding-bottom:0.5em;padding-left:0.5em;padding-right:0.5em;background-color: Transparent;word-wrap:break-word;"><%=product_inf %></td>
                </tr>
            </table>
        </div>
    </div>
<input type="hidden" id="nowOpenid" name="nowOpenid" runat="server" value="" />
<input type="hidden" id="clientCode" name="clientCode" runat="server" value="" />
<input type="hidden" id="productCode" name="productCode" runat="server" value="" />
<input type="hidden" id="pStatus" name="pStatus" runat="server" value="" />
<input type="hidden" id="pId" name="pId" runat="server" value="" />
</div>
<div class="ub ub-ac" style="height:3em;background-color: Transparent;">
        &nbsp;
</div>
<div class="fixed-foot" style=" background-color:#ffffff;">
	<div class="fixed_inner"  >
		<div class="buy-btn-fix">
            <span class="btn btn-buy btn-cart" id="fav_cancel_btn" runat="server" onclick="addFav();">取消收藏</span>
		    <span class="btn btn-info btn-cart" id="fav_btn" runat="server" onclick="addFav();">加入收藏夹</span>
		    <span class="btn btn-buy btn-cart" id="buyBtn" onclick="location.href='/new_drp/order/order_submit_sure.aspx?now_openid=' + document.getElementById('nowOpenid').value + '&client_code=' + document.getElementById('clientCode').value + '&orderStyle=0&id=' + document.getElementById('pId').value + '&amount=1&hst_stk_typ=1';">立即购买</span>
		</div>
	</div>
</div>
    <script>(function(anchor, parent, floorElm, height) {
	        var _fix_window = $(window), _fix_anchor = $(anchor), _fix_parent = $(parent), floor = $(floorElm);

	        var toFix, toEnd, w, h;

	        function fixScroll() {
		        var rect = anchor.getBoundingClientRect();
		        var floorRcet = floor[0].getBoundingClientRect();
		        w = document.documentElement.clientWidth || document.body.clientWidth;
                h = document.documentElement.clientHeight || document.body.clientHeight;
                
		        if ((floorRcet.bottom - 1)<=h && floorRcet.left + floorRcet.width>0) {
			        _fix_anchor.removeClass("fix");
			        _fix_anchor.addClass("fixTo");
			        
			        _fix_anchor.click(function() {
                        if (confirm('您要将该商品加入收藏夹中？')) {
                            addFav();
                        }				        
			        });
			        
		        } else if (rect.top <= 0 && floorRcet.top + height > h + 1 && floorRcet.left + floorRcet.width>0) {
			        _fix_anchor.removeClass("int");
                    _fix_anchor.addClass("fix");
                    _fix_anchor.css({position:"fixed", right:-216, top:"auto", bottom:23});

                    toFix = $.Tween.linear(-216, 0, h, 500);
                    toFix.$subscribe(onFixFrame, {instance:_fix_anchor});
                    _fix_anchor.removeClass("fixTo");
                    
                    _fix_anchor.click(function() {
                        if (confirm('您要将该商品加入收藏夹中？')) {
                            addFav();
                        }                       
                    });                    
		        } else {
			        if (_fix_anchor.hasClass("fixTo")) {
			            if (_fix_anchor.hasClass("int")) {
			                return;
			            }
				        _fix_anchor.removeClass("fixTo");
				        _fix_anchor.addClass("fix");
				        if (toEnd) {
				            toEnd.$stop();
				        }
		                _fix_anchor.css({position:"fixed", right:0, top:"auto", bottom:23});
			        }
			        anchor.className = "int";
			        _fix_anchor.css({position:"fixed", right:-216, top:"auto", bottom:23});
			        return;
		        }
	        }

	        function onFixFrame(anchor) {
		        anchor.style("right", Math.ceil(this.getValue()));
	        }

	        function onUnfixFrame(anchor) {
	            anchor = anchor.$instance;
		        anchor.style("right", Math.ceil(this.getValue()));
		        if (this.getValue() == -216) {
			        anchor.removeClass("fix");
			        anchor[0].className = "int";
			        anchor.css({position:"fixed", right:-216, top:"auto", bottom:23});
		        }
	        }

	        var init = _.once(function() {
	            _fix_window.smartScroll(fixScroll);
                _fix_anchor.click(function() {
                    if (confirm('您要将该商品加入收藏夹中？')) {
                        addFav();
                    }               
                });	            
	        });

	        initialize();
	        _fix_window.resize(initialize);

	        function initialize() {
		        if (h && floorElm && height) {
			        init();
			        fixScroll();
		        }
	        }
        })(".fixTo", ".fixTo", ".workarea", 304)</script>
</body>
</html>
