public partial class MIS_crm_client_trace_log_edit
{
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden cId;
    protected global::System.Web.UI.HtmlControls.HtmlInputText client_flow_id;
    protected global::System.Web.UI.HtmlControls.HtmlInputText client_name;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden contact_count;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden contact_flow_id_list;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden contact_name_list;
    protected global::System.Web.UI.HtmlControls.HtmlInputText follow_up_time;
    protected global::System.Web.UI.HtmlControls.HtmlTextArea rContent;
    protected global::System.Web.UI.HtmlControls.HtmlSelect rKind;
    protected global::System.Web.UI.HtmlControls.HtmlSelect rResult;
    protected global::System.Web.UI.HtmlControls.HtmlSelect rType;
    protected global::System.Web.UI.HtmlControls.HtmlInputText rUser;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden rUsername;
}
