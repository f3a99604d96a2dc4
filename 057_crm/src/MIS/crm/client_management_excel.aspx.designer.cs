public partial class DRP_client_management_excel
{
    protected global::System.Web.UI.WebControls.Label label_client_management_content;
    protected global::System.Web.UI.HtmlControls.HtmlTextArea textarea_client_management_content;
}
