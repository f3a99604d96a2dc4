/*
 * Builds a product detail page from query-string values, each passed through FilterWord's
 * GetFilterWord before use. Page_Load stores the client and product codes in hidden fields, then
 * reads the client's group string first, because get_inf uses it to choose a group price. get_pic
 * fills the slide and description strings in protected fields, where the page markup can read
 * them. get_inf fills the name, spec, price, unit, promotion and favourite-status controls. All
 * queries use only the first row returned.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DbConnNameSpace;
using FilterWordNameSpace;

public partial class MIS_new_drp_weixin_out_order_product_content : System.Web.UI.Page
{
    protected string product_code = "";
    protected string slide_li = "";
    protected string slide_pic = "";
    protected string product_inf = "";
    protected string now_openid = "";
    protected string client_code = "";
    protected string weixin_group = "";
    protected string p_status = "";
    protected string p_id = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        // The three filtered values feed every query below, and each query doubles single quotes
        // before splicing them into SQL text.
        FilterWord fs = new FilterWord();
        now_openid = fs.GetFilterWord(Request.QueryString["now_openid"]);
        client_code = fs.GetFilterWord(Request.QueryString["client_code"]);
        product_code = fs.GetFilterWord(Request.QueryString["product_code"]);
        nowOpenid.Value = now_openid;
        clientCode.Value = client_code;
        productCode.Value = product_code;
        // This must run before get_inf, which reads weixin_group to look up a group-specific
        // price.
        weixin_group = get_weixin_group();
        get_pic();
        get_inf();
    }
    private void get_pic()
    {
        DbConn ds = new DbConn();
        // If no product row matches, the slide strings and product_inf stay empty.
        String cSQL = "SELECT * FROM drp_weixin_product_list where product_code='" + (product_code ?? "").Replace("'", "''") + "'";
        DataSet Rs = ds.GetDataSet(cSQL, "menuTable");
        DataTable DT = Rs.Tables["menuTable"];
        if (DT != null && DT.Rows.Count > 0)
        {
            HtmlToNtextNameSpace.HtmlToNtext ht = new HtmlToNtextNameSpace.HtmlToNtext();
            string pic_0 = DT.Rows[0]["content_0"].ToString();
            string pic_1 = DT.Rows[0]["content_1"].ToString();
            string pic_2 = DT.Rows[0]["content_2"].ToString();
            string pinf = DT.Rows[0]["content_ntext_0"].ToString();
            // When a row exists, all three slides are always emitted, even if a content column is
            // empty, and each list item gets the "on" class.
            slide_li += "<li class=\"on\">1</li>";
            slide_pic = slide_pic + "<li style=\"display: table-cell; vertical-align: top; width: 768px;\"><a href=\"\" target=\"_blank\"><img src=\"/Files/upload/image/" + pic_0 + "\" alt=\"\"/></a></li>";
            slide_li += "<li class=\"on\">2</li>";
            slide_pic = slide_pic + "<li style=\"display: table-cell; vertical-align: top; width: 768px;\"><a href=\"\" target=\"_blank\"><img src=\"/Files/upload/image/" + pic_1 + "\" alt=\"\"/></a></li>";
            slide_li += "<li class=\"on\">3</li>";
            slide_pic = slide_pic + "<li style=\"display: table-cell; vertical-align: top; width: 768px;\"><a href=\"\" target=\"_blank\"><img src=\"/Files/upload/image/" + pic_2 + "\" alt=\"\"/></a></li>";
            // The stored text is converted by HtmlToNtext, then reshaped by html_replace for
            // narrow screens.
            product_inf = html_replace(ht.GetHtml(pinf));
            // Adding "CS" turns both null and "" into "CS", so this is a null-or-empty test, and a
            // fixed placeholder message is shown instead.
            if (product_inf + "CS" == "CS")
            {
                product_inf = "暂时无详细信息！";
            }
        }
    }
    private void get_inf()
    {
        DbConn ds = new DbConn();
        String SQL = "SELECT id,product_name,out_product_name,product_spec,reference_sale_price,product_unit FROM scm_product_list where product_code='" + (product_code ?? "").Replace("'", "''") + "'";
        DataSet Rs = ds.GetDataSet(SQL, "menuTable");
        DataTable DT = Rs.Tables["menuTable"];
        if (DT != null && DT.Rows.Count > 0)
        {
            ZeroFormatNamespace.ZeroFormat z = new ZeroFormatNamespace.ZeroFormat();
            string pid = DT.Rows[0]["id"].ToString();
            p_id = pid;
            pId.Value = p_id;
            string pName = DT.Rows[0]["product_name"].ToString();
            // The internal name is shown by default and is replaced below only when
            // out_product_name is non-empty.
            productName.InnerText = pName;
            string out_pName = DT.Rows[0]["out_product_name"].ToString();
            if (out_pName + "CS" != "CS")
            {
                productName.InnerText = out_pName;
            }
            string pSpec = DT.Rows[0]["product_spec"].ToString();
            productSpec.InnerText = pSpec;
            // Starts from the formatted reference price, which is overridden below only if a group
            // price is found.
            String pPriceValue = z.GetZeroFormat(DT.Rows[0]["reference_sale_price"].ToString());
            if (weixin_group + "CS" != "CS")
            {
                string use_weixin_group = weixin_group;
                // Trims one comma from each end again. For example, ",a,b," becomes "a,b" here,
                // and the empty check avoids calling Left on "".
                if (use_weixin_group + "CS" != "CS" && Left(use_weixin_group, 1) == ",")
                {
                    use_weixin_group = Right(use_weixin_group,use_weixin_group.Length-1);
                }
                if (use_weixin_group + "CS" != "CS" && Right(use_weixin_group, 1) == ",")
                {
                    use_weixin_group =Left(use_weixin_group,use_weixin_group.Length-1);
                }
                // Turns a comma list into an OR chain. For example, "a,b" becomes a' or
                // weixin_group='b, so the WHERE clause reads (weixin_group='a' or
                // weixin_group='b').
                String weixin_group1 = use_weixin_group.Replace("'", "''").Replace(",", "' or weixin_group='");
                String vSQL = "select weixin_product_price from drp_weixin_product_price where product_code='" + (product_code ?? "").Replace("'", "''") + "' and (weixin_group='" + weixin_group1 + "')";
                DataSet vRs = ds.GetDataSet(vSQL, "priceTable");
                DataTable vDT = vRs.Tables["priceTable"];
                if (vDT != null && vDT.Rows.Count > 0)
                {
                    // If several groups have a price, the first row the database returns wins,
                    // since no ORDER BY is given.
                    pPriceValue = z.GetZeroFormat(vDT.Rows[0]["weixin_product_price"].ToString());
                }
            }
            // The final value, group price or reference price, goes to both displayed price
            // elements and to the pPrice hidden field.
            productPrice.InnerText = "￥" + z.GetZeroFormat(pPriceValue);
            productPriceReference.InnerText = "￥" + z.GetZeroFormat(pPriceValue);
            pPrice.Value = z.GetZeroFormat(pPriceValue);
            product_unit.Value = DT.Rows[0]["product_unit"].ToString();
        }
        //产品促销
        String vSQL0 = "SELECT promotion_remark,promotion_type,promotion_sale_quantity,promotion_product_code,promotion_product_name,promotion_quantity FROM drp_weixin_product_list where product_code='" + (product_code ?? "").Replace("'", "''") + "'";
        // This promotion query runs even when the product row above was not found. With no row,
        // the promotion fields keep their markup defaults.
        DataSet vRs0 = ds.GetDataSet(vSQL0, "menu0Table");
        DataTable vDT0 = vRs0.Tables["menu0Table"];
        if (vDT0 != null && vDT0.Rows.Count > 0)
        {
            promotion_type.Value = vDT0.Rows[0]["promotion_type"].ToString();
            promotion_sale_quantity.Value = vDT0.Rows[0]["promotion_sale_quantity"].ToString();
            promotion_product_code.Value = vDT0.Rows[0]["promotion_product_code"].ToString();
            promotion_product_name.Value = vDT0.Rows[0]["promotion_product_name"].ToString();
            promotion_quantity.Value = vDT0.Rows[0]["promotion_quantity"].ToString();

            string promotion_remark1 = vDT0.Rows[0]["promotion_remark"].ToString();
            // The remark panel is shown only for a non-empty remark, which is written as raw HTML
            // through InnerHtml.
            if (promotion_remark1 + "CS" != "CS")
            {
                product_promotion_remark.Visible = true;
                promotion_remark.InnerHtml = promotion_remark1;
            }
            else
            {
                product_promotion_remark.Visible = false;
            }
        }
        //是否收藏状态
        p_status = "0";
        // Favourite status stays "0" unless both codes are present and at least one matching row
        // exists in drp_weixin_product_fav.
        if (product_code + "CS" != "CS" && client_code + "CS" != "CS")
        {
            string vSQL1 = "SELECT id FROM drp_weixin_product_fav where product_code='" + product_code.Replace("'", "''") + "' and client_code='" + client_code.Replace("'", "''") + "'";
            DataSet vRs1 = ds.GetDataSet(vSQL1, "statusTable");
            DataTable vDT1 = vRs1.Tables["statusTable"];
            if (vDT1 != null && vDT1.Rows.Count > 0)
            {
                p_status = "1";
             }
        }
        // The hidden field always receives "0" or "1", whichever branch ran.
        pStatus.Value = p_status;
    }
    private string get_weixin_group()
    {
        String newweixin_group="";
        // Looks up the client by c_flow_id using client_code. A missing client or an empty group
        // column yields "".
        String SQL = "select weixin_group from crm_client where c_flow_id='" + (client_code ?? "").Replace("'", "''") + "'";
        DbConn ds = new DbConn();
        DataSet Rs = ds.GetDataSet(SQL, "menuTable");
        DataTable DT = Rs.Tables["menuTable"];
        if (DT != null && DT.Rows.Count > 0)
        {
            string weixin_group1 = DT.Rows[0]["weixin_group"].ToString();
            if (weixin_group1 + "CS" != "CS")
            {
                newweixin_group = weixin_group1;
            }
        }
        // Drops one leading and one trailing comma. For example, ",3,5," gives "3,5", and an empty
        // string skips both steps.
        if (newweixin_group + "CS" != "CS" && Left(newweixin_group, 1) == ",")
        {
            newweixin_group = Right(newweixin_group, newweixin_group.Length - 1);
        }
        if (newweixin_group + "CS" != "CS" && Right(newweixin_group, 1) == ",")
        {
            newweixin_group = Left(newweixin_group, newweixin_group.Length - 1);
        }
        return newweixin_group;
    }
    /// <summary>
    /// Returns null or empty input unchanged. Otherwise the whole string is lowercased first, so
    /// the lowercase patterns below match tags written in any case, though text and image file
    /// names are lowercased too.
    /// </summary>
    private string html_replace(string info)
    {
        if (info + "CS" != "CS")
        {
            info = info.ToLower();
            info = info.Replace("16px", "1em");
            info = info.Replace("10pt", "1em");
            // String.Replace does a single pass over the original text, so the spacer's own "<div"
            // is not matched again.
            info = info.Replace("<div", "<div style=\"padding-top:0.3em;\"></div><div");
            info = info.Replace("<p", "<div style=\"padding-top:0.3em;\"></div><p");
            info = info.Replace("<br", "<div style=\"padding-top:0.3em;\"></div><br");
            info = info.Replace("<br><br>", "<br>");
            info = info.Replace("<img src=\"/mis/images/pline.gif\" width=\"1\" height=\"12px\"><br><img src=\"/mis/images/pline.gif\" width=\"1\" height=\"8px\"><br>", "<div style=\"padding-top:0.3em;\"></div>");
            info = info.Replace("<br><span><img src=\"/mis/images/pline.gif\" width=\"1\" height=\"12px\"><br>", "<br></span>");
            info = info.Replace("\"&nbsp;\" target=\"_blank\"", "target=\"_blank\"");
            info = info.Replace("&nbsp;</a>", "</a>");
            // Every image gets an onload handler that shrinks it to the body width minus 10 pixels
            // when it is wider than that.
            info = info.Replace("<img ", "<img onload=\"javascript:if(this.width-document.body.clientWidth+10>0){this.width=document.body.clientWidth-10;}\" ");
            info = info.Replace(" onmousewheel=\"return bbimg(this)\"", "");
        
        }
        return info;
    }
    /// <summary>
    /// Returns "" for empty input. Otherwise it takes the first length characters, and Substring
    /// throws if length exceeds the string length.
    /// </summary>
    private string Left(string param, int length)
    {
        string result = "";
        if (param.Length > 0)
        {
            //LEFT FUNCTION：取出左边指定长度的字符
            result = param.Substring(0, length);
        }
        return result;
    }

    /// <summary>
    /// Returns "" for empty input. Otherwise it takes the last length characters, so Right(s,
    /// s.Length - 1) drops the first character.
    /// </summary>
    private string Right(string param, int length)
    {
        string result = "";
        if (param.Length > 0)
        {
            //RIGHT FUNCTION：取出右边指定长度的字符
            result = param.Substring(param.Length - length, length);
        }
        return result;
    }

}
