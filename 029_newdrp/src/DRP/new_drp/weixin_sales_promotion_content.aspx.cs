/*
 * Returns the visitor's promotion notices as a JSON array for an HTTP request. Page_Load reads and
 * defaults the query parameters, then get_show_result builds the SQL for the chosen status, reads
 * rows through DbConn and concatenates one JSON object per row. It also calls get_weixin_group and
 * get_read_status for each notice. Left and Right are the substring helpers used for trimming
 * commas.
 */
using System;
using System.Data;
using System.Web;

public partial class MIS_new_drp_weixin_sales_promotion_content : System.Web.UI.Page
{   
    //定义页面loading处理流程
    protected void Page_Load(object sender, EventArgs e)
    {
        // Set to 1 once an error reply has been written, so no list is written after it.
        int can_execute = 0;

        //获取表单参数
        string min_id = Request["min_id"];
        string sort_type = Request["sort_type"];
        // Appending "CS" makes null and "" both compare equal to "CS", so a missing or empty
        // sort_type becomes "0", the in-progress list.
        if ((sort_type + "CS") == "CS")
        {
            sort_type = "0";
        }
        string td_num = Request["td_num"];
        string client_code = Request["client_code"];
        if ((td_num + "CS") == "CS")
        {
            td_num = "0";
        }
        // Only the exact string "0" is rejected here. A missing min_id gives "CS", not "0CS", so
        // it passes on.
        if ((min_id + "CS") == "0CS")
        {
            Response.Write("info_error");
            can_execute = 1;
        }

        if (can_execute == 0)
        {
            string show_result = get_show_result(min_id, sort_type, td_num, client_code);
            // get_show_result returns comma-joined objects with no brackets, so they are added
            // here to make an array. No rows gives "[]".
            Response.Write("[" + show_result + "]");
        }
    }

    //获取已登陆商户的促销活动列表及数量
    private string get_show_result(string minid,string sort_type, string td_num, string client_code)
    {
        string show_result = "";
        // The group list is read from the client record and trimmed, e.g. ",12,15," becomes
        // "12,15".
        string weixin_group = get_weixin_group(client_code);
        if ((weixin_group + "CS") != "CS")
        {
            if (Left(weixin_group, 1) == ",")
            {
                weixin_group = Right(weixin_group, weixin_group.Length - 1);
            }
            if (Right(weixin_group, 1) == ",")
            {
                weixin_group = Left(weixin_group, weixin_group.Length - 1);
            }
        }

        string class_sql = "";
        // Dates are compared as yyyy-MM-dd text, so a notice counts as running through the whole
        // of its end day. Rows with promotion_status 4 are left out in every branch.
        if (sort_type == "0")//正在进行
        {
            class_sql = "select * from drp_weixin_sales_notice " + 
            "where promotion_time_start<='" + System.DateTime.Now.ToString("yyyy-MM-dd") + "' " + 
            "and promotion_time_end>='" + System.DateTime.Now.ToString("yyyy-MM-dd") + "' " + 
            "and promotion_status<>4 order by id desc";
        }
        if (sort_type == "2")//未开始
        {
            class_sql = "select * from drp_weixin_sales_notice " +
            "where promotion_time_start>'" + System.DateTime.Now.ToString("yyyy-MM-dd") + "' " +
            "and promotion_status<>4 order by id desc";
        }
        // The ended list is paged: each call returns at most 10 rows with id below min_id, newest
        // first. A min_id that fails to parse becomes 0, so no row matches.
        if (sort_type == "1")//已结束
        {
            long min_id_value;
            long.TryParse(minid, out min_id_value);
            class_sql = "select top 10 * from drp_weixin_sales_notice " +
            "where id<" + min_id_value +
            " and promotion_time_end<'" + System.DateTime.Now.ToString("yyyy-MM-dd") + "' " +
            "and promotion_status<>4 order by id desc";
        }

        DbConnNameSpace.DbConn DbConn_Instance = new DbConnNameSpace.DbConn();
        DataSet menu_ds = new DataSet();
        menu_ds = DbConn_Instance.GetDataSet(class_sql, "menuTable");
        DataTable dt_menu = menu_ds.Tables["menuTable"];
        // Each row adds an object ending in "},", which the trimming below removes from the last
        // one. Only the title is escaped with JavaScriptStringEncode.
        if (dt_menu != null && dt_menu.Rows.Count > 0)
        {
            ZeroFormatNamespace.ZeroFormat ZeroFormatNamespace_Instance = new ZeroFormatNamespace.ZeroFormat();
            for (int i = 0; i < dt_menu.Rows.Count; i++)
            {
                string id = dt_menu.Rows[i]["id"].ToString();
                string promotion_code = dt_menu.Rows[i]["promotion_code"].ToString();
                string promotion_title = dt_menu.Rows[i]["promotion_title"].ToString();
                string promotion_time_start = dt_menu.Rows[i]["promotion_time_start"].ToString();
                string promotion_time_end = dt_menu.Rows[i]["promotion_time_end"].ToString();
                string read_status = get_read_status(client_code, promotion_code);//公告阅读状态
                
                show_result = show_result + "{\"id\":\"" + id + "\",";
                show_result = show_result + "\"promotion_title\":\"" + HttpUtility.JavaScriptStringEncode(promotion_title) + "\",";
                show_result = show_result + "\"promotion_time_start\":\"" + promotion_time_start + "\",";
                show_result = show_result + "\"promotion_time_end\":\"" + promotion_time_end + "\",";
                show_result = show_result + "\"read_status\":\"" + read_status + "\"},";
            }
        }
        // Two rows give "{..},{..}," and this step cuts it to "{..},{..}". The empty case is
        // skipped, because Left and Right need a non-empty string to act on.
        if ((show_result + "CS") != "CS")
        {
            if (Left(show_result, 1) == ",")
            {
                show_result = Right(show_result, show_result.Length - 1);
            }
            if (Right(show_result, 1) == ",")
            {
                show_result = Left(show_result, show_result.Length - 1);
            }
        }
        return (show_result);
    }
    
