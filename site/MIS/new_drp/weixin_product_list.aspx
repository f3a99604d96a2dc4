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
    
</body>
</html>
