/*
 * An ASP.NET page lets an authorized user view and replace the "about" text kept for the WeChat
 * settings in drp_weixin_system_setup. Page_Load checks permission 23.102160 and loads the current
 * user's profile from userinf_view, keyed by a cookie. It then builds the page frame fragments. A
 * first request fills a label with the stored text, and a postback whose submit_str is "edit"
 * deletes the row, inserts the posted text and logs the action. Page_Load fills the user fields
 * before save_inf runs because the insert and the log read them. Helpers also pull image URLs out
 * of HTML and turn comma-separated client or group lists into rows of drp_weixin_send_list.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;


public class MIS_new_drp_about_setup : System.Web.UI.Page
{
    protected System.Web.UI.HtmlControls.HtmlTextArea cInfo;
    protected System.Web.UI.WebControls.Label span_content_ntext_0;
    protected System.Web.UI.HtmlControls.HtmlInputButton edit_button;
    protected System.Web.UI.HtmlControls.HtmlForm form1;

    /// <summary>
    /// Read once when the page object is built; a missing cookie gives an empty username, so
    /// get_user_info then finds no row and the user fields keep their defaults.
    /// </summary>
    protected string user_username = System.Web.HttpContext.Current.Request.Cookies["oabusyusername"] == null ? "" : System.Web.HttpContext.Current.Request.Cookies["oabusyusername"].Value;
    protected string user_name = "";
    protected string user_dept = "";
    /// <summary>
    /// Default assist code, also put back by get_user_info when the view returns an empty value for
    /// this column.
    /// </summary>
    protected string user_assist_position_all_code = "jalnevik2015";
    protected string user_position_all_code = "";
    protected string index_top_content = "";
    protected string search_result_up_content = "";
    protected string search_result_down_content = "";
    protected string client_contact_list = "";
    protected string rType_list = "";
    protected string div_follow_up = "";
    protected string c_name = "";
    protected string allaroundinfo100031 = "";
    protected int popedom102160;
    protected void Page_Load(object sender, System.EventArgs e)
    {
        new UserEfficacyNameSpace.UserEfficacy().GetUserEfficacy();
        //权限判断-start---
        HtmEndNameSpace.HtmEnd htmEndQX = new HtmEndNameSpace.HtmEnd();
        UserPopedomNameSpace.UserPopedom userPopedomQX = new UserPopedomNameSpace.UserPopedom();
        // Get_userpopedom returns an integer level for the given code; any value below 1 sends the
        // refusal message to GetHtmEnd.
        popedom102160 = userPopedomQX.Get_userpopedom("23.102160");
        if (popedom102160 < 1)
        {
            htmEndQX.GetHtmEnd("你未被授权访问本页面，如有需要请联系你的主管领导解决！23.102160微信关于页面设置");
        }

        AllAroundinfoNameSpace.AllAroundinfo allAroundinfo100031 = new AllAroundinfoNameSpace.AllAroundinfo();
        allaroundinfo100031 = allAroundinfo100031.Get_allaroundinfo(100031, 1);

        //权限判断-ending---
        get_user_info(user_username);

        //框架配置-start--
        BackGroundNameSpace.BackGround backGround = new BackGroundNameSpace.BackGround();
        index_top_content = backGround.Index_top("微信关于页面设置", "当前位置：DRP->&nbsp;微信管理", "8769", "", "");
        search_result_up_content = backGround.Search_term_up("微信关于页面设置");
        search_result_down_content = backGround.Search_term_down();

        // Taken from the raw form; a postback with any other value, or none, neither saves nor
        // reloads the stored text.
        string submit_str = Request.Form["submit_str"];
        if (IsPostBack)
        {
            if (submit_str == "edit")
            {
                save_inf();
            }
        }
        else
        {
            get_info();

        }
    }




    /// <summary>
    /// Only the first returned row is shown; with no row the label keeps whatever text the markup
    /// gave it.
    /// </summary>
    private void get_info()
    {
        string sqlstr = "SELECT content_ntext_0 FROM drp_weixin_system_setup where menu_name='about_info'";
        DbConnNameSpace.DbConn sqlconn = new DbConnNameSpace.DbConn();
        DataSet ds = sqlconn.GetDataSet(sqlstr, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            string content_ntext_0 = dt.Rows[0]["content_ntext_0"].ToString();
            span_content_ntext_0.Text = content_ntext_0;
        }
    }

    private void get_user_info(string username)
    {
        // SqlQuote doubles single quotes so the username stays inside the literal, e.g. O'Neil
        // becomes O''Neil.
        string sqlstr = "select name,userdept,position_all_code,assist_position_all_code from userinf_view where username='" + SqlQuote(username) + "'";
        DbConnNameSpace.DbConn sqlconn = new DbConnNameSpace.DbConn();
        DataSet ds = sqlconn.GetDataSet(sqlstr, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            user_name = dt.Rows[0]["name"].ToString();
            user_dept = dt.Rows[0]["userdept"].ToString();
            user_position_all_code = dt.Rows[0]["position_all_code"].ToString();
            user_assist_position_all_code = dt.Rows[0]["assist_position_all_code"].ToString();
            // Adding "CS" and comparing with "CS" is true only for an empty string, which is also
            // what ToString gives for a database null, so an empty assist code falls back to the
            // default.
            if (user_assist_position_all_code + "CS" == "CS")
            {
                user_assist_position_all_code = "jalnevik2015";
            }
        }
    }


    /// <summary>
    /// Replaces the stored text by deleting every row with this menu name and then inserting one.
    /// This keeps a single about_info row for get_info to read. It relies on get_user_info having
    /// already filled user_name and user_dept.
    /// </summary>
    private void save_inf()
    {
        HtmlToNtextNameSpace.HtmlToNtext htmlToNtextCS = new HtmlToNtextNameSpace.HtmlToNtext();

        FilterWordNameSpace.FilterWord FilterWordCS = new FilterWordNameSpace.FilterWord();

        DateFormatNameSpace.DateFormat DateFormatCS = new DateFormatNameSpace.DateFormat();
        HtmEndNameSpace.HtmEnd htmEndCS = new HtmEndNameSpace.HtmEnd();


        // The posted textarea value is converted by GetNtext before it is placed in the insert.
        string cInfo = htmlToNtextCS.GetNtext(Request.Form["cInfo"]);
       


        string menu_name = "about_info";

        DbConnNameSpace.DbConn sqlconn = new DbConnNameSpace.DbConn();
        string sqlstrdelect = "delete from drp_weixin_system_setup where menu_name='" + menu_name + "'";
        int exec_result_delect = sqlconn.ExecSQL(sqlstrdelect);

        string sqlstr = "insert into drp_weixin_system_setup (menu_name,content_ntext_0,inputor,input_name,input_time) values ('" + menu_name + "','" + cInfo + "','" + SqlQuote(user_username) + "','" + SqlQuote(user_name) + "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "');";

        int exec_result = sqlconn.ExecSQL(sqlstr);

        // This code treats a return of 0 from ExecSQL as success; only when both the delete and
        // the insert return 0 is the log written and the alert shown, otherwise the method ends
        // with no message.
        if (exec_result_delect == 0 && exec_result == 0)
        {
            // X-Forwarded-For is used only when both the Via and X-Forwarded-For headers are
            // present; otherwise the socket address REMOTE_ADDR is logged.
            string IP = Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null ? Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString() : Request.ServerVariables["REMOTE_ADDR"].ToString();

            string sqlstr_mis_action_log = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) Values('DRP操作','修改微信关于页面信息','" + SqlQuote(user_username) + "','" + SqlQuote(user_dept) + "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + SqlQuote(IP) + "','" + SqlQuote(user_name) + "修改了微信关于页面信息')";
            sqlconn.ExecSQL(sqlstr_mis_action_log);


            htmEndCS.GetAlertUrl("信息发布成功！", "about_setup.aspx");
        }
    }

    private static string SqlQuote(string value)
    {
        // Null passes through unchanged, which leaves the caller's concatenation to handle it.
        return value == null ? null : value.Replace("'", "''");
    }

    /// <summary>
    /// Returns "" for an empty string; otherwise Substring(0, length) throws
    /// ArgumentOutOfRangeException when length exceeds the string, and a null param throws on
    /// .Length.
    /// </summary>
    private string Left(string param, int length)
    {
        //we start at 0 since we want to get the characters starting from the
        //left and with the specified lenght and assign it to a variable
        string result = "";
        if (param.Length > 0)
        {
            result = param.Substring(0, length);
        }
        //return the result of the operation
        return result;
    }

    /// <summary>
    /// Takes the last length characters; e.g. Right(",a,b", 3) gives "a,b", which is how callers
    /// drop a leading comma. A length larger than the string makes Substring throw.
    /// </summary>
    private string Right(string param, int length)
    {
        //start at the index based on the lenght of the sting minus
        //the specified lenght and assign it a variable
        string result = "";
        if (param.Length > 0)
        {
            result = param.Substring(param.Length - length, length);
        }
        //return the result of the operation
        return result;
    }

    /// <summary>
    /// Each pass of the loop assigns element 0, so the result is the first image URL, or "" when
    /// the HTML has no img tag; the list is rebuilt by the regex on every check and assignment.
    /// </summary>
    protected string getimg(string str)
    {
        string getimg = "";
        for (int i = 0; i < GetHtmlImageUrlList(str).Length; i++)
        {
            getimg = GetHtmlImageUrlList(str)[0];
        }
        return getimg;
    }

    /// <summary>
    /// The pattern, case-insensitive, matches an img tag with a src attribute, quoted or not, and
    /// captures the URL up to whitespace, a quote or an angle bracket; e.g. &lt;IMG src='a.png'
    /// /&gt; yields a.png. The array has one entry per matched tag, in document order.
    /// </summary>
    public static string[] GetHtmlImageUrlList(string htmlText)
    {
        //定义正则表达式用来匹配 img 标签 
        System.Text.RegularExpressions.Regex regImg = new System.Text.RegularExpressions.Regex(@"<img\b[^<>]*?\bsrc[\s\t\r\n]*=[\s\t\r\n]*[""']?[\s\t\r\n]*(?<imgUrl>[^\s\t\r\n""'<>]*)[^<>]*?/?[\s\t\r\n]*>", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
        //搜索匹配的字符串 
        System.Text.RegularExpressions.MatchCollection matches = regImg.Matches(htmlText);
        int i = 0;
        string[] sUrlList = new string[matches.Count];
        //取得匹配项列表 
        foreach (System.Text.RegularExpressions.Match match in matches)
            sUrlList[i++] = match.Groups["imgUrl"].Value;
        return sUrlList;
    }



    /// <summary>
    /// Splits the list on commas and batches one insert per element into a single string run by one
    /// ExecSQL call. An empty list runs nothing. Empty elements from doubled or edge commas still
    /// produce inserts. The returned value is always "".
    /// </summary>
    protected string get_send_list(string weixin_send_list, string promotion_code)
    {

        string result = "";
        string sqlstr_all = "";

        if (weixin_send_list + "CS" != "CS")
        {
            string[] weixin_send_list_array = System.Text.RegularExpressions.Regex.Split(weixin_send_list, ",", System.Text.RegularExpressions.RegexOptions.IgnoreCase);

            for (int i = 0; i < weixin_send_list_array.Length; i++)
            {

                sqlstr_all = sqlstr_all + "insert into drp_weixin_send_list (promotion_code,client_code) values ('" + SqlQuote(promotion_code) + "','" + SqlQuote(weixin_send_list_array[i]) + "');";
            }

        }



        if (sqlstr_all + "CS" != "CS")
        {
            DbConnNameSpace.DbConn sqlconn7 = new DbConnNameSpace.DbConn();

            sqlconn7.ExecSQL(sqlstr_all);
        }

        return result;
    }

    /// <summary>
    /// Expands group names into their member client codes and inserts one send-list row per
    /// distinct code. It returns the comma-joined codes when the insert batch returns 0, and ""
    /// otherwise or when the group list is empty.
    /// </summary>
    protected string get_group_send_list(string weixin_group, string promotion_code)
    {

        string result = "";
        string weixin_send_list = "";
        string weixin_send_list_array_all = "";


        if (weixin_group + "CS" != "CS")
        {


            if (weixin_group + "CS" != "CS")
            {
                if (Left(weixin_group, 1) == ",")
                {
                    weixin_group = Right(weixin_group, weixin_group.Length - 1);
                }
            }

            if (weixin_group + "CS" != "CS")
            {
                if (Right(weixin_group, 1) == ",")
                {
                    weixin_group = Left(weixin_group, weixin_group.Length - 1);
                }
            }


            // Quoting happens before the commas are replaced, so the quotes added here are not
            // doubled. "g1,g2" becomes g1' or sort_content_name='g2, which the surrounding query
            // wraps into two equality tests.
            weixin_group = SqlQuote(weixin_group).Replace(",", "' or sort_content_name='");



            DbConnNameSpace.DbConn sqlconn0 = new DbConnNameSpace.DbConn();
            string sqlstr0 = "select id,sort_content_name,template_content from cdm_base_inf where sort_name='微信群发群组' and sort_level=2 and (sort_content_name='" + weixin_group + "') order by sort_number asc";
            DataSet ds0 = sqlconn0.GetDataSet(sqlstr0, "menuTable");
            DataTable dt0 = ds0.Tables["menuTable"];
            if (dt0 != null && dt0.Rows.Count > 0)
            {
                for (int i = 0; i < dt0.Rows.Count; i++)
                {
                    // Each group's template_content holds its comma-separated member codes; one
                    // leading and one trailing comma are stripped before the codes are appended
                    // with a comma separator.
                    string weixin_send_list0 = dt0.Rows[i]["template_content"].ToString();

                    if (weixin_send_list0 + "CS" != "CS")
                    {
                        if (Left(weixin_send_list0, 1) == ",")
                        {
                            weixin_send_list0 = Right(weixin_send_list0, weixin_send_list0.Length - 1);
                        }
                    }

                    if (weixin_send_list0 + "CS" != "CS")
                    {
                        if (Right(weixin_send_list0, 1) == ",")
                        {
                            weixin_send_list0 = Left(weixin_send_list0, weixin_send_list0.Length - 1);
                        }
                    }

                    if (weixin_send_list0 + "CS" != "CS")
                    {
                        weixin_send_list = weixin_send_list + "," + weixin_send_list0;
                    }
                }
            }


            // The first append always adds a leading comma, removed here, so three groups "a,b",
            // "", ",c," combine to "a,b,c".
            if (weixin_send_list + "CS" != "CS")
            {
                if (Left(weixin_send_list, 1) == ",")
                {
                    weixin_send_list = Right(weixin_send_list, weixin_send_list.Length - 1);
                }
            }

            if (weixin_send_list + "CS" != "CS")
            {
                if (Right(weixin_send_list, 1) == ",")
                {
                    weixin_send_list = Left(weixin_send_list, weixin_send_list.Length - 1);
                }
            }


            string[] weixin_send_list_array = System.Text.RegularExpressions.Regex.Split(weixin_send_list, ",", System.Text.RegularExpressions.RegexOptions.IgnoreCase);


            for (int i = 0; i < weixin_send_list_array.Length; i++)
            {
                // A code is kept only if ",code," is not already in the list plus a trailing
                // comma. For "a,b,b,c" the list grows ",a" then ",a,b" and skips the second b,
                // ending as ",a,b,c". The wrapping commas stop "b" from matching inside "bb".
                // Empty codes are skipped.
                if (weixin_send_list_array[i] != "" && (weixin_send_list_array_all + ",").IndexOf("," + weixin_send_list_array[i] + ",") <= -1)
                {
                    weixin_send_list_array_all = weixin_send_list_array_all + "," + weixin_send_list_array[i];
                }

            }




            if (weixin_send_list_array_all + "CS" != "CS")
            {
                if (Left(weixin_send_list_array_all, 1) == ",")
                {
                    weixin_send_list_array_all = Right(weixin_send_list_array_all, weixin_send_list_array_all.Length - 1);
                }
            }

            if (weixin_send_list_array_all + "CS" != "CS")
            {
                if (Right(weixin_send_list_array_all, 1) == ",")
                {
                    weixin_send_list_array_all = Left(weixin_send_list_array_all, weixin_send_list_array_all.Length - 1);
                }
            }



            string sqlstr_all = "";

            if (weixin_send_list_array_all + "CS" != "CS")
            {
                string[] weixin_send_list_array_new = System.Text.RegularExpressions.Regex.Split(weixin_send_list_array_all, ",", System.Text.RegularExpressions.RegexOptions.IgnoreCase);



                for (int i = 0; i < weixin_send_list_array_new.Length; i++)
                {

                    sqlstr_all = sqlstr_all + "insert into drp_weixin_send_list (promotion_code,client_code) values ('" + SqlQuote(promotion_code) + "','" + SqlQuote(weixin_send_list_array_new[i]) + "');";

                }

            }




            if (sqlstr_all + "CS" != "CS")
            {

                // The variable name aside, this runs the batch of inserts; a result other than 0
                // leaves result empty even though rows may have been written.
                int exec_result_delect = sqlconn0.ExecSQL(sqlstr_all);
                if (exec_result_delect == 0)
                {
                    result = weixin_send_list_array_all;
                }

            }

        }
        return result;
    }


}
