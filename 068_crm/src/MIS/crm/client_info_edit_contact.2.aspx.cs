/*
 * Loads the add-or-update form for a CRM client contact: on first load it copies query-string
 * values into ViewState and hidden fields, and in update mode shows the matching contact row
 * through Repeater1.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
public partial class MIS_crm_client_info_edit_contact : System.Web.UI.Page
{
    public string url;
    public string user_id;
    clsAccount act = new clsAccount();
    public string contact_flow_id;
    protected void Page_Load(object sender, EventArgs e)
    {
        url = Request.Url.ToString();
        // Sits outside the try, so a missing session value stops the page load with an exception.
        user_id = Session["win_user_id"].ToString();

        try
        {
            // Postbacks skip this, because the hidden fields and ViewState already carry these
            // values.
            if (!IsPostBack)
            {
                // Any missing query key throws here, and the empty catch ends the setup early.
                ViewState["input_type"] = Request.QueryString["input_type"].ToString();
                if (ViewState["input_type"].ToString() == "update")
                {
                    cid.Value = Request.QueryString["id"].ToString();
                    belong_client_flow_id.Value = Request.QueryString["belong_client_flow_id"].ToString();
                    doQuery();
                }
                else
                {
                    belong_client_flow_id.Value = Request.QueryString["belong_client_flow_id"].ToString();
                }
            }
        }
        catch { }
    }
    //查询
    private void doQuery()
    {
        // Doubling single quotes keeps the id inside the quoted SQL literal.
        string sql = "select * from crm_client_contact where contact_flow_id = '" + cid.Value.Replace("'", "''") + "'";
        DataTable dt = act.CreateDataSet(sql).Tables[0];
        // When no row matches, the repeater is not bound and renders nothing.
        if (dt.Rows.Count > 0)
        {
            Repeater1.DataSource = dt;
            Repeater1.DataBind();
        }
    }
}
