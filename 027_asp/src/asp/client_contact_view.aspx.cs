// Code-behind of /MIS/crm/client_contact_view.aspx, missing from the first commit
// (only its generated class ASP.mis_crm_client_contact_view_aspx is there).
// client_contact_edit (045) loads the same contact into controls of the same
// names and types, so the view page is that page, read only.
public partial class MIS_crm_client_contact_view : MIS_crm_client_contact_edit
{
    // Read only: every request is handled as a first GET, so the edit/delete
    // branches of the base Page_Load (IsPostBack + submit_str) never run.
    protected override System.Collections.Specialized.NameValueCollection DeterminePostBackMode()
    {
        return null;
    }
}
