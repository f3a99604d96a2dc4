public partial class MIS_new_drp_weixin_out_order_submit
{
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl client_name_span;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl contact_man_span;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl tel_span;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl address_span;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl totalNum;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl all_productPrice_total;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl go_back;
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl submit_button;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden nowOpenid;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden clientCode;
    protected global::System.Web.UI.WebControls.Label address_content;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden now_contact_man;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden now_client_code;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden now_tel;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden now_address;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
