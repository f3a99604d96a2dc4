public partial class MIS_new_drp_product_top_management_delete_band
{
    protected global::System.Web.UI.HtmlControls.HtmlSelect product_sort;
    protected global::System.Web.UI.HtmlControls.HtmlSelect Y_FullNumber;
    protected global::System.Web.UI.WebControls.Repeater Repeater1;
    protected global::Wuqi.Webdiyer.AspNetPager AspNetPager1;
}
