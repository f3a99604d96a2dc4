/*
 * Renders a product detail page. Page_Load reads three query-string values through FilterWord,
 * copies them into hidden fields, then calls get_pic and get_inf, which both query by
 * product_code. get_pic fills the slide HTML, the detail text and the promotion remark from
 * drp_weixin_product_list. get_inf fills the name, spec, price, unit and extra info from
 * scm_product_list, and sets p_status from drp_weixin_product_fav. Every query splices its values
 * in through sql_text, and only the first returned row is used.
 */
using System;
using System.Web;
using System.Data;

public partial class MIS_new_drp_weixin_product_content : System.Web.UI.Page
{
    protected string product_code = "";
    /// <summary>
    /// get_pic builds slide_li and slide_pic as HTML list fragments, one item per picture.
    /// </summary>
    protected string slide_li = "";
    protected string slide_pic = "";
    protected string product_inf = "";
    protected string now_openid = "";
    protected string client_code = "";
    /// <summary>
    /// get_inf sets this to "1" when a drp_weixin_product_fav row matches both codes, otherwise
    /// "0".
    /// </summary>
    protected string p_status = "";
    protected string p_id = "";

    #region 页面
    /// <summary>
    /// 页面加载
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void Page_Load(object sender, EventArgs e)
    {
        FilterWordNameSpace.FilterWord my_fiter = new FilterWordNameSpace.FilterWord();
        now_openid = my_fiter.GetFilterWord(Request.QueryString["now_openid"]);
        client_code = my_fiter.GetFilterWord(Request.QueryString["client_code"]);
        product_code = my_fiter.GetFilterWord(Request.QueryString["product_code"]);
        nowOpenid.Value = now_openid;
        clientCode.Value = client_code;
        productCode.Value = product_code;
        //取图片及信息
        get_pic();
        get_inf();
    }

    /// <summary>
    /// 取图片及详细信息
    /// </summary>
    private void get_pic()
    {
        DbConnNameSpace.DbConn conn = new DbConnNameSpace.DbConn();

        string sql = "SELECT * FROM drp_weixin_product_list where product_code='" + sql_text(product_code) + "'";
        DataSet ds = conn.GetDataSet(sql, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            HtmlToNtextNameSpace.HtmlToNtext my_htntext = new HtmlToNtextNameSpace.HtmlToNtext();


            string pic0 = dt.Rows[0]["content_0"].ToString();
            string pic1 = dt.Rows[0]["content_1"].ToString();
            string pic2 = dt.Rows[0]["content_2"].ToString();
            string pinf = dt.Rows[0]["content_ntext_0"].ToString();

            // Three slides are always emitted, even when a content column is empty, and each
            // number item carries class "on".
            slide_li = slide_li + "<li class=\"on\">1</li>";
            slide_pic = slide_pic + "<li style=\"display: table-cell; vertical-align: top; width: 768px;\"><a href=\"\" target=\"_blank\"><img src=\"/Files/upload/image/" + pic0 + "\" alt=\"\"/></a></li>";
            slide_li = slide_li + "<li class=\"on\">2</li>";
            slide_pic = slide_pic + "<li style=\"display: table-cell; vertical-align: top; width: 768px;\"><a href=\"\" target=\"_blank\"><img src=\"/Files/upload/image/" + pic1 + "\" alt=\"\"/></a></li>";
            slide_li = slide_li + "<li class=\"on\">3</li>";
            slide_pic = slide_pic + "<li style=\"display: table-cell; vertical-align: top; width: 768px;\"><a href=\"\" target=\"_blank\"><img src=\"/Files/upload/image/" + pic2 + "\" alt=\"\"/></a></li>";
            product_inf = html_replace(my_htntext.GetHtml(pinf));
            // Appending "CS" makes both null and "" compare equal to "CS", so either one gets the
            // fallback text.
            if (product_inf + "CS" == "CS")//无数据
            {
                product_inf = "暂时无详细信息！";
            }
           
            promotionRemark.InnerHtml = dt.Rows[0]["promotion_remark"].ToString();
        }
    }

