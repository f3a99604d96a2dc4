public partial class MIS_new_drp_weixin_product_list
{
    protected global::System.Web.UI.HtmlControls.HtmlInputText searchValue;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden nowOpenid;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden sortInnerId;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden clientCode;
}