    //判断促销公告阅读情况
    private string get_read_status(string client_code, string promotion_code)
    {
        // Returns "0" for every client and promotion.
        string is_exist = "0";
        return is_exist;
    }

    //获取用户微信群信息
    private string get_weixin_group(string client_code)
    {
        string weixin_group = "";
        string sel_sql = 
        "SELECT cdm_client_contact_inf.contact_weixin_openid, CRM_client.weixin_group "+
        " FROM CRM_client LEFT OUTER JOIN cdm_client_contact_inf ON CRM_client.c_flow_id = cdm_client_contact_inf.belong_client_flow_id "+
        "where  CRM_client.c_flow_id='" + (client_code ?? "").Replace("'", "''") + "'";
        DbConnNameSpace.DbConn DbConn_Instance = new DbConnNameSpace.DbConn();
        DataSet weixin_group_ds = new DataSet();
        weixin_group_ds = DbConn_Instance.GetDataSet(sel_sql, "menuTable");
        DataTable dt_weixin_group = weixin_group_ds.Tables["menuTable"];
        // Only the first joined row is read, since each contact row repeats the same client
        // weixin_group.
        if (dt_weixin_group != null && dt_weixin_group.Rows.Count > 0)
        {
            weixin_group = dt_weixin_group.Rows[0]["weixin_group"].ToString();
        }
        return weixin_group;
    }

    //获取字符串开始位置
    private string Left(string param, int length)
    {
        string result = "";
        // An empty string gives "". Otherwise Substring throws if length is larger than the
        // string.
        if (param.Length > 0)
        {
            result = param.Substring(0, length);
        }
        return result;
    }
    //获取字符串结束位置
    private string Right(string param, int length)
    {
        string result = "";
        if (param.Length > 0)
        {
            // Takes the last length characters, so Right(s, s.Length - 1) drops the first
            // character.
            result = param.Substring(param.Length - length, length);
        }
        return result;
    }
}
