/*
 * Shows the field definitions stored in mis_table_field_list for one table, and adds new ones.
 * Page_Load takes table_code from the request, builds an HTML table-row string with get_tr_list,
 * copies the code into a hidden input and binds a five-item repeater. get_tr_list queries rows
 * ordered by field_sort and emits one clickable row per field, with cell ids indexed by row.
 * add_new_field reads posted form values, inserts one row with them and then runs a second posted
 * statement. border_CSS builds each cell's inline border style, and sql_str doubles quotes for the
 * SQL literals.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public class MIS_crm_database_setup_field_list : System.Web.UI.Page
{
    protected HtmlHead Head1;
    protected Repeater Repeater1;
    protected HtmlInputHidden table_code;
    protected HtmlForm form1;
    /// <summary>
    /// Holds the row HTML that Page_Load builds; stays empty when the table has no fields.
    /// </summary>
    protected string tr_list = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        string str_table_code = Request["table_code"];
        HtmEndNameSpace.HtmEnd htm = new HtmEndNameSpace.HtmEnd();
        // The test is true for both null and "", since null + "CS" is "CS".
        if (str_table_code + "CS" == "CS") { htm.GetHtmEnd("表名称传入错误！"); }
        tr_list = get_tr_list(str_table_code);
        // Keeping the code in the hidden input lets it post back, where add_new_field reads it as
        // Request.Form["table_code"].
        table_code.Value = str_table_code;
        // Splitting gives the five strings "1" to "5", so the repeater renders one item for each.
        string rptField = "1|2|3|4|5";
        string[] list_list = rptField.Split('|');
        Repeater1.DataSource = list_list;
        Repeater1.DataBind();
    }

    private string get_tr_list(string table_code)
    {
        string str_list = "";
        DbConnNameSpace.DbConn db_conn = new DbConnNameSpace.DbConn();
        string strSQL = "";
        // Only the table code goes into the query, after sql_str doubles its quotes.
        strSQL = "SELECT * FROM mis_table_field_list where table_code='" + sql_str(table_code) + "' ORDER BY field_sort ASC";
        DataSet ds = db_conn.GetDataSet(strSQL, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                int j = i + 1;
                // Each value is HTML-encoded, so a character such as < or " shows as text and does
                // not end the hidden inputs' value attributes.
                string field_name = HttpUtility.HtmlEncode(dt.Rows[i]["field_name"].ToString());
                string field_code = HttpUtility.HtmlEncode(dt.Rows[i]["field_code"].ToString());
                string field_type = HttpUtility.HtmlEncode(dt.Rows[i]["field_type"].ToString());
                string field_length = HttpUtility.HtmlEncode(dt.Rows[i]["field_length"].ToString());
                string field_default_value = HttpUtility.HtmlEncode(dt.Rows[i]["field_default_value"].ToString());
                string field_sort = HttpUtility.HtmlEncode(dt.Rows[i]["field_sort"].ToString());
                string rowspan_count = HttpUtility.HtmlEncode(dt.Rows[i]["rowspan_count"].ToString());
                string colspan_count = HttpUtility.HtmlEncode(dt.Rows[i]["colspan_count"].ToString());
                string field_need_value = HttpUtility.HtmlEncode(dt.Rows[i]["field_need_value"].ToString());
                string show_type = HttpUtility.HtmlEncode(dt.Rows[i]["show_type"].ToString());
                string field_bold = HttpUtility.HtmlEncode(dt.Rows[i]["field_bold"].ToString()); 
                string field_show = HttpUtility.HtmlEncode(dt.Rows[i]["field_show"].ToString());
                string remark = HttpUtility.HtmlEncode(dt.Rows[i]["remark"].ToString());
                // The onclick handler gets the zero-based index i, which matches the suffix of
                // this row's cell and input ids.
                str_list += "<tr ONMOUSEOVER=\"this.bgColor='#CCE2F5';\" ONMOUSEOUT=\"this.bgColor='white';\" style=\"cursor:pointer;\" bgcolor=\"white\" onclick=\"javascript:show_this_tr(" + i + ");\">";
                 
				// The visible number is j = i + 1, so the third row shows 3 while its ids end in
				// 2, for example field_code2.
				str_list += "<td height=\"24\" align=center style=\"" + border_CSS(0, 1, 1, 0) + "\" id=\"tr_num" + i +"\">" + j + "</td>";
                str_list += "<td height=\"24\" align=center style=\"" + border_CSS(0, 1, 1, 0) + "\" id=\"field_code" + i +"\">" + field_code + "</td>";
                str_list += "<td height=\"24\" align=center style=\"" + border_CSS(0, 1, 1, 0) + "\" id=\"field_name" + i + "\">" + field_name + "</td>";
                str_list += "<td height=\"24\" align=center style=\"" + border_CSS(0, 1, 1, 0) + "\" id=\"field_type" + i + "\">" + field_type + "</td>";
                str_list += "<td height=\"24\" align=center style=\"" + border_CSS(0, 1, 1, 0) + "\" id=\"field_length" + i + "\">" + field_length + "</td>";
                str_list += "<td height=\"24\" align=center style=\"" + border_CSS(0, 1, 1, 0) + "\" id=\"field_default_value" + i + "\">" + field_default_value + "</td>";
                str_list += "<td height=\"24\" align=center style=\"" + border_CSS(0, 1, 1, 0) + "\" id=\"field_need_value" + i + "\">" + field_need_value + "</td>";
                str_list += "<td height=\"24\" align=center style=\"" + border_CSS(0, 1, 1, 0) + "\" id=\"show_type" + i + "\">" + show_type + "</td>";
                str_list += "<td height=\"24\" align=center style=\"" + border_CSS(0, 1, 1, 0) + "\" id=\"field_show" + i + "\">" + field_show + "</td>";
                str_list += "<td height=\"24\" align=center style=\"" + border_CSS(0, 1, 1, 0) + "\" id=\"field_bold" + i + "\">" + field_bold + "</td>";
                str_list += "<td height=\"24\" align=center style=\"" + border_CSS(0, 1, 1, 0) + "\" id=\"colspan_count" + i + "\">" + colspan_count + "</td>";
                str_list += "<td height=\"24\" align=center style=\"" + border_CSS(0, 1, 1, 0) + "\" id=\"rowspan_count" + i + "\">" + rowspan_count + "</td>";
                // field_sort and remark also go into hidden inputs named with the row index, so
                // they post back with the form.
                str_list += "<td height=\"24\" align=center style=\"" + border_CSS(0, 1, 1, 0) + "\">" + field_sort + "<input type=\"hidden\" id=\"field_sort" + i + "\" name=\"field_sort" + i + "\" value=\"" + field_sort + "\"/><input type=\"hidden\" id=\"remark" + i + "\" name=\"remark" + i + "\" value=\"" + remark + "\"/></td>";
                 
                str_list += "</tr>";
            }
        }
        return str_list;
    }

    private int add_new_field()
    {
        int iReturn = 0;
        // Missing form keys give null, which sql_str passes on; in the concatenation it becomes an
        // empty literal ''.
        string field_code = Request.Form["field_code"];
        string field_name = Request.Form["field_name"];
        string field_type = Request.Form["field_type"];
        string field_length = Request.Form["field_length"];
        string field_default_value = Request.Form["field_default_value"];
        string field_need_value = Request.Form["field_need_value"];
        string table_code = Request.Form["table_code"];
        string field_sort = Request.Form["field_sort"];
        string field_show = Request.Form["field_show"];
        string show_type = Request.Form["show_type"];
        string field_bold = Request.Form["field_bold"];
        string rowspan_count = Request.Form["rowspan_count"];
        string colspan_count = Request.Form["colspan_count"];
        string remark = Request.Form["remark"];
        string sql_exec = Request.Form["sql_exec"];


        string strSQL = "insert into mis_table_field_list (field_code, field_name, field_type, field_length, field_default_value, field_need_value, table_code, field_sort, show_type,field_bold,field_show,rowspan_count, colspan_count, remark) values ('" + sql_str(field_code) + "', '" + sql_str(field_name) + "', '" + sql_str(field_type) + "', '" + sql_str(field_length) + "', '" + sql_str(field_default_value) + "', '" + sql_str(field_need_value) + "', '" + sql_str(table_code) + "', '" + sql_str(field_sort) + "', '" + sql_str(show_type) + "', '" + sql_str(field_bold) + "', '" + sql_str(field_show) + "', '" + sql_str(rowspan_count) + "', '" + sql_str(colspan_count) + "', '" + sql_str(remark) + "')";
        DbConnNameSpace.DbConn db_conn = new DbConnNameSpace.DbConn();
        int iReturn1 = db_conn.ExecSQL(strSQL);
        // This call runs whatever statement text was posted as sql_exec, after the insert and on
        // the same connection object.
        int iReturn2 = db_conn.ExecSQL(sql_exec);

        // The result is 1 when either call returned exactly 1, so a single inserted row is enough
        // even if the second call returns something else.
        if (iReturn2 == 1 || iReturn1 == 1)
        {
            iReturn = 1;
        }
        return iReturn;
    }
    /// <summary>
    /// The arguments are pixel widths in the order top, bottom, left and right. For example,
    /// border_CSS(0, 1, 1, 0) gives "border-top:0px solid #999999;border-bottom:1px solid
    /// #999999;border-left:1px solid #999999;border-right:0px solid #999999;". That call draws only
    /// bottom and left lines on every cell.
    /// </summary>
    protected string border_CSS(int top_w, int bottom_w, int left_w, int right_w)
    {
        string return_css = "";
        return_css = "border-top:" + top_w + "px solid #999999;border-bottom:" + bottom_w + "px solid #999999;border-left:" + left_w + "px solid #999999;border-right:" + right_w + "px solid #999999;";
        return return_css;
    }

    /// <summary>
    /// Doubles each single quote so the value stays inside a '...' SQL literal, so a'b becomes
    /// a''b; null is returned unchanged.
    /// </summary>
    private string sql_str(string str)
    {
        if (str == null) { return null; }
        return str.Replace("'", "''");
    }
}
