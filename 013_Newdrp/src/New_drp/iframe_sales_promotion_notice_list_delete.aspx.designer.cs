#pragma warning disable 1591

public partial class MIS_new_drp_iframe_sales_promotion_notice_list_delete {
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
#pragma warning restore 1591
