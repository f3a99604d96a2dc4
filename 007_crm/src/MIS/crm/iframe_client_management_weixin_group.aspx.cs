/*
 * Reads the "id" query value, calls HtmEnd when it is null, empty or over 20 characters, then
 * looks up that id in cdm_base_inf. A non-empty template_content is read as a comma-separated list
 * of c_flow_id values. get_name looks those values up in CRM_client and joins the cCompany names
 * with "、". The response is a script that writes the names and the raw list into the parent
 * window's band_client_name and band_client inputs.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;

public class MIS_crm_iframe_client_management_weixin_group : System.Web.UI.Page,System.Web.SessionState.IRequiresSessionState
{
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
       string group_id = Request.QueryString["id"];

        HtmEndNameSpace.HtmEnd he = new HtmEndNameSpace.HtmEnd();
        // Null concatenates as an empty string, so this is true for both a missing and an empty
        // id.
        if (group_id + "CS" == "CS")
        {
            he.GetHtmEnd("ID参数传入错误！");
        }
        if (group_id.Length>20)
        {
            he.GetHtmEnd("ID参数长度传入错误！");
        }

        get_weixin_group(group_id);
    }

    private void get_weixin_group(string id)
    {
        string sqlFetRow_g = "select * from cdm_base_inf where id='" + id.Replace("'", "''") +"'";
        DbConnNameSpace.DbConn dbc = new DbConnNameSpace.DbConn();
        DataSet objDataSet_g = dbc.GetDataSet(sqlFetRow_g, "menuTable");
        DataTable objDataTable_g = objDataSet_g.Tables["menuTable"];
        if (objDataTable_g != null && objDataTable_g.Rows.Count > 0)
        {
            string template_content = objDataTable_g.Rows[0]["template_content"].ToString();
            if (template_content + "CS" != "CS")
            {
                Response.Write("<script type=\"text/javascript\" language=\"javascript\">");
                Response.Write("parent.document.getElementById('band_client_name').value='" + HttpUtility.JavaScriptStringEncode(get_name(template_content)) + "';");
                Response.Write("parent.document.getElementById('band_client').value='" + HttpUtility.JavaScriptStringEncode(template_content) + "';");
                Response.Write("</script>");
            }
        }
    }

    private string get_name(string template_content_i)
    {
        string nas = "";
        // Quotes are doubled before the commas are replaced, so the quotes added here are not
        // doubled. For example, "A1,B2" becomes "A1' or c_flow_id='B2", which matches either id.
        template_content_i = template_content_i.Replace("'", "''").Replace(",", "' or c_flow_id='");
        DbConnNameSpace.DbConn dbc = new DbConnNameSpace.DbConn();
        string sqlFetRow_d = "select cCompany from CRM_client where c_flow_id='" + template_content_i + "'";
        DataSet objDataSet_d = dbc.GetDataSet(sqlFetRow_d, "menuTable");
        DataTable objDataTable_d = objDataSet_d.Tables["menuTable"];
        if (objDataTable_d != null && objDataTable_d.Rows.Count > 0)
        {
            for (int i_d = 0; i_d < objDataTable_d.Rows.Count; i_d++)
            {
                // Each name is prefixed with the separator, so rows X and Y give "、X、Y". Only the
                // first character is stripped below.
                nas = nas + "、" + objDataTable_d.Rows[i_d]["cCompany"].ToString();
            }
        }

        if (nas + "CS" != "CS")
        {
            if (nas + "CS" != "CS" && Left(nas, 1) == "、")
            {
                nas = Right(nas, nas.Length - 1);
            }

            if (nas + "CS" != "CS" && Right(nas, 1) == "、")
            {
                nas = Left(nas, nas.Length - 1);
            }
        }

        return nas;
    }

    /// <summary>
    /// For empty input this returns "". Otherwise Substring throws when length is greater than
    /// param.Length.
    /// </summary>
    private string Left(string param, int length)
    {
        string result = "";

        if (param.Length > 0)
        {
            result = param.Substring(0, length);
        }

        return result;
    }

    private string Right(string param, int length)
    {
        string result = "";

        if (param.Length > 0)
        {
            result = param.Substring(param.Length - length, length);
        }

        return result;
    }
}
