/*
 * Builds a product list page from the query string and the database. Page_Load reads four
 * query-string values, passes three of them through GetFilterWord, and copies all four into fields
 * and page controls. It then calls get_pic and get_table_info. get_pic turns configured slide
 * images into two HTML list strings. get_table_info turns top-level product categories into a
 * four-column HTML table and highlights the category whose short ID matches sort_inner_id, so that
 * field must be set before it runs.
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
using System.Data.OleDb;

using System.Web.SessionState;

public partial class MIS_new_drp_weixin_product_list : System.Web.UI.Page
{
    /// <summary>
    /// These hold HTML built by get_pic and get_table_info. They start empty, so a query that
    /// returns no usable rows leaves its part of the page blank.
    /// </summary>
    protected string slide_li = "";
    protected string slide_pic = "";
    protected string product_sort_pic = "";

    /// <summary>
    /// now_openid is the only query value that is not passed through GetFilterWord.
    /// </summary>
    protected string now_openid = "";
    protected string client_code = "";
    protected string sort_inner_id = "";
    protected string search_value = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        FilterWordNameSpace.FilterWord fw = new FilterWordNameSpace.FilterWord();
        now_openid = Request.QueryString["now_openid"];
        client_code = fw.GetFilterWord(Request.QueryString["client_code"]);
        sort_inner_id = fw.GetFilterWord(Request.QueryString["sort_inner_id"]);
        search_value = fw.GetFilterWord(Request.QueryString["search_value"]);
        nowOpenid.Value = now_openid;
        clientCode.Value = client_code;
        sortInnerId.Value = sort_inner_id;
        searchValue.Value = search_value;
        get_pic();
        get_table_info();
    }

    //获取滚动图
    private void get_pic()
    {
        DbConnNameSpace.DbConn dj2 = new DbConnNameSpace.DbConn();
        // The query has no ORDER BY, so the slides appear in whatever order the database returns
        // the ten setting rows.
        string project_sql = "SELECT content_ntext_0 FROM drp_weixin_system_setup "
                             + "where menu_name='frist_pic_1' or menu_name='frist_pic_2' or menu_name='frist_pic_3' or menu_name='frist_pic_4' or menu_name='frist_pic_5' "
                             + "or menu_name='frist_pic_6' or menu_name='frist_pic_7' or menu_name='frist_pic_8' or menu_name='frist_pic_9' or menu_name='frist_pic_10'";

        DataSet dsproject = dj2.GetDataSet(project_sql, "menuTable");
        DataTable dtproject = dsproject.Tables["menuTable"];
        if (dtproject != null && dtproject.Rows.Count > 0)
        {
            int pic_order = 1;
            for (int i = 0; i < dtproject.Rows.Count; i++)
            {
                string content_ntext_0 = dtproject.Rows[i]["content_ntext_0"].ToString();
                // Appending "CS" turns this into a non-empty check. A DBNull or empty value
                // becomes "", and "" + "CS" equals "CS", so that row is skipped.
                if (content_ntext_0 + "CS" != "CS")
                {
                    string pic_org_path = "/Files/upload/image/" + content_ntext_0;
                    slide_li = slide_li + "<li class=\"on\">" + pic_order + "</li>";
                    slide_pic = slide_pic + "<li style=\"display: table-cell; vertical-align: top; width: 768px;\"><a href=\"\" target=\"_blank\"><img src=\"" + pic_org_path + "\" alt=\"\"/></a></li>";
                    // pic_order only advances for rows that have an image. The indicators
                    // therefore stay numbered 1, 2, 3 even when settings in between are empty.
                    pic_order = pic_order + 1;
                }
            }
        }
    }

    //获取产品分类
    private void get_table_info()
    {
        string html_target = "";
        string select_sql = "";

        //基础分类
        select_sql = "select id,Y_InterID,Y_shortInterID,y_fullname,y_shortname,content_ntext_0,y_showing from";
        // Only level-1 categories with the listed flag values are selected, and y_showing may be
        // '0', null or empty.
        select_sql += " scm_product_sort where Y_Deleted='0' and Y_Using='0' and Y_ItemClassID='02' and Y_Level=1 and (y_showing='0' or y_showing is null or y_showing='') order by Y_sort asc";

        DbConnNameSpace.DbConn dj2 = new DbConnNameSpace.DbConn();
        DataSet ds2 = dj2.GetDataSet(select_sql, "menuTable");
        DataTable dt2 = ds2.Tables["menuTable"];
        if (dt2 != null && dt2.Rows.Count > 0)
        {
            // Counting starts at 1 because the All cell written next already fills the first slot
            // of the first row. No <tr> is written before that cell.
            int insert_col_num = 1;
            html_target = html_target + "<td width=\"25%\" align=\"center\" onclick=\"javascript:change_sort('all');\"><img style=\"line-height: 32px;height: 50px;width: 50px;border-radius:50%;\" src=\"images/All-128.png\" alt=\"\" /><br><h4>全部</h4></td>";
            for (int i = 0; i < dt2.Rows.Count; i++)
            {
                int iColNu = i + 1;
                string y_InterID = dt2.Rows[i]["Y_InterID"].ToString();
                string y_shortInterID = dt2.Rows[i]["Y_shortInterID"].ToString();
                string y_shortname = dt2.Rows[i]["y_shortname"].ToString();
                string content_ntext_0 = dt2.Rows[i]["content_ntext_0"].ToString();
                string file_path = "/mis/images/notfound.gif";
                if (content_ntext_0 + "CS" != "CS")
                {
                    file_path = "/Files/upload/image/" + content_ntext_0;
                }
                else
                {
                    file_path = "/mis/images/notfound.gif";
                }

                // With seven categories, the first row holds All plus categories 1–3 and is closed
                // when the count reaches 4. The count then resets to 0, which opens a new row for
                // categories 4–7.
                if (insert_col_num == 0 || insert_col_num % 4 == 0)
                {
                    html_target = html_target + "<tr>";
                }
                string v_t_target = "";
                // Appending "CS" to both sides lets a null sort_inner_id match an empty
                // y_shortInterID. The matching category name is shown in blue.
                if (sort_inner_id + "CS" == y_shortInterID + "CS")
                {
                    v_t_target = v_t_target + "<h4><font color=\"#00a1ea\">" + y_shortname + "</font></h4></a>";
                }
                else
                {
                    v_t_target = v_t_target + "<h4>" + y_shortname + "</h4></a>";
                }
                html_target = html_target + "<td width=\"25%\" align=\"center\" onclick=\"javascript:change_sort('" + y_shortInterID + "');\"><img style=\"line-height: 32px;height: 50px;width: 50px;border-radius:50%;\" src=\"" + file_path + "\" alt=\"\" /><br>" + v_t_target + "</td>";
                insert_col_num = insert_col_num + 1;

                // The last category always closes its row, so a partly filled final row still gets
                // </tr>. When the last category also fills the row, the ORed test writes only one
                // closing tag.
                if (insert_col_num == 0 || insert_col_num % 4 == 0 || iColNu - dt2.Rows.Count == 0)
                {
                    html_target = html_target + "</tr>";
                }

                // Resetting to 0 makes the check at the top of the next iteration open a new row.
                if (insert_col_num % 4 == 0 && insert_col_num > 0)
                {
                    insert_col_num = 0;
                }
            }
        }

        product_sort_pic = html_target;
    }

}
