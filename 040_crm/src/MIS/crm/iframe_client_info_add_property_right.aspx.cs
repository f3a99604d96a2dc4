/*
 * Fills the parent page's property right form from a database record, for a page loaded into an
 * iframe. Page_Load takes the code from the query string and passes it to get_contact_inf. That
 * method reads the first active matching row and writes a script back. The script copies the type,
 * the remark and the picture HTML into the parent document's fields.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
public partial class MIS_crm_iframe_client_info_add_property_right : System.Web.UI.Page
{

    protected void Page_Load(object sender, EventArgs e)
    {
        string property_right_code;//知识产权编号
        property_right_code = Request.QueryString["property_right_code"];

        HtmEndNameSpace.HtmEnd htmend_link = new HtmEndNameSpace.HtmEnd();

        // Appending "CS" makes the test true for both a null and an empty query value.
        if (property_right_code + "CS" == "CS")
        {
            htmend_link.GetHtmEnd("知识产权参数传入错误！");
        }
        
   

        get_contact_inf(property_right_code);

    }

    //读取知识产权信息
    private void get_contact_inf(string property_right_code)
    {

        //查询知识产权信息
        string strSql;
        // Single quotes are doubled so the code stays inside the SQL string literal, and null
        // becomes an empty string. Only rows with status 1 match.
        strSql = "select * from crm_client_property_right_inf where property_right_flow_id='" + (property_right_code ?? "").Replace("'", "''") + "' and property_right_status=1";

        DbConnNameSpace.DbConn com = new DbConnNameSpace.DbConn();
        DataSet ds = new DataSet();
        ds = com.GetDataSet(strSql, "menuTable");
        DataTable dtb = ds.Tables["menuTable"];
        // With no matching row, no script is written and the parent form stays unchanged.
        if (dtb != null && dtb.Rows.Count>0)//读取成功
        {
            Response.Write("<script type=\"text/javascript\" language=\"javascript\">");

           
                // The value is encoded so that quotes and line breaks stay valid inside the
                // single-quoted JavaScript literal.
                Response.Write("parent.document.getElementById('property_right_type').value='" + HttpUtility.JavaScriptStringEncode(dtb.Rows[0]["property_right_type"].ToString()) + "';");
             
                Response.Write("parent.document.getElementById('property_right_remark').value='" + HttpUtility.JavaScriptStringEncode(dtb.Rows[0]["property_right_remark"].ToString()) + "';");
                

                // The editor body is cleared first, so the append in the next line leaves only
                // this record's picture HTML.
                Response.Write("parent.document.getElementById('richedit_property_right_pic_1').contentWindow.document.getElementById('oblog_Composition').contentWindow.document.body.innerHTML='';");
                Response.Write("parent.document.getElementById('richedit_property_right_pic_1').contentWindow.document.getElementById('oblog_Composition').contentWindow.document.body.innerHTML=parent.document.getElementById('richedit_property_right_pic_1').contentWindow.document.getElementById('oblog_Composition').contentWindow.document.body.innerHTML+'" + HttpUtility.JavaScriptStringEncode(dtb.Rows[0]["property_right_pic_1"].ToString()) + "';");
            
            Response.Write("</script>");
        }

    }
}
