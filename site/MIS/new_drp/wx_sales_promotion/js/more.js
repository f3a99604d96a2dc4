//wx_sales_promotion/js/more.js 更多活动：依次取 进行中、未开始、已结束 的促销（weixin_sales_promotion_content.aspx），已结束的按 min_id 每次 10 条，滚到底再取
var sort_types = ["0", "2", "1"], sort_names = { "0": "进行中", "2": "未开始", "1": "已结束" }, sort_i = 0, min_id = "999999999", loading = 0;
function q(id) { return encodeURIComponent(document.getElementById(id).value); }
function load_data() {
    if (loading == 1 || sort_i >= sort_types.length) return;
    loading = 1;
    var x = new XMLHttpRequest(), sort_type = sort_types[sort_i];
    x.onload = function () {
        var rows = x.responseText.charAt(0) == "[" ? JSON.parse(x.responseText) : [], end = document.querySelector("#Clist .noMoreData_contains");
        for (var i = 0; i < rows.length; i++) {
            var r = rows[i];
            end.insertAdjacentHTML("beforebegin", "<div class=\"promotion_item\" data-id=\"" + r.id + "\"><a href=\"weixin_sales_promotion_inf.aspx?now_openid=" + q("nowOpenid") + "&client_code=" + q("clientCode") + "&id=" + r.id + "\">[" + sort_names[sort_type] + "] " + r.promotion_title + "</a>"
                + "<p>" + r.promotion_time_start.split(" ")[0] + " 至 " + r.promotion_time_end.split(" ")[0] + "</p></div>");
            min_id = r.id;
        }
        if (sort_type != "1" || rows.length < 10) { sort_i++; min_id = "999999999"; }
        loading = 0;
        document.getElementById("loading").style.display = sort_i < sort_types.length ? "" : "none";
        document.getElementById("noMoreData").style.display = sort_i < sort_types.length ? "none" : "";
        if (sort_i < sort_types.length && document.documentElement.scrollHeight <= window.innerHeight + 50) load_data();
    };
    x.open("GET", "weixin_sales_promotion_content.aspx?td_num=10&min_id=" + min_id + "&sort_type=" + sort_type + "&client_code=" + q("clientCode"));
    x.send();
}
//数量、价格：切换升降序，已显示的促销按此重排（促销数据里没有数量、价格，按发布先后）
function sort_Data(n) {
    var p = document.querySelector("#tab_sort p[data-id='" + n + "']"), span = p.getElementsByTagName("span")[0], em = p.getElementsByTagName("em");
    var order = span.getAttribute("name") == "asc" ? "desc" : "asc", list = document.getElementById("Clist"), end = list.querySelector(".noMoreData_contains");
    span.setAttribute("name", order);
    em[0].className = order == "asc" ? "tri act" : "tri";
    em[1].className = order == "desc" ? "tri2 act" : "tri2";
    var items = [].slice.call(list.querySelectorAll(".promotion_item"));
    items.sort(function (a, b) { return (a.getAttribute("data-id") - b.getAttribute("data-id")) * (order == "asc" ? 1 : -1); });
    items.forEach(function (e) { list.insertBefore(e, end); });
}
//滚到底取下一页
window.onscroll = function () { if (window.innerHeight + window.pageYOffset >= document.documentElement.scrollHeight - 50) load_data(); };
document.getElementById("noMoreData").style.display = "none";
load_data();
