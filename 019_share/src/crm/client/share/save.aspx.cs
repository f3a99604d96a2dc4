/*
 * Serves a page that shows one CRM_client record read-only and lets the user set the check and
 * edit assignees stored on it: names, user names, position names and position codes. Page_Load
 * first validates the client_id query value and checks two permission codes. Without the broader
 * code, the user may only open a record whose cUsername matches their cookie user name. It then
 * builds the page chrome strings and the field-layout table and fills the controls from the
 * database. On a postback whose submit_str form value is "edit", edit_info writes the eight
 * assignee columns and history_time back to the row and appends a row to mis_action_log.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.SessionState;

public class MIS_crm_client_share_save : System.Web.UI.Page
{
    /// <summary>
    /// Server-side controls bound to the page markup; get_client_info fills them from the first
    /// CRM_client row that matches the id.
    /// </summary>
    protected HtmlInputText c_flow_id;
    protected HtmlInputText c_own_id;
    protected HtmlInputText cCompany;
    protected Label client_property;
    protected HtmlInputText cTrade;
    protected HtmlInputText client_source;
    protected Label client_status;
    protected HtmlInputText cType;
    protected HtmlInputText client_group;
    protected HtmlInputText cUser;
    protected HtmlInputHidden cUsername;
    protected Label client_protect_status;
    protected HtmlInputText cTel;
    protected HtmlInputText cFax;
    protected HtmlInputText client_post;
    protected HtmlInputText cHomepage;
    protected HtmlInputText cEmail;
    protected HtmlInputHidden area_innerid;
    protected HtmlInputHidden area_all_code;
    protected HtmlInputText area_all_name;
    protected HtmlInputHidden city_innerid;
    protected HtmlInputHidden city_all_code;
    protected HtmlInputText city_all_name;
    protected HtmlInputText cAddress;
    protected Label cInfo;
    /// <summary>
    /// One label per custom_field_0 to custom_field_9 column; each value is HTML-encoded before it
    /// is shown.
    /// </summary>
    protected Label span_custom_field_0;
    protected Label span_custom_field_1;
    protected Label span_custom_field_2;
    protected Label span_custom_field_3;
    protected Label span_custom_field_4;
    protected Label span_custom_field_5;
    protected Label span_custom_field_6;
    protected Label span_custom_field_7;
    protected Label span_custom_field_8;
    protected Label span_custom_field_9;
    /// <summary>
    /// The eight assignee controls are filled from the record for display, but edit_info reads the
    /// posted values from Request.Form rather than from these controls.
    /// </summary>
    protected HtmlInputText check_name;
    protected HtmlInputHidden check_username;
    protected HtmlInputText check_position_name;
    protected HtmlInputHidden check_position_code;
    protected HtmlInputText edit_name;
    protected HtmlInputHidden edit_username;
    protected HtmlInputText edit_position_name;
    protected HtmlInputHidden edit_position_code;
    /// <summary>
    /// Hidden field holding the client id; Page_Load always overwrites it with the query-string
    /// value, so edit_info updates the row named in the URL.
    /// </summary>
    protected HtmlInputHidden cid;
    protected HtmlInputButton edit_button;
    protected HtmlForm form1;

    /// <summary>
    /// Read once when the page object is constructed, from the oabusyusername cookie; it is an
    /// empty string when the cookie is absent.
    /// </summary>
    protected string user_username = HttpContext.Current.Request.Cookies["oabusyusername"] != null ? HttpContext.Current.Request.Cookies["oabusyusername"].Value : "";
    /// <summary>
    /// Filled by get_user_info from userinf; they stay empty when no row matches, and edit_info
    /// writes them into the log entry.
    /// </summary>
    protected string user_name = ""; protected string user_dept = "";

    /// <summary>
    /// Markup fragments produced by BackGround in Page_Load, presumably emitted by the page
    /// template.
    /// </summary>
    protected string index_top_content = "";
    protected string search_term_up_content = "";
    protected string search_term_down_content = "";
    protected string search_result_up_content = "";
    protected string search_result_down_content = "";

    /// <summary>
    /// HTML table rows built by get_table_info from the field-list configuration.
    /// </summary>
    protected string table_info = "";
	
	/// <summary>
	/// Permission levels returned by Get_userpopedom; a value below 1 counts as not granted.
	/// </summary>
	protected int popedom101728;
    protected int popedom101729;

    protected void Page_Load(object sender, EventArgs e)
    {
        UserPopedomNameSpace.UserPopedom PopedomList = new UserPopedomNameSpace.UserPopedom();
        FilterWordNameSpace.FilterWord FilterWordList = new FilterWordNameSpace.FilterWord();
        HtmEndNameSpace.HtmEnd htmendlist = new HtmEndNameSpace.HtmEnd();

        // The id goes through GetFilterWord before the checks below and before it is used in any
        // SQL.
        string client_id = FilterWordList.GetFilterWord(Request.QueryString["client_id"]);
        // Appending "CS" makes null and empty behave alike: null + "CS" and "" + "CS" both equal
        // "CS".
        if (client_id + "CS" == "CS")
        {
            htmendlist.GetHtmEnd("客户ID参数传入错误！");
        }
        cid.Value = client_id;

        // An id longer than 20 characters is rejected, for example a 21-character value.
        if (client_id.Length > 20)
        {
            htmendlist.GetHtmEnd("参数非法赋值！");
        }

        //权限判断开始
        popedom101728 = PopedomList.Get_userpopedom("19.101728");
        popedom101729 = PopedomList.Get_userpopedom("19.101729");

        // Without code 19.101728 the user gets the refusal message, whatever code 19.101729 says.
        if (popedom101728 < 1)
        {
            htmendlist.GetHtmEnd("你未被授权访问本页面，如有需要请联系你的主管领导解决！19.101728客户信息共享19.101729所有客户共享设置");
        }
        //权限判断结束

        BackGroundNameSpace.BackGround backlist = new BackGroundNameSpace.BackGround();
        index_top_content = backlist.Index_top("共享客户设置", "当前位置：CRM->&nbsp;客户管理", "8744", "", "");
        search_term_up_content = backlist.Search_term_up("客户基础信息");
        search_term_down_content = backlist.Search_term_down();
        search_result_up_content = backlist.Search_result_up("授权设置", "");
        search_result_down_content = backlist.Search_result_down();

        //查看客户保护状态
        int info_share_popedom = 0;
        // Holders of 19.101729 skip the ownership lookup and are treated as allowed (1). Everyone
        // else needs a record whose cUsername equals their cookie name.
        if (popedom101729 < 1)
        {
            info_share_popedom = get_client_info_share_popedom(client_id);
        }
        else
        {
            info_share_popedom = 1;
        }

        if (info_share_popedom < 1)
        {
            htmendlist.GetHtmEnd("无查看该客户权限，请先开通101724权限或取消该客户的保护状态！");
        }
        //查看客户保护状态

        get_client_info(client_id);
        // get_user_info must run before edit_info, because the log entry uses user_name and
        // user_dept. The client controls are loaded again after it.
        table_info = get_table_info();
        get_user_info(user_username);
        get_client_info(client_id);

        string submit_str = Request.Form["submit_str"];

        // The controls were just reloaded from the database, but edit_info takes its new values
        // from Request.Form, so the posted edits are not lost.
        if (IsPostBack && submit_str == "edit")
        {
            edit_info();
        }
    }

    /// <summary>
    /// Updates the assignee columns of the current client and, when ExecSQL returns 0, logs the
    /// action and writes a script that alerts and closes the window.
    /// </summary>
    private void edit_info()
    {
        FilterWordNameSpace.FilterWord FilterWordList = new FilterWordNameSpace.FilterWord();
        int error_sign = 0;

        string cid;
        // The local cid shadows the hidden-field member; the value comes from the query string by
        // way of Page_Load.
        cid = this.cid.Value;

        string c_flow_id = FilterWordList.GetFilterWord(Request.Form["c_flow_id"]);
        string cCompany = FilterWordList.GetFilterWord(Request.Form["cCompany"]);

        // These eight posted values are not passed through GetFilterWord; Sql_str only doubles
        // their single quotes. A null value becomes an empty string, which clears that column.
        string check_name = Request.Form["check_name"];
        string check_username = Request.Form["check_username"];
        string edit_name = Request.Form["edit_name"];
        string edit_username = Request.Form["edit_username"];
        string check_position_name = Request.Form["check_position_name"];
        string check_position_code = Request.Form["check_position_code"];
        string edit_position_name = Request.Form["edit_position_name"];
        string edit_position_code = Request.Form["edit_position_code"];

        HtmEndNameSpace.HtmEnd htmendlist = new HtmEndNameSpace.HtmEnd();

        // A missing or empty c_flow_id sets error_sign, so the update is skipped and only an alert
        // is produced.
        if (c_flow_id + "CS" == "CS")
        {
            error_sign = 1;
            htmendlist.GetAlert("客户编码：“" + c_flow_id + "”不能为空！请重新修改。");
        }

        if (error_sign == 0)
        {
            string sql = "";
            DbConnNameSpace.DbConn DbconnList = new DbConnNameSpace.DbConn();
           
                // history_time is stamped with the server's local time in "yyyy-MM-dd HH:mm:ss"
                // form, for example "2000-01-02 03:04:05".
                sql = "update CRM_client set check_name='" + Sql_str(check_name) + "',check_username='" + Sql_str(check_username) + "',check_position_name='" + Sql_str(check_position_name) + "',check_position_code='" + Sql_str(check_position_code) + "',edit_name='" + Sql_str(edit_name) + "',edit_username='" + Sql_str(edit_username) + "',edit_position_name='" + Sql_str(edit_position_name) + "',edit_position_code='" + Sql_str(edit_position_code) + "',history_time='" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "' where cid='" + Sql_str(cid) + "'";

            int edit_client_status_info = DbconnList.ExecSQL(sql);

            // The logging and the success script run only when ExecSQL returns 0. Any other return
            // value produces no output from this method.
            if (edit_client_status_info == 0)
            {
                //添加操作记录
                string ip = Request.ServerVariables["HTTP_VIA"] != null && Request.ServerVariables["HTTP_X_FORWARDED_FOR"] != null ? Request.ServerVariables["HTTP_X_FORWARDED_FOR"].ToString() : Request.ServerVariables["REMOTE_ADDR"].ToString();

                string sql_log;
                // The log description joins user_name, a fixed label, c_flow_id and cCompany, each
                // quote-escaped by Sql_str.
                sql_log = "insert mis_action_log (source_sort,source_id,inputor,user_dept,input_time,user_IP,description) Values('CRM操作','" + Sql_str(c_flow_id) + "','" + Sql_str(user_username) + "','" + Sql_str(user_dept) + "','" + System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "','" + Sql_str(ip) + "','" + Sql_str(user_name) + "共享客户信息：" + Sql_str(c_flow_id) + Sql_str(cCompany) + "')";
                DbconnList.ExecSQL(sql_log);

                Response.Write("<script type=\"text/javascript\" language=\"javascript\">alert('共享客户信息编辑成功！');window.close();</script>");
            }
        }
    }

    //查看客户信息 开始
    private void get_client_info(string client_id)
    {
        // Loads the record by cid and copies the first row into the controls. When no row matches,
        // the controls keep whatever values they already had.
        string sql = "select c_flow_id,c_own_id,cCompany,client_property,cTrade,client_source,client_status,cType,client_group,cUser,cUsername,first_contact_time,cTel,cFax,client_post,cHomepage,cEmail,city_innerid,city_all_name,cAddress,cInfo,client_protect_status,cArea,cArea_all_code,custom_field_0, custom_field_1, custom_field_2, custom_field_3, custom_field_4, custom_field_5, custom_field_6, custom_field_7, custom_field_8, custom_field_9,check_name,check_username,check_position_name,check_position_code,edit_name,edit_username,edit_position_name,edit_position_code from CRM_client where cid='" + Sql_str(client_id) + "'";
        DbConnNameSpace.DbConn DbconnList = new DbConnNameSpace.DbConn();
        DataSet ds = DbconnList.GetDataSet(sql, "menuTable");
        DataTable Checktable = ds.Tables["menuTable"];

        if (Checktable.Rows.Count > 0)
        {
            HtmlToNtextNameSpace.HtmlToNtext HtmlToNtext = new HtmlToNtextNameSpace.HtmlToNtext();

            c_flow_id.Value = Checktable.Rows[0]["c_flow_id"].ToString();
            c_own_id.Value = Checktable.Rows[0]["c_own_id"].ToString();
            cCompany.Value = Checktable.Rows[0]["cCompany"].ToString();
            // Three coded columns are turned into display labels, some of them coloured <font>
            // markup, by the Get... helpers below.
            client_property.Text = Getclient_property(Checktable.Rows[0]["client_property"].ToString());
            cTrade.Value = Checktable.Rows[0]["cTrade"].ToString();
            client_source.Value = Checktable.Rows[0]["client_source"].ToString();
            client_status.Text = Getclient_status(Checktable.Rows[0]["client_status"].ToString());
            cType.Value = Checktable.Rows[0]["cType"].ToString();
            client_group.Value = Checktable.Rows[0]["client_group"].ToString();
            cUser.Value = Checktable.Rows[0]["cUser"].ToString();
            client_protect_status.Text = Getclient_protect_status(Checktable.Rows[0]["client_protect_status"].ToString());
            cTel.Value = Checktable.Rows[0]["cTel"].ToString();
            cFax.Value = Checktable.Rows[0]["cFax"].ToString();
            client_post.Value = Checktable.Rows[0]["client_post"].ToString();
            cHomepage.Value = Checktable.Rows[0]["cHomepage"].ToString();
            cEmail.Value = Checktable.Rows[0]["cEmail"].ToString();
            city_all_name.Value = Checktable.Rows[0]["city_all_name"].ToString();
            cAddress.Value = Checktable.Rows[0]["cAddress"].ToString();
            // cInfo is passed through HtmlToNtext.GetHtml before being placed in a Label.
            cInfo.Text = HtmlToNtext.GetHtml(Checktable.Rows[0]["cInfo"].ToString());

            // The area text box is filled from cArea and the hidden code from cArea_all_code.
            area_all_name.Value = Checktable.Rows[0]["cArea"].ToString();
            area_all_code.Value = Checktable.Rows[0]["cArea_all_code"].ToString();

            span_custom_field_0.Text = HttpUtility.HtmlEncode(Checktable.Rows[0]["custom_field_0"].ToString());
            span_custom_field_1.Text = HttpUtility.HtmlEncode(Checktable.Rows[0]["custom_field_1"].ToString());
            span_custom_field_2.Text = HttpUtility.HtmlEncode(Checktable.Rows[0]["custom_field_2"].ToString());
            span_custom_field_3.Text = HttpUtility.HtmlEncode(Checktable.Rows[0]["custom_field_3"].ToString());
            span_custom_field_4.Text = HttpUtility.HtmlEncode(Checktable.Rows[0]["custom_field_4"].ToString());
            span_custom_field_5.Text = HttpUtility.HtmlEncode(Checktable.Rows[0]["custom_field_5"].ToString());
            span_custom_field_6.Text = HttpUtility.HtmlEncode(Checktable.Rows[0]["custom_field_6"].ToString());
            span_custom_field_7.Text = HttpUtility.HtmlEncode(Checktable.Rows[0]["custom_field_7"].ToString());
            span_custom_field_8.Text = HttpUtility.HtmlEncode(Checktable.Rows[0]["custom_field_8"].ToString());
            span_custom_field_9.Text = HttpUtility.HtmlEncode(Checktable.Rows[0]["custom_field_9"].ToString());

            check_name.Value = Checktable.Rows[0]["check_name"].ToString();
            check_username.Value = Checktable.Rows[0]["check_username"].ToString();
            check_position_name.Value = Checktable.Rows[0]["check_position_name"].ToString();
            check_position_code.Value = Checktable.Rows[0]["check_position_code"].ToString();
            edit_name.Value = Checktable.Rows[0]["edit_name"].ToString();
            edit_username.Value = Checktable.Rows[0]["edit_username"].ToString();
            edit_position_name.Value = Checktable.Rows[0]["edit_position_name"].ToString();
            edit_position_code.Value = Checktable.Rows[0]["edit_position_code"].ToString();
        }
    }
    //查看客户信息 结束

    private string get_table_info()
    {
        // Builds table markup with eight colspan units per row, taken from the CRM_client entries
        // in mis_table_field_list with field_show = '1', ordered by field_sort.
        string table_content = "";
        string table_code = "CRM_client";

        string sql = "";
        sql = "SELECT * FROM mis_table_field_list where table_code='" + table_code + "' and field_show='1' ORDER BY field_sort ASC";

        DbConnNameSpace.DbConn DbconnList = new DbConnNameSpace.DbConn();
        DataSet ds = DbconnList.GetDataSet(sql, "menuTable");
        DataTable Checktable = ds.Tables["menuTable"];

        if (Checktable != null && Checktable.Rows.Count > 0)
        {
            int colspan_count_all = 0;

            for (int i = 0; i < Checktable.Rows.Count; i++)
            {
                int b = i + 1;
                string td_p_bold = "";
                string td_colspan = "";
                string td_rowspan = "";

                string field_name = Checktable.Rows[i]["field_name"].ToString();
                string field_code = Checktable.Rows[i]["field_code"].ToString();
                string field_type = Checktable.Rows[i]["field_type"].ToString();
                string show_type = Checktable.Rows[i]["show_type"].ToString();
                string field_length = Checktable.Rows[i]["field_length"].ToString();
                string field_default_value = Checktable.Rows[i]["field_default_value"].ToString();
                string field_sort = Checktable.Rows[i]["field_sort"].ToString();
                string rowspan_count = Checktable.Rows[i]["rowspan_count"].ToString();
                // Convert.ToInt32 throws FormatException on an empty string, so a null
                // rowspan_count or colspan_count column, which ToString turns into "", stops the
                // build.
                int rowspan_count2 = Convert.ToInt32(rowspan_count);
                if (rowspan_count2 > 1)
                {
                    td_rowspan = " rowspan=\"" + rowspan_count2 + "\"";
                }

                string colspan_count = Checktable.Rows[i]["colspan_count"].ToString();
                // The stored colspan includes the label cell, so the value cell spans one less. A
                // value of 3 gives colspan="2"; values of 1 or 2 give no colspan attribute.
                int colspan_count2 = Convert.ToInt32(colspan_count) - 1;
                if (colspan_count2 > 1)
                {
                    td_colspan = " colspan=\"" + colspan_count2 + "\"";
                }
                string field_need_value = Checktable.Rows[i]["field_need_value"].ToString();

                string field_bold = Checktable.Rows[i]["field_bold"].ToString();
                if (field_bold + "CS" == "1CS")
                {
                    td_p_bold = "font-weight:bold;";
                }

                string field_show = Checktable.Rows[i]["field_show"].ToString();
                // A row is opened whenever the running unit total is 0 or a multiple of 8, that
                // is, at the start of each eight-unit line.
                if (field_show + "CS" == "1CS")
                {
                    if (colspan_count_all == 0 || colspan_count_all % 8 == 0)
                    {
                        table_content = table_content + "<tr>";
                    }
                    table_content = table_content + "<td height=\"24px\" class=\"category\">" + field_name + "：</td>";

                    // Only the text-box and time show types produce an input, prefilled with
                    // field_default_value; other types produce only the label cell here.
                    if (show_type == "文本框" || show_type == "时间")
                    {
                        table_content = table_content + "<td height=\"24px\" class=\"tdtext\" " + td_colspan + " " + td_rowspan + "><input name=\"" + field_code + "\" id=\"" + field_code + "\" type=\"text\" class=\"Text\" value=\"" + field_default_value + "\" style=\"border:0px;width:99%;background-color:transparent;" + td_p_bold + "\" /></td>";
                    }

                }

                // The rich-text show type is checked outside the field_show test and emits an
                // empty 80px span whose id is the field code.
                if (show_type == "富文本")
                {
                    table_content = table_content + "<td height=\"24px\" class=\"tdtext\" " + td_colspan + " " + td_rowspan + "><span id=\"" + field_code + "\" style=\"display:inline-block;height:80px;width:99%;\"></span></td>";
                }

                // The total adds the full colspan_count. For example, four fields of 2 reach 8,
                // which closes the row and resets the total to 0. The last field always closes the
                // row, whatever the total.
                colspan_count_all = colspan_count_all + Convert.ToInt32(colspan_count);
                if (colspan_count_all == 0 || colspan_count_all % 8 == 0 || ((i + 1) - Checktable.Rows.Count) == 0)
                {
                    table_content = table_content + "</tr>";
                }

                if ((colspan_count_all % 8) == 0 && colspan_count_all > 0)
                {
                    colspan_count_all = 0;
                }
            }

        }
        return table_content;

    }

    //客户性质
    protected string Getclient_property(string info_time)
    {
        // Codes 1 to 4 get coloured labels. Any other value, including empty, returns the plain
        // default label.
        string info = "民营";

        if ((info_time + "CS") == "1CS")
        {
            info = "<font color=\"blue\">个体</font>";
        }

        if ((info_time + "CS") == "2CS")
        {
            info = "<font color=\"green\">国企</font>";
        }

        if ((info_time + "CS") == "3CS")
        {
            info = "<font color=\"#800040\">外资</font>";
        }

        if ((info_time + "CS") == "4CS")
        {
            info = "<font color=\"#408080\">其它</font>";
        }
        return info;
    }
    //客户性质

    //客户状态
    protected string Getclient_status(string info)
    {
        // The parameter is overwritten on a match, so the later tests, which compare against the
        // new markup, cannot match again. Codes outside 0 to 6 are returned unchanged.
        if ((info + "CS") == "0CS")
        {
            info = "<font color=\"gray\">作废</font>";
        }

        if ((info + "CS") == "1CS")
        {
            info = "<font color=\"#55AAFF\">跟进中:暂不明了</font>";
        }

        if ((info + "CS") == "2CS")
        {
            info = "<font color=\"#0000FF\">跟进中:有意向</font>";
        }

        if ((info + "CS") == "3CS")
        {
            info = "合作中客户";
        }

        if ((info + "CS") == "4CS")
        {
            info = "<font color=\"#80FF80\">无意向:未用竞品</font>";
        }

        if ((info + "CS") == "5CS")
        {
            info = "<font color=\"#008000\">无意向:已用竞品</font>";
        }

        if ((info + "CS") == "6CS")
        {
            info = "<font color=\"#FF8080\">曾合作客户</font>";
        }
        return info;
    }
    // 客户状态

    protected string Getclient_protect_status(string info_time)
    {

        // Only "1" yields the blue label. Every other value, including empty, yields the other
        // plain label.
        if ((info_time + "CS") == "1CS")
        {
            info_time = "<font color=\"blue\">否</font>";
        }
        else
        {
            info_time = "是";
        }
        return info_time;
    }

    //查看客户保护状态
    private int get_client_info_share_popedom(string client_id)
    {
        int sign = 0;

        string sql;
        // Returns 1 when a CRM_client row has this cid and a cUsername equal to the cookie user
        // name, and 0 otherwise, including when the cookie is empty and no row has an empty
        // cUsername.
        sql = "select cid from CRM_client where cid='" + Sql_str(client_id) + "' and cUsername='" + Sql_str(user_username) + "'";
        DbConnNameSpace.DbConn DbconnList = new DbConnNameSpace.DbConn();
        DataSet ds = DbconnList.GetDataSet(sql, "menuTable");
        DataTable Checktable = ds.Tables["menuTable"];

        if (Checktable.Rows.Count > 0)
        {
            sign = 1;
        }

        return sign;
    }
    //查看客户保护状态 结束
       

    //查看用户信息开始
    private void get_user_info(string username)
    {

        string sql = "";
        // Only the first matching userinf row is used; with no match, user_name and user_dept stay
        // empty.
        sql = "select name,userdept from userinf where username='" + Sql_str(username) + "'";

        DbConnNameSpace.DbConn DbconnList = new DbConnNameSpace.DbConn();
        DataSet ds = DbconnList.GetDataSet(sql, "menuTable");
        DataTable checktable = ds.Tables["menuTable"];

        if (checktable != null && checktable.Rows.Count > 0)
        {
            user_name = checktable.Rows[0]["name"].ToString();
            user_dept = checktable.Rows[0]["userdept"].ToString();
        }

    }
    //查看用户信息结束

    private string Sql_str(string value)
    {
        // Doubles each single quote so a value stays inside its quoted SQL literal: a'b becomes
        // a''b, and null becomes an empty string.
        if (value == null)
        {
            return "";
        }
        return value.Replace("'", "''");
    }

    private string Left(string param, int length)
    {
        //我们自己写的一个取字符串函数，模仿VB的Left
        //Left("123456",2)="12"
        string result = "";
        // An empty string returns "". When length exceeds param's length, Substring throws
        // ArgumentOutOfRangeException, and a null param throws at param.Length.
        if (param.Length > 0)
        {
            result = param.Substring(0, length);
        }
        return result;
    }

    private string Right(string param, int length)
    {
        //我们自己写的一个取字符串函数，模仿VB的Right
        //Right("123456",2)="56"
        string result = "";
        if (param.Length > 0)
        {
            // The start index is Length minus length: Right("123456",2) calls Substring(4,2). A
            // length greater than the string's length makes the start negative, and Substring
            // throws.
            result = param.Substring(param.Length - length, length);
        }
        return result;
    }

}
