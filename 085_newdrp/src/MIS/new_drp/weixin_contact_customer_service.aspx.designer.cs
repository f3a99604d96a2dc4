public partial class MIS_new_drp_weixin_contact_customer_service
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden nowOpenid;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden clientCode;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden productCode;
}
