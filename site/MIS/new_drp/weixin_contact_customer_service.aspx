<%@ Page Language="C#" AutoEventWireup="true" CodeBehind="weixin_contact_customer_service.aspx.cs" Inherits="MIS_new_drp_weixin_contact_customer_service" EnableSessionState="True"%>
<!DOCTYPE html>
<html>
<head>
    <meta name="viewport" content="width=device-width, initial-scale=1.0, maximum-scale=1.0, user-scalable=0">
	<title>微信产品详细</title>
    <script src="/standard_module/html5/js/jquery-2.2.0.min.js"></script>
    <script type="text/javascript">
        //以下JS处理左侧滑快的
        var _id2 = "";
        var _visible2 = 0;
        var _duration2 = 200;
        var _offset2 = 0;
        _id2 = "ordering_point_shadow";
        _visible2 = 0;
        _duration2 = 200;
        _offset2 = -200;
        $(function () {
            $(".slide_a_pic").click(function (event) {
                _id2 = "ordering_point_shadow";
                _visible2 = 0;
                _duration2 = 200;
                _offset2 = -150;
                temp = $(this).attr("data-id");
                $("#" + _id2).remove();
                $("body").append('<div id="' + _id2 + '" style="position:fixed; z-index:4; top:0; left:0; width:100%; height: ' + $(window).height() + 'px; background: #000000; filter:alpha(Opacity=70); -moz-opacity:0.7; opacity:0.7;"></div>');
                $("#ordering_point_shadow").click(function (event) {
                    $("#yincang").click();
                });
                if (_visible2 == 0)//显示
                {
                    _visible2 = 1;
                    $("#set_project_list").animate({ left: -_offset2 }, _duration2);
                    $("#ordering_point_shadow").show();
                } else {
                    _visible2 = 0;
                    $("#set_project_list").animate({ left: _offset2 }, _duration2);
                    $("#ordering_point_shadow").hide();
                }
                $("#ordering_dish_list_ul_id").empty();
                $(".slide_li_class").each(function () {
                    if ($(this).find(".slide_img_class").attr("data-pid") === temp) {
                        $(this).clone().appendTo($("#ordering_dish_list_ul_id"));
                        return false;
                    }
                });
            });
        });

    </script>
</head>
<body >
    <div id="getSearchView">
        <div style="background-color:White;">
            <table cellpadding="0" cellspacing="1" class="borderTable">
                <% =cUser_tel%>
            </table>
        </div>
    </div>
<input id="nowOpenid" type="hidden" value="" runat="server" />
<input id="clientCode" type="hidden" value="" runat="server" />
<input id="productCode" type="hidden" value="" runat="server" />
<input id="pStatus" type="hidden" value="" runat="server" />
<input id="pId" type="hidden" value="" runat="server" />
    <div id="ordering_point_shadow" style="display:none;position:fixed; z-index:4; top:0; left:0; width:100%; height:100%; background: #000000; filter:alpha(Opacity=70); -moz-opacity:0.7; opacity:0.7;"></div>
    <div id="set_project_list" style="position: fixed; width: 20em; top: 0em; padding-top: 3em; left: -200; z-index: 10; background: #FFFFFF; -webkit-transform: translate3d(0, 0, 0); height: 100%;">
        <div id="setdish_vlist_div">
            <ul id="ordering_dish_list_ul_id" data-role="listview" data-inset="false" class="docs">
            </ul>
        </div>
    </div>
</body>
</html>
