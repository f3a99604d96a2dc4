/*
 * Runs inside an iframe: reads the investment_code query value, loads the matching row with
 * investment_status 1 from crm_client_investment_inf, and writes a script that copies four of its
 * columns into same-named inputs on the parent page. Page_Load checks the parameter, then calls
 * the loader; nothing is written when no row matches.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

public partial class MIS_crm_iframe_client_info_add_investment : System.Web.UI.Page
{  
    protected void Page_Load(object sender, EventArgs e)
    {
        String investment_code = Request.QueryString["investment_code"];

        HtmEndNameSpace.HtmEnd htmEnd = new HtmEndNameSpace.HtmEnd();
        // Appending "" turns a missing (null) query value into an empty string, so absent and
        // blank codes both take this branch.
        if ((investment_code + "")== "")
        {
            htmEnd.GetHtmEnd("投融资参数传入错误！");
        }

        get_contact_inf(investment_code);


    }

    /// <summary>
    ///  加载 投融资信息
    /// </summary>
    /// <param name="investment_code"></param>
    private void get_contact_inf(String investment_code)
    {
        // Single quotes in the code are doubled so the value stays inside the SQL string literal.
        String sel_str = "select * from crm_client_investment_inf where investment_flow_id='" + (investment_code + "").Replace("'", "''") + "' and investment_status=1";
        DbConnNameSpace.DbConn sel_DbConn = new DbConnNameSpace.DbConn();
        System.Data.DataSet sel_DataSet = sel_DbConn.GetDataSet(sel_str, "menuTable");
        System.Data.DataTable sel_DataTable = sel_DataSet.Tables["menuTable"];


        if (sel_DataTable != null && sel_DataTable.Rows.Count > 0)
        {
            Response.Write("<script type=\"text/javascript\" language=\"javascript\">");
            // Only the first row is used; JavaScriptStringEncode escapes quotes and backslashes so
            // each value fits the single-quoted script literal.
            Response.Write("parent.document.getElementById('investment_type').value='" + HttpUtility.JavaScriptStringEncode(sel_DataTable.Rows[0]["investment_type"].ToString()) + "';");
            Response.Write("parent.document.getElementById('investment_remark').value='" + HttpUtility.JavaScriptStringEncode(sel_DataTable.Rows[0]["investment_remark"].ToString()) + "';");
            Response.Write("parent.document.getElementById('investment_price').value='" + HttpUtility.JavaScriptStringEncode(sel_DataTable.Rows[0]["investment_price"].ToString()) + "';");
            Response.Write("parent.document.getElementById('investment_organization').value='" + HttpUtility.JavaScriptStringEncode(sel_DataTable.Rows[0]["investment_organization"].ToString()) + "';");
            Response.Write("</script>");
            
        }
    }
}
