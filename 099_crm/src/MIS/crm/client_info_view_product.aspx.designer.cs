public partial class MIS_crm_client_info_view_product
{
    protected global::System.Web.UI.WebControls.Repeater Repeater1;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden tr_num;
}
