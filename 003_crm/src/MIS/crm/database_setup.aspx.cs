/*
 * Builds the HTML for a database-field maintenance page. On load it takes header and search-area
 * fragments from BackGround and a menu of table codes read from mis_table_field_list. It stores
 * them in protected strings for the page to output.
 */
using System;
using BackGroundNameSpace;
using DbConnNameSpace;
using System.Data;
public class MIS_crm_database_setup : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    protected System.Web.UI.HtmlControls.HtmlHead Head1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    protected string index_top_content = "";
    protected string search_term_up_content = "";
    protected string search_term_down_content = "";
    protected string search_result_up_content = "";
    protected string search_result_down_content = "";
    protected string database_table_list = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        BackGround back_ground = new BackGround();
        index_top_content = back_ground.Index_top("数据库字段维护", "当前位置：CRM->&nbsp;系统设置", "", "", "");
        search_term_up_content = back_ground.Search_result_up("查询条件","");
        search_term_down_content = back_ground.Search_term_down();
        database_table_list = get_database_table_list();
    }
    /// <summary>
    /// Returns one icon-and-link line per distinct table code, in ascending order. It returns an
    /// empty string when the query yields no rows.
    /// </summary>
    private string get_database_table_list()
    {
        string v_menu = "";
        DbConn db_conn = new DbConn();
        string v_sql = "";
        v_sql = "SELECT distinct table_code FROM mis_table_field_list ORDER BY table_code ASC";
        DataSet dm = db_conn.GetDataSet(v_sql,"menuTable");
        // The DataTableCollection indexer returns null if no table has this name, which the check
        // below covers.
        DataTable dtrootmenu = dm.Tables["menuTable"];
        
        if(dtrootmenu!=null && dtrootmenu.Rows.Count > 0)
        {
            for (int i = 0; i < dtrootmenu.Rows.Count; i++)
            {
                String v_table_code = dtrootmenu.Rows[i]["table_code"].ToString();
                // Clicking a link sets the src of the element with id field_info to the field list
                // page for that table code. The return false stops the anchor's own navigation.
                v_menu = v_menu+"<img border=0 src=\"../images/openfile.gif\" align=\"absmiddle\"><a href=\"void(0)\" "
                +"onclick=\"javascript:document.getElementById('field_info')"
                +".src='database_setup_field_list.aspx?table_code="+v_table_code+"';return false;\">"+v_table_code +"</a><br/>";
            }
        }
        return v_menu;
    }
}
