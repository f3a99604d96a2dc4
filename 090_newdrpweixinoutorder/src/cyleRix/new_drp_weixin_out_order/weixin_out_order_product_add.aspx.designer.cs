public partial class MIS_new_drp_weixin_out_order_product_add
{
    protected global::System.Web.UI.HtmlControls.HtmlInputText searchValue;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl top_sales_promotion_title;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl top_sales_promotion_content;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden nowOpenid;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden clientCode;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden all_product_top_id;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden sortInnerId;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl all_productPrice_total;
}
