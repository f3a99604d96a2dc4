/*
 * Switches an edit button in the enclosing frame between enabled and disabled according to a CRM
 * record's status. On load, a non-empty record_innerid request value goes to check_button, which
 * reads that record's record_status and writes a script that sets the display of 'crm_edit' and
 * 'crm_edit_disabled' in window.parent's document.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Xml.XPath;
using System.Web.UI.HtmlControls;

public partial class MIS_crm_check_client_trace_follow_up_button : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string record_innerid = Request["record_innerid"];
        // Appending "" turns a null into "", so a missing parameter and an empty one both skip the
        // check.
        if (record_innerid + "" != "")
        {
            check_button(record_innerid, "crm_edit");
        }
    }

    private void check_button(string record_innerid, string button_name)
    {
        string sqlStr = "select record_status from CRM_records where record_innerid='" + record_innerid.Replace("'", "''") + "'";
        DbConnNameSpace.DbConn myConn = new DbConnNameSpace.DbConn();
        DataSet dataSet = myConn.GetDataSet(sqlStr, "menuTable");
        DataTable dt = dataSet.Tables["menuTable"];
        // If no record matches, nothing is written and the buttons keep their current state.
        if (dt != null && dt.Rows.Count > 0)
        {
            string record_status = dt.Rows[0]["record_status"].ToString();
            // Only the exact text "0" enables editing. A DBNull status becomes "" and, like any
            // other value, shows the disabled button instead.
            if (record_status + "" == "0")
            {
                Response.Write("<script type=\"text/javascript\" language=\"javascript\">window.parent.document.getElementById('crm_edit').style.display = 'block';window.parent.document.getElementById('crm_edit_disabled').style.display = 'none';</script>");
            }
            else
            {
                Response.Write("<script type=\"text/javascript\" language=\"javascript\">window.parent.document.getElementById('crm_edit').style.display = 'none';window.parent.document.getElementById('crm_edit_disabled').style.display = 'block';</script>");
            }
        }
    }
}
