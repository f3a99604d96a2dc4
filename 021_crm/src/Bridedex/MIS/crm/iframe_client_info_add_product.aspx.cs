/*
 * Fills a parent page's product form from inside an iframe. Page_Load checks the query-string id
 * and passes it to get_product_inf. That method loads the matching client-product row, joined with
 * its product data, and writes a script that copies each column into the parent page's field of
 * the same id.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using DbConnNameSpace;
using HtmEndNameSpace;

public class MIS_crm_iframe_client_info_add_product : System.Web.UI.Page
{
    protected HtmlForm form1;

    protected void Page_Load(object sender, EventArgs e)
    {
        string str_id = Request.QueryString["id"];
        HtmEndNameSpace.HtmEnd m_end = new HtmEndNameSpace.HtmEnd();
        // null + "CS" is also "CS", so this one test catches both a missing and an empty id. The
        // || stops before Length is read on null.
        if (str_id + "CS" == "CS" || str_id.Length > 20)
        {
            m_end.GetHtmEnd("产品参数传入错误！");
        }
        get_product_inf(str_id);
    }
    //取出产品信息
    private void get_product_inf(string id)
    {
        // Doubling single quotes keeps the id inside the quoted SQL literal.
        string safeId = (id ?? "").Replace("'", "''");
        // The right outer join keeps a client-product row that has no matching product list entry;
        // its product columns then come back empty. Only rows with bind_status '0' match.
        string strSQL = "SELECT crm_client_product_inf.product_code, scm_product_list.product_spec, scm_product_list.product_unit, scm_product_list.assist_info, scm_product_list.product_name, scm_product_list.buildup_materiel, crm_client_product_inf.id,crm_client_product_inf.demanded_quantity FROM scm_product_list RIGHT OUTER JOIN crm_client_product_inf ON scm_product_list.product_code = crm_client_product_inf.product_code where crm_client_product_inf.bind_status='0' and crm_client_product_inf.id='" + safeId + "'";
        DbConnNameSpace.DbConn dbConn = new DbConnNameSpace.DbConn();
        DataSet ds = dbConn.GetDataSet(strSQL, "menuTable");
        DataTable dtb = ds.Tables["menuTable"];
        // When no row matches, no script is written. Only the first row is used.
        if (dtb != null && dtb.Rows.Count > 0)
        {
            Response.Write("<script type=\"text/javascript\" language=\"javascript\">");
            // Encoding escapes quotes and backslashes, so each value stays inside its
            // single-quoted JavaScript string.
            Response.Write("parent.document.getElementById('product_code').value='" + HttpUtility.JavaScriptStringEncode(dtb.Rows[0]["product_code"].ToString()) + "';");
            Response.Write("parent.document.getElementById('product_spec').value='" + HttpUtility.JavaScriptStringEncode(dtb.Rows[0]["product_spec"].ToString()) + "';");
            Response.Write("parent.document.getElementById('product_unit').value='" + HttpUtility.JavaScriptStringEncode(dtb.Rows[0]["product_unit"].ToString()) + "';");
            Response.Write("parent.document.getElementById('assist_info').value='" + HttpUtility.JavaScriptStringEncode(dtb.Rows[0]["assist_info"].ToString()) + "';");
            Response.Write("parent.document.getElementById('product_name').value='" + HttpUtility.JavaScriptStringEncode(dtb.Rows[0]["product_name"].ToString()) + "';");
            Response.Write("parent.document.getElementById('buildup_materiel').value='" + HttpUtility.JavaScriptStringEncode(dtb.Rows[0]["buildup_materiel"].ToString()) + "';");
            // The quantity is parsed as a double, so "12.50" is written as 12.5. An empty or
            // non-numeric value throws FormatException.
            Response.Write("parent.document.getElementById('demanded_quantity').value='" + Convert.ToDouble(dtb.Rows[0]["demanded_quantity"].ToString()) + "';");
            Response.Write("</script>");
        }
    }
}
