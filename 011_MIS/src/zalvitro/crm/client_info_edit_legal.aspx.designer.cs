public partial class MIS_crm_client_info_edit_legal
{
    protected global::System.Web.UI.WebControls.Repeater Repeater1;
    protected global::System.Web.UI.HtmlControls.HtmlInputText contact_name;
    protected global::System.Web.UI.HtmlControls.HtmlInputText contact_tel;
    protected global::System.Web.UI.HtmlControls.HtmlInputText contact_mobile;
    protected global::System.Web.UI.HtmlControls.HtmlInputText contact_email;
    protected global::System.Web.UI.HtmlControls.HtmlInputText contact_qq;
    protected global::System.Web.UI.HtmlControls.HtmlInputText contact_weixin;
    protected global::System.Web.UI.HtmlControls.HtmlInputText contact_card_no;
    protected global::System.Web.UI.HtmlControls.HtmlInputText contact_address;
    protected global::System.Web.UI.HtmlControls.HtmlInputText contact_note;
    protected global::System.Web.UI.HtmlControls.HtmlTextArea contact_pic_1;
    protected global::System.Web.UI.HtmlControls.HtmlTextArea contact_pic_2;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden contact_code;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden tr_num;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden cid;
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden belong_client_flow_id;
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
}
