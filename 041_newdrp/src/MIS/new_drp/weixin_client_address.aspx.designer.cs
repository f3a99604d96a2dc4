public partial class MIS_new_drp_weixin_client_address
{
    protected System.Web.UI.HtmlControls.HtmlGenericControl go_back;
    protected System.Web.UI.HtmlControls.HtmlGenericControl submit_button;
    protected System.Web.UI.HtmlControls.HtmlInputHidden nowOpenid;
    protected System.Web.UI.HtmlControls.HtmlInputHidden clientCode;
}
