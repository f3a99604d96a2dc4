public partial class MIS_crm_client_info_edit_product
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden cid;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden tr_num;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden belong_client_flow_id;
    protected global::System.Web.UI.WebControls.Repeater Repeater1;
}
