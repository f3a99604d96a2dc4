public partial class MIS_new_drp_weixin_out_order_product_content
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl productName;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl productSpec;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl productPrice;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl productPriceReference;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden product_price;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl promotion_remark;
    protected global::System.Web.UI.HtmlControls.HtmlTableRow product_promotion_remark;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl productPrice_total;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden nowOpenid;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden clientCode;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden productCode;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden promotion_type;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden promotion_sale_quantity;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden promotion_product_code;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden promotion_product_name;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden promotion_quantity;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden product_unit;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden pStatus;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden pId;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden pPrice;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl all_productPrice_total;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl go_back;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl submit_button;
}
