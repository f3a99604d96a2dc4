/*
 * Builds a mobile product page from three query-string values: product code, openid and client
 * code. Page_Load filters and stores them, then get_pic fills the slide markup strings from the
 * product's image row. get_inf then fills the display name, the spec chips, the per-child order
 * rows and the comma-joined child id list. Results are held in protected string fields and server
 * controls on the page. The SQL text embeds the product code after sql_value doubles its quotes,
 * and Left and Right trim commas from the id list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class MIS_new_drp_weixin_out_order_product_content_03 : System.Web.UI.Page
{
    protected HtmlGenericControl productName;
    protected HtmlInputHidden nowOpenid;
    protected HtmlInputHidden clientCode;
    protected HtmlInputHidden productCode;
    protected HtmlInputHidden pId;
    protected HtmlInputHidden pPrice;
    protected HtmlInputHidden all_file_id;
    protected HtmlInputHidden show_spec_div_id;
    protected HtmlGenericControl all_productPrice_total;
    protected HtmlGenericControl go_back;
    protected HtmlGenericControl submit_button;

    protected String all_spec_info = "";
    protected String product_inf = "";
    protected String product_code = "";
    protected String slide_li = "";
    protected String slide_pic = "";
    protected String now_openid = "";
    protected String client_code = "";
    protected String p_status = "";
    protected String p_id = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        FilterWordNameSpace.FilterWord fw = new FilterWordNameSpace.FilterWord();
        // Each query value is passed through GetFilterWord before it is stored or used in any SQL
        // text or markup below.
        now_openid = fw.GetFilterWord(Request.QueryString["now_openid"]);
        client_code = fw.GetFilterWord(Request.QueryString["client_code"]);
        product_code = fw.GetFilterWord(Request.QueryString["product_code"]);

        // Copies the filtered values into hidden inputs so they are carried in the rendered form
        // alongside the generated markup.
        nowOpenid.Value = now_openid;
        clientCode.Value = client_code;
        productCode.Value = product_code;
        // Both loaders read product_code, so it must be assigned above before either runs.
        get_pic();
        get_inf();

    }

    //搜索
    private void get_pic()
    {
        DbConnNameSpace.DbConn dc = new DbConnNameSpace.DbConn();
        // Reads the image row for this product; sql_value doubles any single quote before the code
        // is spliced into the literal.
        string sql = "SELECT * FROM drp_weixin_product_list where product_code='" + sql_value(product_code) + "'";
        DataSet ds = dc.GetDataSet(sql, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        //图片转换成文本格式
        
        if (dt != null && dt.Rows.Count > 0)
        {
            HtmlToNtextNameSpace.HtmlToNtext htn = new HtmlToNtextNameSpace.HtmlToNtext();

            String content_0 = dt.Rows[0]["content_0"].ToString(); //商品图片0
            String content_1 = dt.Rows[0]["content_1"].ToString(); //商品图片1
            String content_2 = dt.Rows[0]["content_2"].ToString(); //商品图片2
            String content_ntext_0 = dt.Rows[0]["content_ntext_0"].ToString();

            //头三张图片
            slide_li= slide_li + "<li class=\"on\">1</li>";
            // Each image path is the fixed upload folder plus the stored file name, so an empty
            // column yields a bare folder path.
            slide_pic = slide_pic + "<li style=\"display: table-cell; vertical-align: top; width: 768px;\"><a href=\"\" target=\"_blank\"><img src=\"/Files/upload/image/" + content_0 + "\" alt=\"\"/></a></li>";

            slide_li = slide_li + "<li class=\"on\">2</li>";
            slide_pic = slide_pic + "<li style=\"display: table-cell; vertical-align: top; width: 768px;\"><a href=\"\" target=\"_blank\"><img src=\"/Files/upload/image/" + content_1 + "\" alt=\"\"/></a></li>";

            slide_li = slide_li + "<li class=\"on\">3</li>";
            slide_pic = slide_pic + "<li style=\"display: table-cell; vertical-align: top; width: 768px;\"><a href=\"\" target=\"_blank\"><img src=\"/Files/upload/image/" + content_2 + "\" alt=\"\"/></a></li>";
        }
    }

    //搜索
    private void get_inf()
    {
        DbConnNameSpace.DbConn dc = new DbConnNameSpace.DbConn();
        string sql = "SELECT id,product_name,out_product_name,reference_sale_price FROM scm_product_list where product_code='" + sql_value(product_code) + "'";
        DataSet ds = dc.GetDataSet(sql, "menuTable");
        DataTable dt = ds.Tables["menuTable"];

        // With no row, productName and pId are left untouched, but the spec and child queries
        // below still run.
        if (dt != null && dt.Rows.Count > 0)
        {
            ZeroFormatNamespace.ZeroFormat zf = new ZeroFormatNamespace.ZeroFormat();
            String id = dt.Rows[0]["id"].ToString(); //商品ID
            p_id = id;
            pId.Value = p_id;
            String product_name = dt.Rows[0]["product_name"].ToString(); //产品名称
            productName.InnerText = product_name;
            
            String out_product_name = dt.Rows[0]["out_product_name"].ToString();
            // Appending "CS" makes null and empty compare equal to "CS", so the override happens
            // only for a non-empty name; "Tea" gives "TeaCS", which differs.
            if (out_product_name + "CS" != "CS")
            {
                productName.InnerText = out_product_name;
            }

        }

        //商品规格
        String sql_spec = "SELECT distinct product_spec from scm_product_list where product_sort='02' and using=0 and product_parent_code='" + sql_value(product_code) + "'";
        // Lists the distinct specs among active (using=0) children of sort '02' whose parent code
        // is this product.
        DataSet ds_spec = dc.GetDataSet(sql_spec, "specTable");
        DataTable dt_spec = ds_spec.Tables["specTable"];

        if (dt_spec != null && dt_spec.Rows.Count > 0)
        {
            for (int i = 0; i < dt_spec.Rows.Count; i++) 
            {
                String product_spec = dt_spec.Rows[i]["product_spec"].ToString();

                // The loop index i ties together three elements, the clickable span passing i to
                // choose_sepc, a hidden flag starting at 1, and a hidden copy of the spec text.
                all_spec_info = all_spec_info + "<span name=\"choose_span_spec_" + i + "\" id=\"choose_span_spec_" + i + "\" style=\"border:solid 1px gray; display:inline-block;margin-top:0.5em;margin-left:0.3em;padding-top:0.3em;padding-bottom:0.3em;padding-left:0.3em;padding-right:0.3em;\" onclick=\"javascript:choose_sepc('" + i + "');\">" + product_spec + "</span><input type=\"hidden\" name=\"choose_input_spec_" + i + "\" id=\"choose_input_spec_" + i + "\" value=\"1\"><input type=\"hidden\" name=\"choose_value_spec_" + i + "\" id=\"choose_value_spec_" + i + "\" value=\"" + product_spec + "\">";
            }
        }

        //商品价格信息
        String product_info = "";

        String fileid = "";

        // The LEFT OUTER JOIN keeps children that have no image row; their content_3 becomes
        // DBNull, whose ToString() is an empty string.
        String sql_0 = "SELECT scm_product_list.id, scm_product_list.product_sort, scm_product_list.sort_inner_id, scm_product_list.product_code, scm_product_list.product_name, scm_product_list.buildup_materiel, scm_product_list.client_product_code, scm_product_list.assist_info, scm_product_list.product_spec, scm_product_list.product_unit, scm_product_list.out_product_name, scm_product_list.reference_cost_price, scm_product_list.product_model, scm_product_list.reference_sale_price, drp_weixin_product_list.content_0, drp_weixin_product_list.content_1, drp_weixin_product_list.content_2, drp_weixin_product_list.content_3, drp_weixin_product_list.content_ntext_0, drp_weixin_product_list.content_ntext_1, drp_weixin_product_list.content_ntext_2 FROM scm_product_list LEFT OUTER JOIN drp_weixin_product_list ON scm_product_list.product_code = drp_weixin_product_list.product_code where scm_product_list.product_sort='02' and scm_product_list.product_parent_code='" + sql_value(product_code) + "' and scm_product_list.using=0";
        DataSet ds_0 = dc.GetDataSet(sql_0, "productTable");
        DataTable dt_0 = ds_0.Tables["productTable"];

        if (dt_0 != null && dt_0.Rows.Count > 0)
        {
            ZeroFormatNamespace.ZeroFormat zf = new ZeroFormatNamespace.ZeroFormat();

            for (int i = 0; i < dt_0.Rows.Count; i++ ) 
            {
                String id_0 = dt_0.Rows[i]["id"].ToString();
                // Every id is prefixed with a comma, so ids 5 and 9 build ",5,9", trimmed further
                // down.
                fileid = fileid + "," + id_0;

                String product_code_0 = dt_0.Rows[i]["product_code"].ToString(); //商品编码
                String image_info = dt_0.Rows[i]["content_3"].ToString();
                String product_name_0 = dt_0.Rows[i]["product_name"].ToString(); //产品名称
                String product_spec_0 = dt_0.Rows[i]["product_spec"].ToString(); //产品规格
                String out_product_name = dt_0.Rows[i]["out_product_name"].ToString();
                // The same non-empty test as above lets the external name replace the internal one
                // per child.
                if (out_product_name + "CS" != "CS")
                {
                    product_name_0 = out_product_name;
                }
                // The raw price string goes through GetZeroFormat, and the result is used both as
                // displayed text and as the hidden price value.
                String reference_sale_price = zf.GetZeroFormat(dt_0.Rows[i]["reference_sale_price"].ToString()); //参考价

                // Element ids carry the child's id, so client functions like min_num, add_num and
                // showtotalNum can find each row's controls.
                product_info = product_info + "<div class=\"ub ub-ac\" style=\"margin-right: -15px;margin-left: -15px;border-bottom: 1px solid;border-color: #BABABA;background-color: white;min-height: 3em;\" id=\"product_" + id_0 + "\">";
                product_info = product_info + "<div class=\"ub ub-ac\" style=\"width:100%;padding: 0.5em 0.3em 0.5em 0.3em; min-height: 3em;font-size: 1em;color:#000000;text-align: center;\" id=\"product_btn_" + id_0 + "\">";
                product_info = product_info + "<table width=\"100%\" height=\"100%\" border=\"0\" cellspacing=\"0\" cellpadding=\"0\">";
                // The image links to the content page for that child, carrying on the current
                // openid and client code.
                product_info = product_info + "<tr><td align=\"center\" rowspan=\"4\" style=\"padding-left:0.5em;padding-right:0.5em;\"><a href=\"weixin_out_order_product_content.aspx?product_code=" + product_code_0 + "&now_openid=" + now_openid + "&client_code=" + client_code + "\"><img border=\"0\" src=\"/Files/upload/image/" + image_info + "\" style=\"margin: auto; width: 7em;border-radius:5px;\" align=\"absmiddle\" id=\"product_img_" + id_0 + "\"></a></td><td align=\"left\" style=\"height:2em;padding-right:0.3em;\" colspan=\"2\">" + product_name_0 + "<span style=\"color:gray;\">(" + product_spec_0 + ")</span></td></tr>";
                product_info = product_info + "<tr><td align=\"left\" style=\"width:75%;height:1em;padding-top:0.3em;padding-right:0.3em;\"><span style=\"color:#CE0000;\">￥" + reference_sale_price + "</span></td><td style=\"width:25%;\" align=\"center\"></td></tr>";
                // The same price is shown a second time, struck through, under the first.
                product_info = product_info + "<tr><td align=\"left\" style=\"width:75%;height:1em;padding-top:0.3em;padding-right:0.3em;\"><span style=\"color: #999999; font-size: 0.8em;text-decoration:line-through;\">￥" + reference_sale_price + "</span></td><td style=\"width:25%;\" align=\"center\">&nbsp;</td></tr>";

                // Quantity starts at 0; the onchange handler resets non-numeric, empty or negative
                // entries to 0 before recalculating the total.
                product_info = product_info + "<tr><td align=\"left\" style=\"height:1em;padding-top:0.3em;padding-right:0.3em;\" colspan=\"2\"><div style=\"display:inline-block;\"><label >数量：</label><a onclick=\"javascript:min_num('" + id_0 + "');\" class=\"minus\" style=\"border: 1.5px solid #AAAAAA; display: inline-block; padding: 4px 10px; margin: 0px 10px 5px 0px; position: relative; width: 2em; text-align: center; height: 2em; vertical-align: middle; background: url(common/images/addIcon.png) 50% 50% / auto 600% no-repeat;border-radius:5px;\"></a><input type=\"text\" class=\"count\" value=\"0\" id=\"prodCount_" + id_0 + "\" style=\"margin: 0px 10px 5px 0px; border: 1.5px solid #AAAAAA;height: 2em; width: 4em;text-align: center;vertical-align: middle; -webkit-appearance: none;border-radius:5px;\" onchange=\"javascript:if(!isnumeric(this.value,0)){this.value=0};if(this.value=='' || this.value<0){this.value=0;};showtotalNum();\"/><a onclick=\"javascript:add_num('" + id_0 + "');\" class=\"add\" style=\"border: 1.5px solid #AAAAAA; display: inline-block; padding: 4px 10px; margin: 0px 10px 5px 0px; position: relative; width: 2em; text-align: center; height: 2em; vertical-align: middle; background: url(common/images/addIcon.png) 50% 90% / auto 600% no-repeat;border-radius:5px;\"></a></div><input type=\"hidden\" name=\"product_code_" + id_0 + "\" id=\"product_code_" + id_0 + "\" value=\"" + product_code_0 + "\"><input type=\"hidden\" name=\"product_id_" + id_0 + "\" id=\"product_id_" + id_0 + "\" value=\"" + id_0 + "\"><input type=\"hidden\" name=\"product_price_" + id_0 + "\" id=\"product_price_" + id_0 + "\" value=\"" + reference_sale_price + "\"><input type=\"hidden\" name=\"product_spec_" + id_0 + "\" id=\"product_spec_" + id_0 + "\" value=\"" + product_spec_0 + "\"></td></tr>";
                product_info = product_info + "</table>";
                product_info = product_info + "</div></div>";
            }
        }
        //商品详情
        product_inf=product_info;
        
        // The non-empty test guards Left and Right; ",5,9" has length 4, so Right(",5,9", 3)
        // returns "5,9".
        if(fileid+"CS"!="CS" && Left(fileid,1)==",")
            fileid=Right(fileid,fileid.Length-1);
        if(fileid+"CS"!="CS" && Right(fileid,1)==",")
            fileid=Left(fileid,fileid.Length-1);
        
        // The hidden input holds the trimmed ids in query order, matching the id suffixes used in
        // the generated rows.
        all_file_id.Value = fileid;
        if (product_inf + "CS" == "CS")
        {
            // Shows a fixed no-products message in place of the empty list.
            product_inf = "暂时无该品种的产品！";
        }

    }

    //SQL字符串值转义
    private String sql_value(String value)
    {
        // A null input returns an empty string, so callers always get a string to concatenate.
        if (value == null)
        {
            return "";
        }
        // Doubling quotes keeps the value inside the SQL literal; "O'Neil" becomes "O''Neil".
        return value.Replace("'", "''");
    }

    //网页格式处理
    private String html_replace(String info)
    {
        // Null or empty input is returned as is; for null, null + "CS" is just "CS".
        if (info + "CS" != "CS")
        {
            // Lowercasing runs first, so the later lowercase patterns match regardless of the
            // source's case, and text content is lowercased too.
            info = info.ToLower();
            info = info.Replace("16px", "1em");
            info = info.Replace("10pt", "1em");
            // Inserts a small spacer div before every opening div, p and br tag.
            info = info.Replace("<div", "<div style=\"padding-top:0.3em;\"></div><div");
            info = info.Replace("<p", "<div style=\"padding-top:0.3em;\"></div><p");
            info = info.Replace("<br", "<div style=\"padding-top:0.3em;\"></div><br");
            info = info.Replace("<br><br>", "<br>");
            info = info.Replace("<img src=\"/mis/images/pline.gif\" width=\"1\" height=\"12px\"><br><img src=\"/mis/images/pline.gif\" width=\"1\" height=\"8px\"><br>", "<div style=\"padding-top:0.3em;\"></div>");
            info = info.Replace("<br><span><img src=\"/mis/images/pline.gif\" width=\"1\" height=\"12px\"><br>", "<br></span>");
            info = info.Replace("\"&nbsp;\" target=\"_blank\"", "target=\"_blank\"");
            info = info.Replace("&nbsp;</a>", "</a>");
            // Every image gets an onload handler that shrinks it to the body width minus 10 pixels
            // when wider.
            info = info.Replace("<img ", "<img onload=\"javascript:if(this.width-document.body.clientWidth+10>0){this.width=document.body.clientWidth-10;}\" ");
            info = info.Replace(" onmousewheel=\"return bbimg(this)\"", "");
        }
        return info;
    }
    //截取字符串（获取左侧）
    private String Left(String param, int length)
    {
        String result = "";
        if (param.Length > 0)
        {
            // Returns the first length characters; an empty param returns an empty string without
            // calling Substring.
            result = param.Substring(0, length);
        }

        return result;
    }
    //截取字符串（获取右侧）
    private String Right(String param, int length)
    {
        String result = "";
        if (param.Length > 0)
        {
            // Starts at param.Length - length, so the last length characters are returned;
            // Right("abc", 2) gives "bc".
            result = param.Substring(param.Length - length, length);
        }

        return result;
    }
    
    
}