    /// <summary>
    /// 取简要信息及状态
    /// </summary>
    private void get_inf()
    {
        DbConnNameSpace.DbConn conn = new DbConnNameSpace.DbConn();

        string sql = "SELECT id,product_name,out_product_name,product_spec,reference_sale_price,product_unit,assist_info FROM scm_product_list where product_code='" + sql_text(product_code) + "'";
        DataSet ds = conn.GetDataSet(sql, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            ZeroFormatNamespace.ZeroFormat my_zero = new ZeroFormatNamespace.ZeroFormat();
            string id = dt.Rows[0]["id"].ToString();
            p_id = id;
            pId.Value = p_id;
            string pname = dt.Rows[0]["product_name"].ToString();
            productName.InnerText = pname;

            string outpname = dt.Rows[0]["out_product_name"].ToString();
            // A non-empty out_product_name replaces the product_name set just above.
            if (outpname + "CS" != "CS")
            {
                productName.InnerText = outpname;
            }
            string spec = dt.Rows[0]["product_spec"].ToString();
            productSpec.InnerText = spec;

            string price = dt.Rows[0]["reference_sale_price"].ToString();
            productPrice.InnerText = "￥" + my_zero.GetZeroFormat(price);
            productUnit.InnerHtml = "／" + dt.Rows[0]["product_unit"].ToString();
            assistInfo.InnerHtml = dt.Rows[0]["assist_info"].ToString();
        }

        p_status = "0";
        // The favourite lookup is skipped when either code is null or empty, which leaves p_status
        // at "0".
        if (product_code + "CS" != "CS" && client_code + "CS" != "CS")
        {
            sql = "SELECT id FROM drp_weixin_product_fav where product_code='" + sql_text(product_code) + "' and client_code='" + sql_text(client_code) + "'";
            DataSet ds1 = conn.GetDataSet(sql, "statusTable");
            DataTable dt1 = ds1.Tables["statusTable"];
            if (dt1 != null && dt1.Rows.Count > 0)
            {
                p_status = "1";
            }
        }
        pStatus.Value = p_status;
    }

    /// <summary>
    /// SQL字符串值转义
    /// </summary>
    /// <param name="value"></param>
    private string sql_text(string value)
    {
        // Null passes through unchanged. Otherwise backslashes are doubled first, then single
        // quotes, so O'Neil becomes O''Neil and a\b becomes a\\b.
        if (value == null)
        {
            return value;
        }
        return value.Replace("\\", "\\\\").Replace("'", "''");
    }

    /// <summary>
    /// 富文本内容替换处理
    /// </summary>
    /// <param name="info"></param>
    private string html_replace(string info)
    {
        if (info + "CS" != "CS")
        {
            // Lowercasing first lets the later literal matches find tags written in any case, but
            // it also lowercases the text and attribute values.
            info = info.ToLower();
            info = info.Replace("16px", "1em");
            info = info.Replace("10pt", "1em");
            // String.Replace scans only the string it is given, so the spacer divs inserted here
            // are not matched again by this call. The "<p" replacement that follows finds no "<p"
            // inside them.
            info = info.Replace("<div", "<div style=\"padding-top:0.3em;\"></div><div");
            info = info.Replace("<p", "<div style=\"padding-top:0.3em;\"></div><p");
            info = info.Replace("<br", "<div style=\"padding-top:0.3em;\"></div><br");
            //清除多余换行
            info = info.Replace("<br><br>", "<br>");//连续换行
            info = info.Replace("<img src=\"/mis/images/pline.gif\" width=\"1\" height=\"12px\"><br><img src=\"/mis/images/pline.gif\" width=\"1\" height=\"8px\"><br>", "<div style=\"padding-top:0.3em;\"></div>");
            info = info.Replace("<br><span><img src=\"/mis/images/pline.gif\" width=\"1\" height=\"12px\"><br>", "<br></span>");
            //处理内容中的链接
            info = info.Replace("\"&nbsp;\" target=\"_blank\"", "target=\"_blank\"");
            info = info.Replace("&nbsp;</a>", "</a>");
            //处理完成IMG图片自动缩放
            info = info.Replace("<img ", "<img onload=\"javascript:if(this.width-document.body.clientWidth+10>0){this.width=document.body.clientWidth-10;}\" ");
            info = info.Replace(" onmousewheel=\"return bbimg(this)\"", "");
        }

        // A null or empty input skips every replacement and is returned as it came in.
        return info;
    }
    #endregion
}
