<%@ Page Language="C#" EnableEventValidation="false" AutoEventWireup="true" CodeBehind="weixin_product_list.aspx.cs" Inherits="MIS_new_drp_weixin_product_list" %>

<!DOCTYPE html>
<html class="no-js">
<head>
	
    
    <title></title>
    
    <link rel="stylesheet" type="text/css" id="skin-color" href="css/products.css" />
	<link rel="stylesheet" type="text/css" href="css/font-awesome.css" />

</head>
<body>
	<header class="navbar navbar-fixed-top" role="banner" style="background-color: #00b5ff;">
        <div class="container-fluid">
            <div class="navbar-header">
                <!-- Barre d'outils pour smartphone -->
                
            </div>
            <!-- Rangement des éléments de la barre -->
            
			<form id="form1" runat="server">
			<div class="navbar-search left-search">
					<input type="text" name="searchValue" id="searchValue" runat="server" class="form-control" placeholder="搜索商品"/>
			</div>
			</form>
        </div>
</header>


<div class="container">
    <div class="row">
        <div id="slide">
            <div class="hd">
                <ul><%=slide_li %>
                </ul>
            </div>
            <div class="bd">
                <ul style="width: 5000px;"><%=slide_pic %>
                    
                </ul>
            </div>
        </div>
    </div>
    <div class="row" style="padding-left: 20px;padding-right: 20px;">
        <table border="0" cellspacing="0" cellpadding="0">
            <%=product_sort_pic %>
        </table>
    </div>
    <div class="row" id="goods_list" style="padding-left: 10px;padding-right: 10px;">
        <div class="recommend_main">
                    <ul>
            

                    </ul>
                </div>
    </div>
	<div class="row">
        
        <input id="btn_more" type="button" value="加载更多" style="display:none;" onclick="load_list(false);" />
    </div>
	
    <div id="preloader">
    <div id="loader"></div>
</div>
</div>
<div class="outer">
<div class="middle">
<div class="inner">
<div class="footer-tabs">
		 <input id="btn_page_add" name="btn_page_add" class="btn btn-red" type="button" value="扫一扫" onclick=""/>
		 <input id="btn_page_company" name="btn_page_add" class="btn btn-orange" type="button" value="关注公众号" onclick=""/>
		 <input id="btn_page_share" name="btn_page_add" class="btn btn-blue" type="button" value="分享" onclick=""/>
</div>		 
</div>
</div>
</div>
    <input type="hidden" name="nowOpenid" id="nowOpenid" runat="server" />
    <input type="hidden" name="sortInnerId" id="sortInnerId" runat="server" />
    <input type="hidden" name="clientCode" id="clientCode" runat="server" />
	<link rel="stylesheet" type="text/css" id="skin-color" href="css/slide.css" />
	<script type="text/javascript" src="js/jquery.js"></script>
	<script type="text/javascript" language="javascript" src="js/jquery-ui.min.js"></script>
	<script type="text/javascript" src="js/TouchSlide.1.1.js"></script>
	
	
	
	<script>
    $(function () {
        TouchSlide({
            slideCell: "#slide",
            autoPlay: true //自动播放
        });
    })

	</script>
    <script type="text/javascript">
        //商品列表：按分类、搜索取 weixin_product_list_content.aspx，加载更多时排除已显示的商品
        var all_file_id = "", min_id = "999999999";
        function v(id) { return encodeURIComponent(document.getElementById(id).value); }
        function load_list(clear) {
            var ul = document.getElementById("goods_list").getElementsByTagName("ul")[0], x = new XMLHttpRequest();
            if (clear) { ul.innerHTML = ""; all_file_id = ""; min_id = "999999999"; }
            x.onload = function () {
                var rows = x.responseText.charAt(0) == "[" ? JSON.parse(x.responseText) : [];
                for (var i = 0; i < rows.length; i++) {
                    var r = rows[i], url = "weixin_product_content.aspx?product_code=" + encodeURIComponent(r.product_code) + "&now_openid=" + v("nowOpenid") + "&client_code=" + v("clientCode");
                    ul.insertAdjacentHTML("beforeend", "<li><a href=\"" + url + "\"><img src=\"/Files/upload/image/" + r.content_3 + "\" alt=\"\" /><p>" + r.product_name + " " + r.product_spec + "</p></a><p><em class=\"price\">￥" + r.reference_sale_price + "</em>／" + r.product_unit + " " + r.promotion_remark + "</p>"
                        + "<a class=\"btn-fav\" id=\"fav_" + r.id + "\" data-status=\"" + r.fav_status + "\" onclick=\"addFav('" + r.product_code + "','" + r.id + "');\">" + (r.fav_status == "1" ? "已收藏" : "收藏") + "</a></li>");
                    all_file_id += "," + r.id;
                    min_id = r.id;
                }
                document.getElementById("btn_more").style.display = rows.length < 10 ? "none" : "";
            };
            x.open("GET", "weixin_product_list_content.aspx?td_num=10&min_id=" + min_id + "&sort_inner_id=" + v("sortInnerId") + "&search_value=" + v("searchValue") + "&client_code=" + v("clientCode") + "&all_file_id=" + all_file_id);
            x.send();
        }
        //选分类
        function change_sort(sort_inner_id) {
            document.getElementById("sortInnerId").value = sort_inner_id == "all" ? "" : sort_inner_id;
            load_list(true);
        }
        //收藏、取消收藏
        function addFav(product_code, id) {
            var a = document.getElementById("fav_" + id), x = new XMLHttpRequest();
            x.onload = function () {
                var r = JSON.parse(x.responseText)[0];
                a.setAttribute("data-status", r.fav_result);
                a.innerHTML = r.fav_result == "1" ? "已收藏" : "收藏";
            };
            x.open("GET", "ajax_weixin_product_list_fav.aspx?client_code=" + v("clientCode") + "&pstatus=" + a.getAttribute("data-status") + "&pcode=" + encodeURIComponent(product_code) + "&pid=" + id);
            x.send();
        }
        //搜索
        document.getElementById("form1").onsubmit = function () { load_list(true); return false; };
        load_list(true);
    </script>
    
</body>
</html>
