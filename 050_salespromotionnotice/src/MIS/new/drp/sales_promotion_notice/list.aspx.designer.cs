public partial class MIS_new_drp_sales_promotion_notice_list
{
    protected global::System.Web.UI.HtmlControls.HtmlInputText showRow;
    protected global::System.Web.UI.HtmlControls.HtmlSelect promotion_status;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden lookfor;
    protected global::System.Web.UI.WebControls.Repeater Repeater1;
    protected global::Wuqi.Webdiyer.AspNetPager AspNetPager1;
}
