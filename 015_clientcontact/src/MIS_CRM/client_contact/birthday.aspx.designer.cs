using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public partial class MIS_crm_client_contact_birthday
{
    protected HtmlInputText c_flow_id;
    protected HtmlInputText cCompany;
    protected HtmlSelect cTrade;
    protected HtmlSelect client_status;
    protected HtmlSelect cType;
    protected HtmlSelect client_property;
    protected HtmlInputText cUser;
    protected HtmlInputHidden cUsername;
    protected HtmlSelect client_source;
    protected HtmlInputText contact_name;
    protected HtmlSelect contact_like_smoking;
    protected HtmlSelect contact_like_drinking;
    protected HtmlSelect contact_like_tea;
    protected HtmlSelect contact_drive_license;
    protected HtmlSelect contact_car;
    protected HtmlSelect contact_sex;
    protected HtmlSelect contact_status;
    protected HtmlInputText date_left;
    protected HtmlInputText show_row;
    protected Repeater Repeater1;
    protected Wuqi.Webdiyer.AspNetPager AspNetPager1;
    protected HtmlForm form1;
}
