public partial class MIS_new_drp_out_order_product_sort_setup
{
    protected System.Web.UI.WebControls.Repeater Repeater1;
    protected System.Web.UI.HtmlControls.HtmlInputText Y_InterID;
    protected System.Web.UI.HtmlControls.HtmlInputText y_fullname;
    protected System.Web.UI.HtmlControls.HtmlImage pic;
    protected System.Web.UI.WebControls.FileUpload pic_upload;
    protected System.Web.UI.WebControls.Label lbl_pic;
    protected System.Web.UI.WebControls.Button btn_upload;
    protected System.Web.UI.HtmlControls.HtmlInputText area_all_name;
    protected System.Web.UI.HtmlControls.HtmlInputHidden area_all_code;
    protected System.Web.UI.HtmlControls.HtmlInputButton Button1;
    protected System.Web.UI.HtmlControls.HtmlInputButton submit_button;
    protected System.Web.UI.HtmlControls.HtmlTextArea band_client;
    protected System.Web.UI.HtmlControls.HtmlTextArea band_client_delete;
    protected System.Web.UI.HtmlControls.HtmlInputHidden sort_id;
    protected System.Web.UI.HtmlControls.HtmlInputHidden tr_num;
    protected System.Web.UI.HtmlControls.HtmlInputHidden cid;
    protected System.Web.UI.HtmlControls.HtmlInputHidden belong_client_flow_id;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
}
