public partial class MIS_new_drp_weixin_product_content
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl assistInfo;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden clientCode;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden nowOpenid;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden pId;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden pStatus;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden productCode;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl productName;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl productPrice;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl productSpec;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl productUnit;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl promotionRemark;
}
