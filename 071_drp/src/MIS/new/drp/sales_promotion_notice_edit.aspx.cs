/*
 * Edits one row of drp_weixin_sales_notice, chosen by the id request value. Page_Load checks two
 * permissions, loads the current user's profile and the page header fragments, and validates the
 * id. On the first request show_inf fills the form controls from the row. On a postback whose
 * submit_str is "edit", edit_inf writes the posted values back, logs the action, and sends the
 * browser to the list page. Left, Right and SqlEscape are shared helpers for trimming comma lists
 * and quoting values into SQL text.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using UserPopedomNameSpace;
using AllAroundinfoNameSpace;
using BackGroundNameSpace;
using HtmlToNtextNameSpace;
using FilterWordNameSpace;
using DateFormatNameSpace;
using System.Data;
using DbConnNameSpace;
using HtmEndNameSpace;

public class MIS_new_drp_sales_promotion_notice_edit : System.Web.UI.Page
{
    protected HtmlInputText promotion_title;
    protected HtmlInputText promotion_time_start;
    protected HtmlInputText promotion_time_end;
    protected HtmlInputText promotion_address;
    protected HtmlInputText promotion_purpose;
    protected HtmlInputText weixin_group;
    protected HtmlTextArea weixin_send_name_list;
    protected HtmlTextArea weixin_send_list;
    protected HtmlTextArea cInfo;
    protected Label span_content_ntext_0;
    protected HtmlInputHidden id;
    protected HtmlInputButton edit_button;
    protected HtmlForm form1;

    /// <summary>
    /// The login name comes from the oabusyusername cookie and is empty when that cookie is absent;
    /// get_user_info looks the user up by it, and edit_inf stores it as the editor.
    /// </summary>
    protected string user_username = HttpContext.Current.Request.Cookies["oabusyusername"] == null ? "" : HttpContext.Current.Request.Cookies["oabusyusername"].Value;
    protected string user_name = "";
    protected string user_dept = "";
    /// <summary>
    /// This is the default value, and get_user_info restores it whenever the database row holds an
    /// empty assist code.
    /// </summary>
    protected string user_assist_position_all_code = "jalnevik2015";
    protected string user_position_all_code = "";
    protected string index_top_content = "";
    protected string search_result_up_content = "";
    protected string search_result_down_content = "";
    protected string client_contact_list = "";
    protected string rType_list = "";
    protected string div_follow_up = "";
    protected string allaroundinfo100031 = "";
    /// <summary>
    /// These hold the permission levels returned by Get_userpopedom; Page_Load requires both to be
    /// at least 1.
    /// </summary>
    protected int popedom102152 = 0;
    protected int popedom102153 = 0;
    protected string c_name = "";

    protected void Page_Load(object sender, System.EventArgs e)
    {
        new UserEfficacyNameSpace.UserEfficacy().GetUserEfficacy();
        HtmEnd HtmEnd_ = new HtmEnd();

        UserPopedom UserPopedom_ = new UserPopedom();
        popedom102152 = UserPopedom_.Get_userpopedom("23.102152");
        popedom102153 = UserPopedom_.Get_userpopedom("23.102153");
        // Both permissions are needed, so a user who holds only one of them still gets the refusal
        // message.
        if (popedom102152 < 1 || popedom102153 < 1)
        {
            HtmEnd_.GetHtmEnd("你未被授权访问本页面，如有需要请联系你的主管领导解决！23.102152新增促销活动权限,23.102153促销活动管理权限");
        }
        AllAroundinfo AllAroundinfo_ = new AllAroundinfo();
        allaroundinfo100031 = AllAroundinfo_.Get_allaroundinfo(100031, 1);

        //获取用户信息
        get_user_info(user_username);

        BackGround BackGround_ = new BackGround();
        index_top_content = BackGround_.Index_top("编辑优惠活动公告", "当前位置：DRP->&nbsp;微信管理", "8769", "", "");
        search_result_up_content = BackGround_.Search_term_up("编辑优惠活动公告");
        search_result_down_content = BackGround_.Search_term_down();

        FilterWord FilterWord_ = new FilterWord();
        string id = FilterWord_.GetFilterWord(Request["id"]);
        // The test id + "CS" == "CS" is true for both null and "" because null concatenates as
        // empty, so a missing or empty id is rejected. So is any id longer than 20 characters
        // after filtering.
        if (id + "CS" == "CS" || id.Length > 20)
        {
            HtmEnd_.GetHtmEnd("ID参数传入错误");
        }
        string submit_str = Request.Form["submit_str"];
        // Only a postback that posts submit_str equal to "edit" saves data. The first GET only
        // displays the row, and a postback without that value does neither.
        if (IsPostBack)
        {
            if (submit_str == "edit")
            {
                edit_inf(id);
            }
        }
        else
        {
            show_inf(id);
        }
    }
    /// <summary>
    /// 获取用户信息
    /// </summary>
    /// <param name="username"></param>
    private void get_user_info(string username)
    {
        // The username is escaped with SqlEscape before it is placed in the query; a missing row
        // leaves the name, department and position fields empty.
        string SQLstr0 = "select name,userdept,position_all_code,assist_position_all_code from userinf_view where username='" + SqlEscape(username) + "'";
        DbConn MyConn0 = new DbConn();
        DataSet MyDataset0 = MyConn0.GetDataSet(SQLstr0, "menuTable");
        DataTable MyDataTable0 = MyDataset0.Tables["menuTable"];
        if (MyDataTable0 != null && MyDataTable0.Rows.Count > 0)
        {
            user_name = MyDataTable0.Rows[0]["name"].ToString();
            user_dept = MyDataTable0.Rows[0]["userdept"].ToString();
            user_position_all_code = MyDataTable0.Rows[0]["position_all_code"].ToString();
            user_assist_position_all_code = MyDataTable0.Rows[0]["assist_position_all_code"].ToString();
            // An empty assist code from the database is replaced with the same default as the
            // field initializer, so later code never sees it empty.
            if (user_assist_position_all_code + "CS" == "CS")
            {
                user_assist_position_all_code = "jalnevik2015";
            }
        }
    }

    /// <summary>
    /// 根据参数id，显示详细内容
    /// </summary>
    /// <param name="id">参数id</param>
    private void show_inf(string id)
    {
        DbConn MyConn = new DbConn();
        // Only the first returned row is used; if no row matches, every control keeps its markup
        // default and no message is shown.
        string SQLstr = "select * from drp_weixin_sales_notice where id='" + SqlEscape(id) + "'";
        DataSet MyDataset = MyConn.GetDataSet(SQLstr, "menuTable");
        DataTable MyDataTable = MyDataset.Tables["menuTable"];
        if (MyDataTable != null && MyDataTable.Rows.Count > 0)
        {
            HtmlToNtext HtmlToNtext_ = new HtmlToNtext();
            string _id = MyDataTable.Rows[0]["id"].ToString();
            this.id.Value = _id;
            string _promotion_title = MyDataTable.Rows[0]["promotion_title"].ToString();
            this.promotion_title.Value = _promotion_title;
            string _promotion_time_start = MyDataTable.Rows[0]["promotion_time_start"].ToString();
            this.promotion_time_start.Value = _promotion_time_start;
            string _promotion_time_end = MyDataTable.Rows[0]["promotion_time_end"].ToString();
            this.promotion_time_end.Value = _promotion_time_end;
            string _promotion_address = MyDataTable.Rows[0]["promotion_address"].ToString();
            this.promotion_address.Value = _promotion_address;
            string _promotion_purpose = MyDataTable.Rows[0]["promotion_purpose"].ToString();
            this.promotion_purpose.Value = _promotion_purpose;
            string weixin_group_ = MyDataTable.Rows[0]["weixin_group"].ToString();
            this.weixin_group.Value = weixin_group_;
            string promotion_content = MyDataTable.Rows[0]["promotion_content"].ToString();
            // The stored content goes through HtmlToNtext.GetHtml into the span_content_ntext_0
            // label rather than into the cInfo text area, which edit_inf reads back on submit.
            this.span_content_ntext_0.Text = HtmlToNtext_.GetHtml(promotion_content);
            string _send_name_list = MyDataTable.Rows[0]["send_name_list"].ToString();
            this.weixin_send_name_list.Value = _send_name_list;
            string _send_list = MyDataTable.Rows[0]["send_list"].ToString();
            this.weixin_send_list.Value = _send_list;
        }
    }

    /// <summary>
    /// 更新修改到数据库中
    /// </summary>
    /// <param name="id"></param>
    private void edit_inf(string id)
    {
        HtmlToNtext HtmlToNtext_ = new HtmlToNtext();
        FilterWord FilterWord_ = new FilterWord();
        DateFormat DateFormat_ = new DateFormat();
        HtmEnd HtmEnd_ = new HtmEnd();
        // Title, address and purpose pass through FilterWord, both dates through DateFormat and
        // the body through GetNtext, and the results are concatenated into the UPDATE as they are.
        // Group and list values are read raw and escaped only at concatenation.
        string _promotion_title_str = FilterWord_.GetFilterWord(Request.Form["promotion_title"]);
        string promotion_time_start_ = DateFormat_.GetDateFormat(Request.Form["promotion_time_start"]);
        string promotion_time_end_ = DateFormat_.GetDateFormat(Request.Form["promotion_time_end"]);
        string promotion_address_ = FilterWord_.GetFilterWord(Request.Form["promotion_address"]);
        string promotion_purpose_ = FilterWord_.GetFilterWord(Request.Form["promotion_purpose"]);
        string weixin_group_ = Request.Form["weixin_group"];
        string promotion_content_ = HtmlToNtext_.GetNtext(Request.Form["cInfo"]);
        string weixin_send_name_list_ = Request.Form["weixin_send_name_list"];
        string weixin_send_list_ = Request.Form["weixin_send_list"];
        // At most one leading and one trailing comma is removed from each list. For example
        // ",c1,c2," becomes "c1,c2," after Right(s, 6), then "c1,c2" after Left(s, 5). A value
        // like ",," only loses one comma per side.
        if (weixin_send_list_ + "CS" != "CS" && Left(weixin_send_list_, 1) == ",")
        {
            weixin_send_list_ = Right(weixin_send_list_, weixin_send_list_.Length - 1);
        }
        if (weixin_send_list_ + "CS" != "CS" && Right(weixin_send_list_, 1) == ",")
        {
            weixin_send_list_ = Left(weixin_send_list_, weixin_send_list_.Length - 1);
        }
        if (weixin_send_name_list_ + "CS" != "CS" && Left(weixin_send_name_list_, 1) == ",")
        {
            weixin_send_name_list_ = Right(weixin_send_name_list_, weixin_send_name_list_.Length - 1);
        }
        if (weixin_send_name_list_ + "CS" != "CS" && Right(weixin_send_name_list_, 1) == ",")
        {
            weixin_send_name_list_ = Left(weixin_send_name_list_, weixin_send_name_list_.Length - 1);
        }
        DbConn Conn = new DbConn();
        // The editor, edit name and a server-side timestamp in yyyy-MM-dd HH:mm:ss are written
        // together with the edited fields, and the WHERE clause uses the escaped id.
        string InsertStr = "update drp_weixin_sales_notice set promotion_title='" + _promotion_title_str
            + "',promotion_time_start='" + promotion_time_start_ + "',promotion_time_end='" + promotion_time_end_ + "',promotion_address='" + promotion_address_
            + "',promotion_purpose='" + promotion_purpose_ + "',weixin_group='" + SqlEscape(weixin_group_) + "',promotion_content='" + promotion_content_ + "',send_list='" + SqlEscape(weixin_send_list_) + "',send_name_list='" + SqlEscape(weixin_send_name_list_) + "'"
            + ",editor='" + SqlEscape(user_username) + "',edit_name='" + SqlEscape(user_name) + "',edit_time='" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'"
            + " where id='" + SqlEscape(id) + "';";
        int OkNum = Conn.ExecSQL(InsertStr);
        // The log entry and the success alert are produced only when ExecSQL returns 0; any other
        // return value leaves the page to render again without a message.
        if (OkNum == 0)
        {
            string log_ip;
            // The X-Forwarded-For value is used only when the request carries both a Via header
            // and an X-Forwarded-For header. Otherwise the connection's REMOTE_ADDR is logged.
            if (Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null)
            {
                log_ip = Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString();
            }
            else
            {
                log_ip = Request.ServerVariables["REMOTE_ADDR"].ToString();
            }
            // The log row records the notice title as source_id and a description built from the
            // editor's name plus the title.
            string InsertLogStr = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) "
                + "Values('DRP操作','" + _promotion_title_str + "','" + SqlEscape(user_username) + "','" + SqlEscape(user_dept) + "','" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + SqlEscape(log_ip) + "','" + SqlEscape(user_name) + "编辑优惠活动公告：" + _promotion_title_str + "')";
            Conn.ExecSQL(InsertLogStr);
            HtmEnd_.GetAlertUrl("编辑优惠活动公告成功！", "sales_promotion_notice_list.aspx");
        }
    }
    /// <summary>
    /// Doubles each single quote so a value like O'Neil becomes O''Neil inside a quoted SQL
    /// literal. Null comes back as null, which string concatenation then treats as empty.
    /// </summary>
    private static string SqlEscape(string value)
    {
        return value == null ? null : value.Replace("'", "''");
    }
    /// <summary>
    /// Returns the first length characters, or "" for an empty string. Substring throws if length
    /// exceeds the string's length or is negative, and a null param throws on .Length.
    /// </summary>
    private string Left(string param, int length)
    {
        string sReturn = "";
        if (param.Length > 0)
        {
            sReturn = param.Substring(0, length);
        }
        return sReturn;
    }
    /// <summary>
    /// Returns the last length characters, so Right(s, s.Length - 1) drops the first character; for
    /// "ab", Right("ab", 1) gives "b". An empty string returns "".
    /// </summary>
    private string Right(string param, int length)
    {
        string sReturn = "";
        if (param.Length > 0)
        {
            sReturn = param.Substring(param.Length - length, length);
        }
        return sReturn;
    }

    /// <summary>
    /// Returns the src of the first img tag found in str, or "" when there is none. Each pass of
    /// the loop re-parses the HTML and always takes element 0.
    /// </summary>
    protected string getimg(string str)
    {
        string get_len = "";
        for (int i = 0; i < GetHtmlImageUrlList(str).Length; i++)
        {
            get_len = GetHtmlImageUrlList(str)[0];
        }
        return get_len;
    }
    public static string[] GetHtmlImageUrlList(string htmlText)
    {
        // The imgUrl group captures the src value up to the first whitespace, quote or angle
        // bracket. The quotes around the value are optional, and matching ignores case, so <IMG
        // SRC=a.jpg> yields "a.jpg".
        Regex _Regex = new Regex(@"<img\b[^<>]*?\bsrc[\s\t\r\n]*=[\s\t\r\n]*[""']?[\s\t\r\n]*(?<imgUrl>[^\s\t\r\n""'<>]*)[^<>]*?/?[\s\t\r\n]*>", RegexOptions.IgnoreCase);
        MatchCollection _MatchCollection = _Regex.Matches(htmlText);
        int index = 0;
        string[] requstr = new string[_MatchCollection.Count];
        foreach (Match _Match in _MatchCollection)
        {
            requstr[index++] = _Match.Groups["imgUrl"].Value;
        }
        return requstr;
    }


    /// <summary>
    /// Expands a comma-separated list of group names into client codes and inserts one
    /// drp_weixin_send_list row per distinct code under promotion_code. It returns the comma-joined
    /// codes when ExecSQL returns 0, and "" otherwise or when weixin_group is empty.
    /// </summary>
    protected string get_send_list(string weixin_group, string promotion_code)
    {
        string a = "";
        string b = "";
        string c = "";
        if (weixin_group + "CS" != "CS")
        {
            if (weixin_group + "CS" != "CS" && Left(weixin_group, 1) == ",")
            {
                weixin_group = Right(weixin_group, weixin_group.Length - 1);
            }
            if (weixin_group + "CS" != "CS" && Right(weixin_group, 1) == ",")
            {
                weixin_group = Left(weixin_group, weixin_group.Length - 1);
            }
            // After escaping, each comma becomes "' or sort_content_name='", so "G1,G2" turns into
            // G1' or sort_content_name='G2. Once wrapped in the query's quotes this gives
            // sort_content_name='G1' or sort_content_name='G2'.
            weixin_group = SqlEscape(weixin_group).Replace(",", "' or sort_content_name='");
            DbConn MyConn = new DbConn();
            string SQLstr = "select id,sort_content_name,template_content from cdm_base_inf where sort_name='微信群发群组' and sort_level=2 and sort_content_name='" + weixin_group + "' order by sort_number asc";
            DataSet MyDataset = MyConn.GetDataSet(SQLstr, "menuTable");
            DataTable MyDataTable = MyDataset.Tables["menuTable"];
            if (MyDataTable != null && MyDataTable.Rows.Count > 0)
            {
                for (int i = 0; i < MyDataTable.Rows.Count; i++)
                {
                    // template_content of each matched group is itself a comma list of codes. Each
                    // one is trimmed of one outer comma per side and appended to c, and empty ones
                    // are skipped.
                    string template_content = MyDataTable.Rows[i]["template_content"].ToString();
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
                        c = c + "," + template_content;
                    }
                }
            }
            if (c + "CS" != "CS" && Left(c, 1) == ",")
            {
                c = Right(c, c.Length - 1);
            }
            if (c + "CS" != "CS" && Right(c, 1) == ",")
            {
                c = Left(c, c.Length - 1);
            }
            // Deduplication is a substring test on the text collected so far. A code is skipped
            // when it already occurs anywhere in b, and an empty piece is always skipped because
            // IndexOf("") is 0. For example "C1,C2,C1" yields "C1,C2", while "C12,C1" yields only
            // "C12".
            string[] m = System.Text.RegularExpressions.Regex.Split(c, ",", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            for (int l = 0; l < m.Length; l++)
            {
                if (b.IndexOf(m[l]) <= -1)
                {
                    b = b + "," + m[l];
                }
            }
            if (b + "CS" != "CS" && Left(b, 1) == ",")
            {
                b = Right(b, b.Length - 1);
            }
            if (b + "CS" != "CS" && Right(b, 1) == ",")
            {
                b = Left(b, b.Length - 1);
            }
            string bb = "";
            if (b + "CS" != "CS")
            {
                string[] ww = System.Text.RegularExpressions.Regex.Split(b, ",", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                for (int i = 0; i < ww.Length; i++)
                {
                    // All inserts are concatenated into one batch and sent with a single ExecSQL
                    // call; each code is escaped individually.
                    bb = bb + "insert into drp_weixin_send_list (promotion_code,client_code) values ('" + SqlEscape(promotion_code) + "','" + SqlEscape(ww[i]) + "');";
                }
            }
            if (bb + "CS" != "CS")
            {
                int retvalue = MyConn.ExecSQL(bb);
                if (retvalue == 0)
                {
                    a = b;
                }
            }
        }
        return a;
    }
    /// <summary>
    /// The body is identical to get_send_list: the same group lookup, the same deduplication, the
    /// same inserts into drp_weixin_send_list and the same return rule. A change to one must be
    /// repeated in the other to keep them alike.
    /// </summary>
    protected string get_group_send_list(string weixin_group, string promotion_code)
    {
        string a = "";
        string b = "";
        string c = "";
        if (weixin_group + "CS" != "CS")
        {
            if (weixin_group + "CS" != "CS" && Left(weixin_group, 1) == ",")
            {
                weixin_group = Right(weixin_group, weixin_group.Length - 1);
            }
            if (weixin_group + "CS" != "CS" && Right(weixin_group, 1) == ",")
            {
                weixin_group = Left(weixin_group, weixin_group.Length - 1);
            }
            // The comma-to-OR substitution works here exactly as in get_send_list, turning "G1,G2"
            // into two alternatives for sort_content_name.
            weixin_group = SqlEscape(weixin_group).Replace(",", "' or sort_content_name='");
            DbConn MyConn = new DbConn();
            string SQLstr = "select id,sort_content_name,template_content from cdm_base_inf where sort_name='微信群发群组' and sort_level=2 and sort_content_name='" + weixin_group + "' order by sort_number asc";
            DataSet MyDataset = MyConn.GetDataSet(SQLstr, "menuTable");
            DataTable MyDataTable = MyDataset.Tables["menuTable"];
            if (MyDataTable != null && MyDataTable.Rows.Count > 0)
            {
                for (int i = 0; i < MyDataTable.Rows.Count; i++)
                {
                    string template_content = MyDataTable.Rows[i]["template_content"].ToString();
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
                        c = c + "," + template_content;
                    }
                }
            }
            if (c + "CS" != "CS" && Left(c, 1) == ",")
            {
                c = Right(c, c.Length - 1);
            }
            if (c + "CS" != "CS" && Right(c, 1) == ",")
            {
                c = Left(c, c.Length - 1);
            }
            // The substring-based deduplication works here as in get_send_list: a code contained
            // in an earlier code's text is dropped.
            string[] m = System.Text.RegularExpressions.Regex.Split(c, ",", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
            for (int l = 0; l < m.Length; l++)
            {
                if (b.IndexOf(m[l]) <= -1)
                {
                    b = b + "," + m[l];
                }
            }
            if (b + "CS" != "CS" && Left(b, 1) == ",")
            {
                b = Right(b, b.Length - 1);
            }
            if (b + "CS" != "CS" && Right(b, 1) == ",")
            {
                b = Left(b, b.Length - 1);
            }
            string bb = "";
            if (b + "CS" != "CS")
            {
                string[] ww = System.Text.RegularExpressions.Regex.Split(b, ",", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                for (int i = 0; i < ww.Length; i++)
                {
                    bb = bb + "insert into drp_weixin_send_list (promotion_code,client_code) values ('" + SqlEscape(promotion_code) + "','" + SqlEscape(ww[i]) + "');";
                }
            }
            if (bb + "CS" != "CS")
            {
                // Here too the collected codes are returned only when the single batched ExecSQL
                // call returns 0; otherwise the method returns "".
                int retvalue = MyConn.ExecSQL(bb);
                if (retvalue == 0)
                {
                    a = b;
                }
            }
        }
        return a;
    }
}
