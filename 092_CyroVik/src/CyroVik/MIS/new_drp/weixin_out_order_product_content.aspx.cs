/*
 * Builds a WeChat order page for a single product. It sets the share and header markup and picks a
 * back link from the referrer. When a spid query value is present, it either loads that user's
 * default openid and client code into hidden fields or redirects away. When a pid is present, it
 * loads the product and fills the visible fields, then looks for a promotion keyed by client code,
 * product and openid, falling back to a per-customer discount. The clientCode hidden field carries
 * state between these steps and is overwritten several times, so the order of the lookups decides
 * which client code each query uses.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Web.Script.Serialization;
using Tencent;

public partial class MIS_new_drp_weixin_out_order_product_content : System.Web.UI.Page
{
    /// <summary>
    /// Set from the Referer header, or the store introduction page when that header is absent or
    /// empty; also passed URL-encoded to the distribution redirect.
    /// </summary>
    public string back_url;
    public string slide_li;
    /// <summary>
    /// Anchor-wrapped image markup for the product picture, built from the product's image URL at a
    /// fixed 12em square.
    /// </summary>
    public string slide_pic;
    public string p_id;
    public string product_inf;

    protected HtmlGenericControl productName;
    protected HtmlGenericControl productSpec;
    protected HtmlGenericControl productPrice;
    protected HtmlGenericControl productPriceReference;
    protected HtmlInputHidden product_price;
    protected HtmlGenericControl promotion_remark;
    protected HtmlTableRow product_promotion_remark;
    protected HtmlGenericControl productPrice_total;
    /// <summary>
    /// Openid of the spid user; it is the third key of the promotion lookup, so an empty value
    /// there finds promotions for no particular openid.
    /// </summary>
    protected HtmlInputHidden nowOpenid;
    /// <summary>
    /// Holds the spid user's client code, then the product's, then the spid user's again when spid
    /// is given.
    /// </summary>
    protected HtmlInputHidden clientCode;
    protected HtmlInputHidden productCode;
    protected HtmlInputHidden promotion_type;
    protected HtmlInputHidden promotion_sale_quantity;
    protected HtmlInputHidden promotion_product_code;
    protected HtmlInputHidden promotion_product_name;
    protected HtmlInputHidden promotion_quantity;
    protected HtmlInputHidden product_unit;
    protected HtmlInputHidden pStatus;
    protected HtmlInputHidden pId;
    protected HtmlInputHidden pPrice;
    protected HtmlGenericControl all_productPrice_total;
    protected HtmlGenericControl go_back;
    protected HtmlGenericControl submit_button;

    /// <summary>
    /// Runs in order: header setup, spid handling with possible redirects, then product, promotion
    /// and discount lookups when pid is present.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        #region 加载头部分享html
        share_html = CustomWeixinShareData.SetItems(Request.Url.AbsoluteUri);
        #endregion

        #region 加载头部基本样式
        header_inner_html = WeixinHelper.InitPageHeadStyle() + CustomWeixinShareData.GetTitle("订单");
        #endregion
        string spid = QueryString("spid");
        string pid = QueryString("pid");
        back_url = Request.ServerVariables["HTTP_REFERER"];
        if (back_url == "" || back_url == null)
        {
            back_url = "/MIS/new_drp/weixin_store_introduced.aspx";
        }
        // A spid without distribution status is sent to another page; only a distribution user
        // stays on this page with its openid loaded.
        if (!string.IsNullOrEmpty(spid))
        {
            bool isFenxiao = WeixinPromotionActivity.CheckFenxiao(spid);
            if (isFenxiao)
            {
                UsersTable userTable = new UsersTable();
                Users user = userTable.FindByUsers_id(spid);

                nowOpenid.Value = user.SpDefaultOpenid.Value;
                clientCode.Value = user.Client_code.Value;
                // Redirects to the blank page when spid is the literal "undefined" or the user has
                // no default openid.
                if (string.IsNullOrEmpty(spid) || spid == "undefined" || nowOpenid.Value == null || nowOpenid.Value == "")
                {
                    HttpContext.Current.Response.Redirect("kongbai.html");
                }
            }
            else
            {
                // Response.Redirect with one argument ends the response, so neither branch here
                // reaches the product section below.
                if (WeixinPromotionActivity.HttpForSHOP(HttpContext.Current, "union=" + spid))
                {
                    if (!string.IsNullOrEmpty(Request.QueryString["union"]))
                    {
                        HttpContext.Current.Response.Redirect("/MP_Verify_PLACEHOLDER.txt/MIS/new_drp/drp_distribution_details.html?back_url=" + HttpUtility.UrlEncode(back_url) + "&union=" + spid
                              + "&openid=" + UnauthorizationOpenID);
                    }
                    else
                    {
                        HttpContext.Current.Response.Redirect("/MP_Verify_PLACEHOLDER.txt/MIS/new_drp/drp_distribution_details.html?back_url=" + HttpUtility.UrlEncode(back_url) + "&union=" + spid);
                    }
                }
                else
                {
                    HttpContext.Current.Response.Redirect("kongbai.html");
                }
            }
                
        }
        #region 查询商品信息，动态生成html
        if (!string.IsNullOrEmpty(pid))
        {
            #region 查询商品
            products_DetailsTable products_DetailsTable = new products_DetailsTable();
            // Uses the spid user's client code when one was loaded above; otherwise whatever value
            // the hidden field already carried.
            products_Details products_Details = products_DetailsTable.FindBy_Client_codeAndproduct_code(clientCode.Value, pid);
            clientCode.Value = products_Details.Client_code.Value;
            productName.InnerHtml = products_Details.product_name.Value;
            productSpec.InnerHtml = "无";
            productPrice.InnerHtml = products_Details.product_Price.Value;
            productPriceReference.InnerHtml = products_Details.product_Price_reference.Value;
            promotion_remark.InnerHtml = "";
            // Starts as the plain list price; replaced below only when a promotion or customer
            // discount matches.
            productPrice_total.InnerHtml = "￥" + products_Details.product_Price.Value;
            productCode.Value = pid;
            product_price.Value = products_Details.product_Price.Value;
            product_unit.Value = products_Details.product_unit.Value;
            //append slide pic
            slide_pic = "<a href=\"#\">";
            slide_pic += "<img style=\"height: 12em; width: 12em\" alt=\"\" src=\"" + products_Details.product_img_url.Value + "\" />";
            slide_pic += " </a>";
            //增加推荐人
            if (!string.IsNullOrEmpty(spid))
            {
                UsersTable userTable = new UsersTable();
                Users user = userTable.FindByUsers_id(spid);
                nowOpenid.Value = user.SpDefaultOpenid.Value;
                clientCode.Value = user.Client_code.Value;
                if (string.IsNullOrEmpty(spid) || spid == "undefined" || nowOpenid.Value == null || nowOpenid.Value == "")
                {
                    HttpContext.Current.Response.Redirect("kongbai.html");
                }
            }
            #endregion
            #region 查询促销活动
            PromotionsTable Promotions = new PromotionsTable();
            var Promotions_data = Promotions.FindByNowProductIdOpenid(clientCode.Value, pid, nowOpenid.Value);
            if ( Promotions_data != null)
            {
                promotion_remark.InnerHtml = "优惠：" + products_Details.product_Price.Value + "--" + Promotions_data.Description.Value;
                float f_promotion;
                // The promotion description is subtracted as an amount: price "100" with
                // description "15" gives ￥85, while a non-numeric description subtracts 0 and
                // leaves ￥100. A non-numeric price throws FormatException.
                float f_price = float.Parse(products_Details.product_Price.Value) - (float.TryParse(Promotions_data.Description.Value, out f_promotion) ? f_promotion : 0);
                productPrice_total.InnerHtml = "￥" + f_price.ToString();
                // These hidden fields pass the promotion terms to the page's client side for the
                // order.
                promotion_type.Value = Promotions_data.PromotionType.Value;    //促销活动类型
                promotion_sale_quantity.Value = Promotions_data.SaleQuantity.Value;    //折扣
                promotion_product_code.Value = Promotions_data.PromotionProductCode.Value;    //制定产品编码
                promotion_product_name.Value = Promotions_data.PromotionProductName.Value;    //制定产品名称
                promotion_quantity.Value = Promotions_data.Quantity.Value;    //最少购买量
                product_promotion_remark.Visible = true;
            }
            else
            {
                //根据到货价起点，产品编码，客户ID查询customer_discount 折扣值
                CustomerDiscountTable CustomerDiscount = new CustomerDiscountTable();
                // Only consulted when no promotion matched; spid is used as the user id, so an
                // empty spid still runs the query with that empty value.
                var Customer_discount_data = CustomerDiscount.FindBy_users_idAndclient_codeAndproduct_code(spid, clientCode.Value, pid);
                if (Customer_discount_data!=null)
                {
                    promotion_remark.InnerHtml = "优惠：" + products_Details.product_Price.Value + "--" + Customer_discount_data.discount_value.Value;
                    // Both strings are parsed strictly: price "100" and discount_value "10" give
                    // ￥90.
                    float f_price = float.Parse(products_Details.product_Price.Value) - float.Parse(Customer_discount_data.discount_value.Value);
                    productPrice_total.InnerHtml = "￥" + f_price.ToString();
                    // Customer discounts are recorded as promotion type "2" with a minimum
                    // quantity of 1.
                    promotion_type.Value = "2";    //折扣
                    promotion_sale_quantity.Value = Customer_discount_data.discount_value.Value;    //折扣
                    promotion_product_code.Value = Customer_discount_data.product_code.Value;    //制定产品编码
                    promotion_product_name.Value = products_Details.product_name.Value;    //制定产品名称
                    promotion_quantity.Value = "1";    //最少购买量
                    product_promotion_remark.Visible = true;
                }
            }
            #endregion
            // Copies the final per-unit total, discounted or not, into the summary total element.
            all_productPrice_total.InnerHtml = productPrice_total.InnerHtml;
        }
        #endregion
    }
}
