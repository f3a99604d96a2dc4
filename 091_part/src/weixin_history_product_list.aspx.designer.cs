public partial class MIS_new_drp_weixin_history_product_list
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden nowOpenid;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden clientCode;
}
