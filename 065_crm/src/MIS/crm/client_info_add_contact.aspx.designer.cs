public partial class MIS_crm_client_info_add_contact
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden belong_client_flow_id;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden tr_num;
    protected global::System.Web.UI.WebControls.Repeater Repeater1;
}
