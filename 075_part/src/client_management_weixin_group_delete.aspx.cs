/*
 * Removes a posted set of clients from one group. The group's row in cdm_base_inf holds its name
 * in sort_content_name and its member codes as a comma list in template_content, and each
 * CRM_client row holds its group names as a comma list in weixin_group. Page_Load passes the
 * posted sort_id to get_weixin_group. That method edits the group's list in memory and asks
 * replace_weixin_group for one update statement per client. It then runs the group update before
 * the client updates and writes a script that alerts and reloads the parent page.
 */
using System;
using System.Data;
using System.Web;
using System.Security.Cryptography;

using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using DbConnNameSpace;
using System.Data.SqlClient;

using System.Web.Mail;


public partial class MIS_crm_iframe_client_management_weixin_group_delete : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
        string sort_id = Request.Form["sort_id"];
        // Appending "CS" and comparing to "CS" is true only for a null or empty string, since null
        // concatenates as empty; the same test is used throughout.
        if ((sort_id + "CS") != "CS")
        {
            get_weixin_group(sort_id);
        }
    }

    private void get_weixin_group(string id)
    {
        HtmEndNameSpace.HtmEnd m_HtmEnd = new HtmEndNameSpace.HtmEnd();
        if ((id + "CS") == "CS")
        { m_HtmEnd.GetHtmEnd("ID参数传入错误！"); }
        if (id.Length > 20)
        { m_HtmEnd.GetHtmEnd("ID参数长度传入错误！"); }

        DbConn Conn = new DbConn();

        string weixin_client = Request.Form["delete_client"];
        if ((weixin_client + "CS") != "CS")
        {
            string weixin_content = "";
            string sql;
            sql = "select sort_content_name from cdm_base_inf where id='" + SqlText(id) + "'";

            DataSet ds1;
            ds1 = Conn.GetDataSet(sql, "wnameTable");
            DataTable table1;
            table1 = ds1.Tables["wnameTable"];
            if (table1 != null && table1.Rows.Count > 0)
            {
                weixin_content = table1.Rows[0]["sort_content_name"].ToString();
            }


            string menu = "";
            string sql1;
            sql1 = "select template_content from cdm_base_inf where id='" + SqlText(id) + "'";

            DataSet ds2;
            ds2 = Conn.GetDataSet(sql1, "menuTable");
            DataTable table2;
            table2 = ds2.Tables["menuTable"];
            if (table2 != null && table2.Rows.Count > 0)
            {
                menu = table2.Rows[0]["template_content"].ToString();
            }

            // Wrapping the list in commas lets every code, including the first and last, be
            // matched as ",code," so a code is not cut out of a longer one; "a,b,c" becomes
            // ",a,b,c,".
            menu = "," + menu + ",";

            // Posted codes may carry a leading or trailing comma; stripping them avoids an empty
            // entry after Split.
            if ((weixin_client + "CS") != "CS" && Left(weixin_client, 1) == ",")
            {
                weixin_client = Right(weixin_client, weixin_client.Length - 1);
            }
            if ((weixin_client + "CS") != "CS" && Right(weixin_client, 1) == ",")
            {
                weixin_client = Left(weixin_client, weixin_client.Length - 1);
            }
            string temp_sql = "";

            string[] strlist2;
            strlist2 = weixin_client.Split(',');

            int j;
            string s;

            for (j = 0; j < strlist2.Length; j++)
            {
                // Removes this code from the group's list, so ",a,b,c," with b becomes ",a,c,";
                // the matching client update is only collected here and runs after the group
                // update.
                menu = menu.Replace("," + strlist2[j] + ",", ",");
                s = replace_weixin_group(strlist2[j], weixin_content);
                if ((s + "CS") != "CS")
                {
                    temp_sql = temp_sql + s;
                }
            }
     

            // Drops the wrapping commas, so ",a,c," is stored as "a,c"; if every code was removed,
            // "," becomes "" and the second trim is skipped.
            if ((menu + "CS") != "CS" && Left(menu, 1) == ",")
            {
                menu = Right(menu, menu.Length - 1);
            }
            if ((menu + "CS") != "CS" && Right(menu, 1) == ",")
            {
                menu = Left(menu, menu.Length - 1);
            }

   

            string sql_menu;
            sql_menu = "update cdm_base_inf set template_content='" + SqlText(menu) + "' where id='" + SqlText(id) + "';";
            int count;
            count = Conn.ExecSQL(sql_menu);

            // Each collected statement ends in a semicolon, so they run together as one batch;
            // nothing runs when no client yielded a statement.
            if ((temp_sql + "CS") != "CS")
            {
                count = Conn.ExecSQL(temp_sql);
            }



            Response.Write("<script type=\"text/javascript\" language=\"javascript\">");
            Response.Write("alert('删除成功！');");
            Response.Write("parent.location.href='client_management_weixin_group.aspx';");
            Response.Write("</script>");
        }
    }

    /// <summary>
    /// Builds, but does not run, an update that removes sort_name from one client's weixin_group
    /// list; returns an empty string when either input is empty, the client row is not found or its
    /// list is empty.
    /// </summary>
    private string replace_weixin_group(string client_code, string sort_name)
    {

        string thesql = "";

        if ((client_code + "CS") != "CS" && (sort_name + "CS") != "CS")
        {
            DbConn Conn = new DbConn();
            string weixin_group;
            string sql1;
            sql1 = "select weixin_group from CRM_client where c_flow_id='" + SqlText(client_code) + "'";

            DataSet ds2;
            ds2 = Conn.GetDataSet(sql1, "menuTable");
            DataTable table2;
            table2 = ds2.Tables["menuTable"];
            if (table2 != null && table2.Rows.Count > 0)
            {
                weixin_group = table2.Rows[0]["weixin_group"].ToString();

                if (weixin_group + "CS" != "CS")
                {
                    // The trailing comma lets the last name in the list match ",name,".
                    weixin_group = weixin_group + ",";

                    string stemp;
                    stemp = weixin_group.Replace("," + sort_name + ",", ",");

                    // A remainder shorter than three characters, such as a lone comma, is treated
                    // as an empty list.
                    if (stemp.Length < 3)
                    {
                        stemp = "";
                    }
                    // Two passes collapse runs of commas left behind by the removal.
                    stemp = stemp.Replace(",,", ",");
                    stemp = stemp.Replace(",,", ",");


                    string sql;
                    sql = "update CRM_client set weixin_group='" + SqlText(stemp) + "' where c_flow_id='" + SqlText(client_code) + "';";
                    thesql = sql;
                }
            }

           
        }
        return thesql;

    }

    /// <summary>
    /// Doubles single quotes so the value can sit inside a quoted SQL literal; null becomes an
    /// empty string.
    /// </summary>
    private string SqlText(string value)
    {
        if (value == null)
        {
            return "";
        }
        return value.Replace("'", "''");
    }



    /// <summary>
    /// Returns an empty string for an empty param; Substring throws if length exceeds the string's
    /// length.
    /// </summary>
    private string Left(string param, int length)
    {
        //left函数的实现，返回左边指定长度的字符串
        string result = "";

        if (param.Length > 0)
        {
            result = param.Substring(0, length);
        }

        return result;
    }

    /// <summary>
    /// Returns the last length characters, or an empty string for an empty param; length must not
    /// exceed the string's length.
    /// </summary>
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
