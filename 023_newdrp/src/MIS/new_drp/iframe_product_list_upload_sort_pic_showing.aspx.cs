/*
 * Page load reads id and showing_value from the query string and checks that both are present.
 * change_value then maps showing_value to 0 or 1 and writes it to y_showing on the matching
 * scm_product_sort row.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using DbConnNameSpace;

public partial class MIS_new_drp_iframe_product_list_upload_sort_pic_showing : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string id = Request.QueryString["id"];
        string showing_value = Request.QueryString["showing_value"];


        HtmEndNameSpace.HtmEnd myEnd = new HtmEndNameSpace.HtmEnd();

        // Appending CS catches both null and empty input, since null + "CS" and "" + "CS" both
        // give "CS".
        if ((id + "CS") == "CS")
        {
            myEnd.GetHtmEnd("成品类别ID参数传入错误！");
        }

        if ((showing_value + "CS") == "CS")
        {
            myEnd.GetHtmEnd("选择参数传入错误！");
        }

        change_value(id, showing_value);

    }

    private void change_value(string id, string showing_value)
    {
        string showing_value_update = "0";
        // Only the exact lowercase string false gives 0, so "False", "true" or any other value
        // gives 1.
        if (showing_value == "false")
        {
            showing_value_update = "0";
        }
        else
        {
            showing_value_update = "1";
        }

        // Doubling quotes keeps the id inside its SQL string literal, so a'b becomes a''b.
        string safe_id = (id + "").Replace("'", "''");

        string sql = "update scm_product_sort set y_showing='" + showing_value_update + "' where id='" + safe_id + "'";

        Response.Write(HttpUtility.HtmlEncode(sql));
        DbConn myconn = new DbConn();

        myconn.ExecSQL(sql);




    }
}
