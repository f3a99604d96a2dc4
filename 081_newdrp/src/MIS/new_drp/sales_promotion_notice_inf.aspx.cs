/*
 * Shows one sales promotion notice read-only and lets an authorised user void it. On every request
 * Page_Load checks two permission codes, loads the current user's details and the page frame
 * strings, and validates the id value. A first visit fills the controls from one
 * drp_weixin_sales_notice row. A postback whose submit_str is "delete" sets that row's status to
 * 4, writes an action log row and shows an alert. SQL is built by concatenation, with sql_text
 * doubling single quotes in each value. get_send_list expands comma-separated group names into a
 * deduplicated client code list and inserts one send row per code.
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
using System.Text.RegularExpressions;

public partial class MIS_new_drp_sales_promotion_notice_inf : System.Web.UI.Page
{
    /// <summary>
    /// Read once when the page object is created. A missing cookie gives an empty user name.
    /// </summary>
    protected string user_username = System.Web.HttpContext.Current.Request.Cookies["oabusyusername"] == null ? "" : System.Web.HttpContext.Current.Request.Cookies["oabusyusername"].Value;
    protected string user_name = "";
    protected string user_dept = "";
    /// <summary>
    /// Starts at a fixed default that get_user_info restores when the database value is empty.
    /// </summary>
    protected string user_assist_position_all_code = "jalnevik2015";
    protected string user_position_all_code = "";

    protected string index_top_content = "";
    protected string search_result_up_content = "";
    protected string search_result_down_content = "";
    protected string client_contact_list = "";
    protected string rType_list = "";
    protected string div_follow_up = "";
    /// <summary>
    /// Filled in Page_Load. During rendering, getimg pulls its first image URL.
    /// </summary>
    protected string allaroundinfo100031 = "";
    /// <summary>
    /// Permission levels from the permission helper. The page requires both to be at least 1.
    /// </summary>
    protected int popedom102152 = 0;
    protected int popedom102153 = 0;

    protected string c_name = "";

    protected void Page_Load(object sender, EventArgs e)
    {
        HtmEndNameSpace.HtmEnd htm_end = new HtmEndNameSpace.HtmEnd();
        //========验证客户登陆情况================
        UserPopedomNameSpace.UserPopedom popedom = new UserPopedomNameSpace.UserPopedom();
        popedom102152 = popedom.Get_userpopedom("23.102152");//新增促销活动权限
        popedom102153 = popedom.Get_userpopedom("23.102153");//促销活动管理权限
        // If either level is below 1, GetHtmEnd receives the refusal message. This method has no
        // return of its own after that call.
        if (popedom102152 < 1 || popedom102153 < 1)
        {
            htm_end.GetHtmEnd("你未被授权访问本页面，如有需要请联系你的主管领导解决！23.102152新增促销活动权限,23.102153促销活动管理权限");
        }
        AllAroundinfoNameSpace.AllAroundinfo allaroundinfo = new AllAroundinfoNameSpace.AllAroundinfo();
        allaroundinfo100031 = allaroundinfo.Get_allaroundinfo(100031, 1);
        //验证客户登陆情况
        get_user_info(user_username);
        BackGroundNameSpace.BackGround background = new BackGroundNameSpace.BackGround();
        index_top_content = background.Index_top("查看优惠活动公告", "当前位置：DRP->&nbsp;微信管理", "8769", "", "");
        search_result_up_content = background.Search_term_up("查看优惠活动公告");
        search_result_down_content = background.Search_term_down();

        FilterWordNameSpace.FilterWord filterword = new FilterWordNameSpace.FilterWord();
        string str_id = filterword.GetFilterWord(Request["id"]);
        // Appending "CS" and comparing to "CS" is true for both null and "", so the check rejects
        // a missing or empty id. It also rejects one longer than 20 characters.
        if (str_id + "CS" == "CS" || str_id.Length > 20)
        {
            htm_end.GetHtmEnd("ID参数传入错误");
        }
        string submit_str = Request.Form["submit_str"];
        // A postback does anything only when submit_str is "delete". A first request only shows
        // the record.
        if (IsPostBack)
        {
            if (submit_str == "delete")
            {
                delete_inf(str_id);
            }
        }
        else
        {
            show_inf(str_id);
        }
    }

    //根据登录的用户名，取相应的客户名，部门名，权限等
    private void get_user_info(string username)
    {
        string strconn;
        // Looks up the user by login name. An empty name simply finds no row.
        strconn = "select name,userdept,position_all_code,assist_position_all_code from userinf_view where username='" + sql_text(username) + "'";
        DbConnNameSpace.DbConn db = new DbConnNameSpace.DbConn();
        DataSet ds;
        ds = db.GetDataSet(strconn, "menuTable");
        DataTable m_Table;
        m_Table = ds.Tables["menuTable"];
        // With no matching row, every user field keeps its default.
        if (m_Table != null && m_Table.Rows.Count > 0)
        {
            user_name = m_Table.Rows[0]["name"].ToString();
            user_dept = m_Table.Rows[0]["userdept"].ToString();
            user_position_all_code = m_Table.Rows[0]["position_all_code"].ToString();
            user_assist_position_all_code = m_Table.Rows[0]["assist_position_all_code"].ToString();
            // Covers an empty column, including a null one, because DBNull turns into "" with
            // ToString.
            if (user_assist_position_all_code + "CS" == "CS")
            {
                user_assist_position_all_code = "jalnevik2015";
            }
        }
    }

    /// <summary>
    /// 显示
    /// </summary>
    /// <param name="id"></param>
    private void show_inf(string id)
    {
        DbConnNameSpace.DbConn dbconn = new DbConnNameSpace.DbConn();
        string strconn;
        strconn = "select * from drp_weixin_sales_notice where id='" + sql_text(id) + "'";
        DataSet ds;
        ds = dbconn.GetDataSet(strconn, "menuTable");
        DataTable m_Table;
        m_Table = ds.Tables["menuTable"];
        // If the id matches no row, the controls keep their empty defaults.
        if (m_Table != null && m_Table.Rows.Count > 0)
        {
            HtmlToNtextNameSpace.HtmlToNtext htmltontext = new HtmlToNtextNameSpace.HtmlToNtext();
            string _id = m_Table.Rows[0]["id"].ToString();
            // Uses this.id because the parameter named id hides the hidden-field member.
            this.id.Value = _id;
            string _promotion_title = m_Table.Rows[0]["promotion_title"].ToString();
            promotion_title.Value = _promotion_title;
            string _promotion_time_start = m_Table.Rows[0]["promotion_time_start"].ToString();
            promotion_time_start.Value = _promotion_time_start;
            string _promotion_time_end = m_Table.Rows[0]["promotion_time_end"].ToString();
            promotion_time_end.Value = _promotion_time_end;
            string _promotion_address = m_Table.Rows[0]["promotion_address"].ToString();
            promotion_address.Value = _promotion_address;
            string _promotion_purpose = m_Table.Rows[0]["promotion_purpose"].ToString();
            promotion_purpose.Value = _promotion_purpose;
            string _weixin_group = m_Table.Rows[0]["weixin_group"].ToString();
            weixin_group.Value = _weixin_group;
            string _promotion_content = m_Table.Rows[0]["promotion_content"].ToString();
            // Converts the stored text with GetHtml and assigns it as inner HTML, not as an
            // encoded value.
            promotion_content.InnerHtml = htmltontext.GetHtml(_promotion_content);
            string _send_name_list = m_Table.Rows[0]["send_name_list"].ToString();
            weixin_send_name_list.Value = _send_name_list;
        }
    }

    private void delete_inf(string id)
    {
        HtmEndNameSpace.HtmEnd htm_end = new HtmEndNameSpace.HtmEnd();
        DbConnNameSpace.DbConn dbconn = new DbConnNameSpace.DbConn();

        // Takes the title from the posted readonly input. It is used as the log's source_id and in
        // its description.
        string promotion_title = Request.Form["promotion_title"];
        // Status '4' marks the notice as void. It also records the editor and the edit time in
        // yyyy-MM-dd HH:mm:ss format, filtered by id.
        string strsql = "update drp_weixin_sales_notice set promotion_status='4',editor='" + sql_text(user_username) + "',edit_name='" + sql_text(user_name) + "',edit_time='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where id='" + sql_text(id) + "';";
        int insert_flag = 0;
        insert_flag = dbconn.ExecSQL(strsql);
        // Only an ExecSQL result of 0 leads to the log row and the success alert. Any other result
        // ends the method silently.
        if (insert_flag == 0)
        {
            //加入操作日志
            string insert_sql;
            string source_page_str = "";
            // Uses X-Forwarded-For only when both the Via and X-Forwarded-For headers are present.
            // Otherwise it uses the direct remote address.
            if (Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
            {
                source_page_str = Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString();
            }
            else
            {
                source_page_str = Request.ServerVariables["REMOTE_ADDR"].ToString();
            }
            insert_sql = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) Values ('DRP操作','" + sql_text(promotion_title) + "','" + sql_text(user_username) + "','" + sql_text(user_dept) + "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + sql_text(source_page_str) + "','" + sql_text(user_name) + "作废优惠活动公告：" + sql_text(promotion_title) + "')";
            dbconn.ExecSQL(insert_sql);
            // Shows the success message and points the browser to the notice list page.
            htm_end.GetAlertUrl("作废优惠活动公告成功！", "sales_promotion_notice_list.aspx");
        }
    }

    //转义SQL字符串中的单引号
    private static string sql_text(string value)
    {
        // Null becomes "", so a missing value is concatenated as an empty quoted string.
        if (value == null)
        {
            return "";
        }
        // Doubles each single quote, so it's becomes it''s inside a quoted SQL literal.
        return value.Replace("'", "''");
    }

    private string Left(string param, int length)
    {
        //we start at 0 since we want to get the characters starting from the
        //left and with the specified lenght and assign it to a variable
        string result = "";
        // Requires length to be no more than param.Length, or Substring throws, and a null param
        // throws too. For example, Left("a,b,", 3) gives "a,b".
        if (param.Length > 0)
        {
            result = param.Substring(0, length);
        }
        //return the result of the operation
        return result;
    }

    //从右向左截取
    private string Right(string param, int length)
    {
        //start at the index based on the lenght of the sting minus
        //the specified lenght and assign it a variable
        string result = "";
        if (param.Length > 0)
        {
            // Takes the last length characters. For example, Right(",a,b", 3) gives "a,b", the way
            // callers drop a leading comma.
            result = param.Substring(param.Length - length, length);
        }
        //return the result of the operation
        return result;
    }

    protected string getimg(string str)
    {
        string result = "";
        // Returns the first URL, or "" when there are none. Each loop pass re-runs the regex and
        // takes index 0.
        for (int i = 0; i < GetHtmlImageUrlList(str).Length; i++)
        {
            result = GetHtmlImageUrlList(str)[0].ToString();
        }
        return result;
    }

    public static string[] GetHtmlImageUrlList(string htmlText)
    {
        //定义正则表达式用来匹配 img 标签    
        Regex regImg = new Regex(@"<img\b[^<>]*?\bsrc[\s\t\r\n]*=[\s\t\r\n]*[""']?[\s\t\r\n]*(?<imgUrl>[^\s\t\r\n""'<>]*)[^<>]*?/?[\s\t\r\n]*>", RegexOptions.IgnoreCase);

        //搜索匹配的字符串    
        MatchCollection matches = regImg.Matches(htmlText);
        int i = 0;
        // Sized to the match count, so the loop fills every slot in match order. htmlText must not
        // be null.
        string[] sUrlList = new string[matches.Count];

        //取得匹配项列表    
        foreach (Match match in matches)
            sUrlList[i++] = match.Groups["imgUrl"].Value;
        return sUrlList;
    }

    /// <summary>
    /// Returns the deduplicated client codes that were inserted, or "" when the group is empty,
    /// nothing resolves, or the insert does not return 0.
    /// </summary>
    protected string get_send_list(string weixin_group, string promotion_code)
    {
        string result = "";
        string strupgrade = "";
        string str_list = "";
        string insert_sql = "";
        if (weixin_group + "CS" != "CS")
        {
            if (weixin_group + "CS" != "CS" && Left(weixin_group, 1) == ",")
            {
                // Drops one leading comma and then one trailing comma. A lone "," becomes "", and
                // the later checks then skip it.
                weixin_group = Right(weixin_group, weixin_group.Length - 1);
            }
            if (weixin_group + "CS" != "CS" && Right(weixin_group, 1) == ",")
            {
                weixin_group = Left(weixin_group, weixin_group.Length - 1);
            }
            // Turns "A,B" into A' or sort_content_name='B. Inside the query below this becomes
            // sort_content_name='A' or sort_content_name='B'.
            weixin_group = sql_text(weixin_group).Replace(",", "' or sort_content_name='");
            DbConnNameSpace.DbConn dbconn = new DbConnNameSpace.DbConn();
            string strconn = "select id,sort_content_name,template_content from cdm_base_inf where sort_name='微信群发群组' and sort_level=2 and (sort_content_name='" + weixin_group + "') order by sort_number asc";
            DataSet ds;
            ds = dbconn.GetDataSet(strconn, "menuTable");
            DataTable m_Table;
            m_Table = ds.Tables["menuTable"];
            if (m_Table != null && m_Table.Rows.Count > 0)
            {
                for (int i = 0; i < m_Table.Rows.Count; i++)
                {
                    string template_content = m_Table.Rows[i]["template_content"].ToString();
                    if (template_content + "CS" != "CS" && Left(template_content, 1) == ",")
                    {
                        template_content = Right(template_content, template_content.Length - 1);
                    }
                    if (template_content + "CS" != "CS" && Right(template_content, 1) == ",")
                    {
                        template_content = Left(template_content, template_content.Length - 1);
                    }
                    if (template_content + "CS" != "CS")
                    {
                        // Each row's codes, trimmed of edge commas, are appended after a comma.
                        // The leading comma this leaves is removed below.
                        str_list = str_list + "," + template_content;
                    }
                }
            }
            if (str_list + "CS" != "CS" && Left(str_list, 1) == ",")
            {
                str_list = Right(str_list, str_list.Length - 1);
            }
            if (str_list + "CS" != "CS" && Right(str_list, 1) == ",")
            {
                str_list = Left(str_list, str_list.Length - 1);
            }
            string[] strs;
            strs = Regex.Split(str_list, ",", RegexOptions.IgnoreCase);
            for (int i = 0; i < strs.Length; i++)
            {
                // Wrapping both sides in commas matches whole codes only. For example,
                // "c1,c2,c2,c3" becomes ",c1,c2,c3". An empty split result matches ",," at index 0
                // and is not added.
                if (("," + strupgrade + ",").IndexOf("," + strs[i] + ",") <= -1)
                {
                    strupgrade = strupgrade + "," + strs[i];
                }
            }
            if (strupgrade + "CS" != "CS" && Left(strupgrade, 1) == ",")
            {
                strupgrade = Right(strupgrade, strupgrade.Length - 1);
            }
            if (strupgrade + "CS" != "CS" && Right(strupgrade, 1) == ",")
            {
                strupgrade = Left(strupgrade, strupgrade.Length - 1);
            }
            if (strupgrade + "CS" != "CS")
            {
                string[] str4;
                str4 = Regex.Split(strupgrade, ",", RegexOptions.IgnoreCase);
                for (int i = 0; i < str4.Length; i++)
                {
                    // Builds one insert per code, all joined into a single batch for one ExecSQL
                    // call.
                    insert_sql = insert_sql + "insert into drp_weixin_send_list (promotion_code,client_code) values ('" + sql_text(promotion_code) + "','" + sql_text(str4[i]) + "');";
                }
            }
            if (insert_sql + "CS" != "CS")
            {
                int insert_flag = 0;
                insert_flag = dbconn.ExecSQL(insert_sql);
                if (insert_flag == 0)
                {
                    result = strupgrade;
                }
            }
        }
        return result;
    }

}
