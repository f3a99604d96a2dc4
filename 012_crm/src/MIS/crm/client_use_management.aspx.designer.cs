public partial class MIS_crm_client_use_management
{
    protected global::System.Web.UI.HtmlControls.HtmlInputText c_flow_id;
    protected global::System.Web.UI.HtmlControls.HtmlInputText cCompany;
    protected global::System.Web.UI.HtmlControls.HtmlSelect cTrade;
    protected global::System.Web.UI.HtmlControls.HtmlSelect client_status;
    protected global::System.Web.UI.HtmlControls.HtmlSelect cType;
    protected global::System.Web.UI.HtmlControls.HtmlSelect client_property;
    protected global::System.Web.UI.HtmlControls.HtmlInputText last_use_name;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden last_use_username;
    protected global::System.Web.UI.HtmlControls.HtmlSelect cUser_state;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden area_innerid;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden area_all_code;
    protected global::System.Web.UI.HtmlControls.HtmlInputText area_all_name;
    protected global::System.Web.UI.HtmlControls.HtmlInputText city_all_name;
    protected global::System.Web.UI.HtmlControls.HtmlInputText cAddress;
    protected global::System.Web.UI.HtmlControls.HtmlInputText cUser;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden cUsername;
    protected global::System.Web.UI.HtmlControls.HtmlInputText history_time_start;
    protected global::System.Web.UI.HtmlControls.HtmlInputText history_time_end;
    protected global::System.Web.UI.HtmlControls.HtmlInputText show_row;
    protected global::System.Web.UI.WebControls.Repeater Repeater1;
    protected global::Wuqi.Webdiyer.AspNetPager AspNetPager1;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
