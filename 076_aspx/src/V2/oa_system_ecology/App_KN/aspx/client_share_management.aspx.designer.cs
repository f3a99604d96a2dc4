public partial class MIS_crm_client_share_management
{
    protected System.Web.UI.HtmlControls.HtmlInputText c_flow_id;
    protected System.Web.UI.HtmlControls.HtmlInputText cCompany;
    protected System.Web.UI.HtmlControls.HtmlSelect cTrade;
    protected System.Web.UI.HtmlControls.HtmlSelect client_status;
    protected System.Web.UI.HtmlControls.HtmlSelect cType;
    protected System.Web.UI.HtmlControls.HtmlSelect client_property;
    protected System.Web.UI.HtmlControls.HtmlInputText cUser;
    protected System.Web.UI.HtmlControls.HtmlInputHidden cUsername;
    protected System.Web.UI.HtmlControls.HtmlSelect client_source;
    protected System.Web.UI.HtmlControls.HtmlInputHidden area_innerid;
    protected System.Web.UI.HtmlControls.HtmlInputHidden area_all_code;
    protected System.Web.UI.HtmlControls.HtmlInputText area_all_name;
    protected System.Web.UI.HtmlControls.HtmlInputText city_all_name;
    protected System.Web.UI.HtmlControls.HtmlInputText cAddress;
    protected System.Web.UI.HtmlControls.HtmlInputText history_time_start;
    protected System.Web.UI.HtmlControls.HtmlInputText history_time_end;
    protected System.Web.UI.HtmlControls.HtmlInputText show_row;
    protected System.Web.UI.WebControls.Repeater Repeater1;
    protected Wuqi.Webdiyer.AspNetPager AspNetPager1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
}
