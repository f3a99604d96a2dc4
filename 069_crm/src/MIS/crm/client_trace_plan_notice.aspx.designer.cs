public partial class MIS_crm_client_trace_plan_notice
{
    protected global::System.Web.UI.HtmlControls.HtmlSelect rDone;
    protected global::System.Web.UI.WebControls.Repeater Repeater1;
    protected global::Wuqi.Webdiyer.AspNetPager AspNetPager1;
}
