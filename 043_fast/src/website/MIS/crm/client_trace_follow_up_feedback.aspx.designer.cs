public partial class MIS_crm_client_trace_follow_up_feedback
{
    protected global::System.Web.UI.HtmlControls.HtmlInputText client_flow_id;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden rId;
    protected global::System.Web.UI.HtmlControls.HtmlInputText client_name;
    protected global::System.Web.UI.HtmlControls.HtmlInputText contact_name_list;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden contact_flow_id_list;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden contact_count;
    protected global::System.Web.UI.HtmlControls.HtmlInputText follow_up_time;
    protected global::System.Web.UI.HtmlControls.HtmlInputText rKind;
    protected global::System.Web.UI.HtmlControls.HtmlInputText rUser;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden rUsername;
    protected global::System.Web.UI.HtmlControls.HtmlInputText rType;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden checked_rtype_list;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden rtype_count;
    protected global::System.Web.UI.HtmlControls.HtmlInputText rResult;
    protected global::System.Web.UI.WebControls.Label follow_up_result;
    protected global::System.Web.UI.WebControls.Label popedom_name_lable;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden popedom_username;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden popedom_name;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden zf_username_old;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden zf_name_old;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden contact_code;
    protected global::System.Web.UI.HtmlControls.HtmlInputButton finish_button;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
