/*
 * Renders a read-only view of one CRM client record identified by the client_id query value.
 * Page_Load checks the id, loads the current user's name and position codes, and decides whether
 * the user may view the client. It then reads the page layout settings, either the per-type custom
 * field limits and an optional HTML layout or a default row it inserts. Finally it fills the
 * server controls and builds three strings for the markup: script that fills custom fields, script
 * that moves default controls into the layout, and the table rows built from the field list. The
 * field limits and page_content must be set before get_client_info runs, because its column list
 * depends on them.
 */
using System;
using System.Data;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;


/// <summary>
/// Page class whose protected fields are the server controls bound from the markup. The string
/// fields are rendered into the page or shared between the steps of Page_Load.
/// </summary>
public class MIS_crm_client_info_view_base : System.Web.UI.Page, IRequiresSessionState
{
    protected HtmlInputText c_flow_id;
    protected HtmlInputText c_own_id;
    protected HtmlInputText cCompany;
    protected Label client_property;
    protected HtmlInputText cTrade;
    protected HtmlInputText client_size;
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
    protected HtmlInputText client_source;
    protected HtmlInputText cEmail;
    protected HtmlInputHidden area_innerid;
    protected HtmlInputHidden area_all_code;
    protected HtmlInputText area_all_name;
    protected HtmlInputHidden city_innerid;
    protected HtmlInputHidden city_all_code;
    protected HtmlInputText city_all_name;
    protected HtmlInputText client_operation;
    protected HtmlInputText client_finances;
    protected HtmlInputText cAddress;
    protected HtmlInputText registration_no;
    protected HtmlInputText registration_capital;
    protected HtmlInputText registration_address;
    protected HtmlInputText registration_time;
    protected HtmlInputText registration_term;
    protected HtmlInputText registration_authority;
    protected HtmlInputText registration_scope;
    protected Label cInfo;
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
    protected HtmlForm form1;

    /// <summary>
    /// Read once when the page object is built. A missing cookie gives an empty user name, and
    /// every later lookup then uses that empty value.
    /// </summary>
    protected string user_username = HttpContext.Current.Request.Cookies["oabusyusername"] == null ? "" : HttpContext.Current.Request.Cookies["oabusyusername"].Value;
    protected string user_name = "";
    protected string user_dept = "";
    /// <summary>
    /// Fallback assistant position code. get_user_info keeps it when the user row has no assistant
    /// code, so the LIKE patterns in get_client_info_view_popedom never get an empty code.
    /// </summary>
    protected string user_assist_position_all_code = "jalnevik2015";
    protected string user_position_all_code = "";

    /// <summary>
    /// Table rows built by get_table_info, rendered as-is by the markup.
    /// </summary>
    protected string table_info = "";
    /// <summary>
    /// Script built by get_client_info. For each configured field it moves the default control into
    /// the custom layout.
    /// </summary>
    protected string replace_default_control = "";
    protected string page_fileds = "";
    protected string page_content = "";
    /// <summary>
    /// Set to "display:none;" when a custom HTML layout exists, so the default table can be hidden
    /// in the markup.
    /// </summary>
    protected string main_table_display = "";
    /// <summary>
    /// One try/catch statement per custom column found in the layout, each replacing that element's
    /// outerHTML with the stored value.
    /// </summary>
    protected string JS_load_custum_filed_value = "";

    /// <summary>
    /// Defaults for the number of TCS, NCS, DCS and MCS custom columns. Page_Load replaces them
    /// from scm_page_setup before get_client_info uses them.
    /// </summary>
    protected int T_max_num = 20;
    protected int N_max_num = 10;
    protected int D_max_num = 5;
    protected int M_max_num = 5;

    /// <summary>
    /// Typed accessor over Context.Profile, hiding the base Page member.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get
        {
            return ((System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    /// <summary>
    /// Typed accessor over the application instance as the site's global_asax class.
    /// </summary>
    protected new ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }

    /// <summary>
    /// The order matters: user info first (the permission query needs the position codes), then the
    /// permission check, then page setup (sets limits and page_content), then the client data, then
    /// the field table.
    /// </summary>
    protected void Page_Load(object sender, EventArgs e)
    {
        new UserEfficacyNameSpace.UserEfficacy().GetUserEfficacy();
        //得到业务类对象
        FilterWordNameSpace.FilterWord filter_word = new FilterWordNameSpace.FilterWord();
        HtmEndNameSpace.HtmEnd htm_end = new HtmEndNameSpace.HtmEnd();
        DbConnNameSpace.DbConn conn = new DbConnNameSpace.DbConn();

        string strSQL = "";
        DataSet ds_scm_page_setup = null;
        DataTable dt_scm_page_setup = null;

        
        //开始---取前台值---------------------------------------------------------
        string client_id = filter_word.GetFilterWord(Request.QueryString["client_id"]);
        // Appending "CS" and comparing to "CS" is true only for an empty or null string, since
        // null + "CS" is "CS". The same idiom tests for empty values throughout the class.
        if ((client_id + "CS") == "CS")
        {
            htm_end.GetHtmEnd("客户ID参数传入错误！");
        }
        // A client id longer than 20 characters is reported as an illegal value through GetHtmEnd.
        if (client_id.Length > 20)
        {
            htm_end.GetHtmEnd("参数非法赋值！");
        }
        //结束---取前台值---------------------------------------------------------

        //开始---后台依据得到的值查询数据库,获取用户的信息---------------------------------------------------------------------
        get_user_info(user_username);
        //修改(结束)---后台依据得到的值查询数据库,获取用户的信息---------------------------------------------------------------------

        //开始---客户信息查看权限设置-----------------------------
        UserPopedomNameSpace.UserPopedom User_Popedom = new UserPopedomNameSpace.UserPopedom();
        // Users for whom this permission lookup returns 1 or more can view any client. Everyone
        // else goes through the per-client query.
        int is_hr_manager = User_Popedom.Get_userpopedom("19.101724");
        

        int is_client_info_view_popedom = 0;
        if (is_hr_manager < 1)
        {
            is_client_info_view_popedom = get_client_info_view_popedom(client_id);
        }
        else
        {
            is_client_info_view_popedom = 1;
        }
        // Zero here means neither the permission nor any rule in get_client_info_view_popedom
        // matched.
        if (is_client_info_view_popedom < 1)
        {
            htm_end.GetHtmEnd("无查看该客户权限，请先开通101724权限或取消该客户的保护状态！");
        }
        //结束---客户信息查看权限设置-----------------------------


        //开始--设置页面上生成的控件----------------------------------------
        string page_code = "crm_client_management";
        string page_name = "";

        // Only the first setup row for this page code is used.
        strSQL = "SELECT top 1 id,T_max_num,N_max_num,D_max_num,M_max_num,page_name,page_fileds,page_content FROM scm_page_setup WHERE page_code='" + page_code + "'";
        ds_scm_page_setup = conn.GetDataSet(strSQL, "menuTable");
        dt_scm_page_setup = ds_scm_page_setup.Tables["menuTable"];

        // With no setup row, the built-in defaults are used and a default row is inserted with the
        // standard field list. Later loads then read that row instead.
        if (dt_scm_page_setup == null || dt_scm_page_setup.Rows.Count <= 0)
        {
            T_max_num = 20;
            N_max_num = 10;
            D_max_num = 5;
            M_max_num = 5;
            page_content = "";
            page_name = "添加客户信息";
            // Comma-separated entries. "tr_s" and "tr_e" mark row boundaries. Other entries are
            // "control id|label|span", for example "cCompany|客户全称|3".
            page_fileds = "tr_s,c_flow_id|客户编码|1,c_own_id|自定义编码|1,cCompany|客户全称|3,tr_e,tr_s,client_property|客户性质|1,industry_innerid|所在行业|1,client_size|公司规模|1,client_status|客户状态|1,tr_e,tr_s,cType|客户等级|1,client_group|客户群组|1,cUser|主业务员|1,client_protect_status|是否保护|1,tr_e,tr_s,client_source|客户来源|1,cTel|单位电话|1,cFax|单位传真|1,client_post|单位邮编|1,tr_e,tr_s,cHomepage|单位网址|1,cEmail|单位邮箱|1,area_innerid|客户区域|1,city_innerid|所属省份|1,tr_e,tr_s,client_operation|经营状况|1,client_finances|财务状况|1,cAddress|单位地址|3,tr_e,tr_s,registration_no|注册号|1,registration_capital|注册资本|1,registration_address|注册地址|3,tr_e,tr_s,registration_time|注册时间|1,registration_term|营业期限|1,registration_authority|登记机关|3,tr_e,tr_s,registration_scope|营业范围|7,tr_e,tr_s,cInfo|客户备注|7,tr_e";
            conn.ExecSQL("insert into scm_page_setup (page_code,page_name,table_name,page_fileds,edit_time,editor,edit_name) values ('crm_client_management','" + page_name + "','CRM_client','" + page_fileds + "',getdate(),'admin','管理员');");
        }
        else
        {
            // Convert.ToInt32 throws on a DBNull limit column, so the setup row needs all four
            // limits filled.
            T_max_num = Convert.ToInt32(dt_scm_page_setup.Rows[0]["T_max_num"]);
            N_max_num = Convert.ToInt32(dt_scm_page_setup.Rows[0]["N_max_num"]);
            D_max_num = Convert.ToInt32(dt_scm_page_setup.Rows[0]["D_max_num"]);
            M_max_num = Convert.ToInt32(dt_scm_page_setup.Rows[0]["M_max_num"]);

            page_name = dt_scm_page_setup.Rows[0]["page_name"].ToString();
            page_fileds = dt_scm_page_setup.Rows[0]["page_fileds"].ToString();
            page_content = dt_scm_page_setup.Rows[0]["page_content"].ToString();
            if (page_content == null)
            {
                page_content = "";
            }
            // Any non-empty custom layout hides the default main table.
            if ((page_content + "CS") != "CS")
            {
                main_table_display = "display:none;";
            }
        }

        // The custom layout is normalised before it is sent to the page.
        if ((page_content + "CS") != "CS")
        {

            //将HTML中的表格转换
            Regex rx_html = new Regex("<table((.|\\n)*?)>");
            // Lazy match up to the first '>', so each opening table tag, attributes included, is
            // replaced by one fixed styled tag.
            if (rx_html.IsMatch(page_content))
            {
                page_content = rx_html.Replace(page_content, "<table border=\"1\" cellspacing=\"0\" cellpadding=\"0\" width=\"100%\" bordercolorlight=\"#AAAAAA\" bordercolordark=\"#AAAAAA\" style=\"border-collapse: collapse;\" bgcolor=\"#ffffff\" align=\"center\">");
            }
            page_content = page_content.Replace("95%", "99%");
            // Existing height="24" attributes are removed first so the next replace does not give
            // any row a second height attribute.
            page_content = page_content.Replace(" height=\"24\"", "");
            page_content = page_content.Replace("<tr", "<tr height=\"24\"");
        }
        //结束--设置页面上生成的控件----------------------------------------

       
        //开始---加载表格信息------------------------
        get_client_info(client_id);
        //结束---加载表格信息------------------------

        table_info = get_table_info();
    }

    //************************************************
    //开始---以下是自定义函数***************************
    //向页面中指定的地方添加客户信息
    private void get_client_info(string client_id)
    {
        string addfiled = "";
        int addnum = 0;
        string strSQL_addfiled = "";

        // Walks every custom column slot in order: TCS, then NCS, DCS and MCS, each numbered from
        // 1. With the defaults 20/10/5/5, i=21 gives NCS001, i=35 gives DCS005 (35-30) and i=36
        // gives MCS001.
        for (int i = 1; i <= T_max_num + N_max_num + D_max_num + M_max_num; i++)
        {
            if (i <= T_max_num)
            {
                addnum = i;
                // Right keeps the last three characters, so 7 becomes "0007" and then "007", and
                // 12 becomes "00012" and then "012".
                addfiled = "TCS" + Right("000" + addnum.ToString(), 3);
            }
            if (i > T_max_num && i <= T_max_num + N_max_num)
            {
                addnum = i - T_max_num;
                addfiled = "NCS" + Right("000" + addnum.ToString(), 3);
            }
            if (i > T_max_num + N_max_num && i <= T_max_num
                 + N_max_num + D_max_num)
            {
                addnum = i - (T_max_num + N_max_num);
                addfiled = "DCS" + Right("000" + addnum.ToString(), 3);
            }
            if (i > T_max_num + N_max_num + D_max_num)
            {
                addnum = i - (T_max_num + N_max_num + D_max_num);
                addfiled = "MCS" + Right("000" + addnum.ToString(), 3);
            }
            // Only columns that appear in the custom layout are queried. Each is added with a
            // leading comma, so the list can be appended directly to the SELECT column list.
            if (page_content.IndexOf("" + addfiled) > -1)
            {
                strSQL_addfiled = strSQL_addfiled + "," + addfiled;
            }

        }

        //取字符型的
        string strSQL = "select c_flow_id,c_own_id,cCompany,client_property,cTrade,client_source,client_status,cType,client_group,cUser,cUsername,first_contact_time,cTel,cFax,client_post,cHomepage,cEmail,city_innerid,city_all_name,cAddress,cInfo,client_protect_status,cArea,cArea_all_code,client_size,client_operation,client_finances,registration_no,registration_capital,registration_address,registration_time,registration_term,registration_authority,registration_scope,custom_field_0, custom_field_1, custom_field_2, custom_field_3, custom_field_4, custom_field_5, custom_field_6, custom_field_7, custom_field_8, custom_field_9" + strSQL_addfiled + " from CRM_client where cid='" + SqlEscape(client_id) + "'";
        DbConnNameSpace.DbConn conn = new DbConnNameSpace.DbConn();
        DataSet ds = conn.GetDataSet(strSQL, "menuTable");
        DataTable dt = ds.Tables["menuTable"];

        // When no client row matches, the controls stay empty and no custom value script is built.
        // The default-control script below is still built.
        if (dt.Rows.Count > 0)
        {

            HtmlToNtextNameSpace.HtmlToNtext html_to_ntext = new HtmlToNtextNameSpace.HtmlToNtext();

            c_flow_id.Value = dt.Rows[0]["c_flow_id"].ToString();
            c_own_id.Value = dt.Rows[0]["c_own_id"].ToString();
            cCompany.Value = dt.Rows[0]["cCompany"].ToString();
            client_property.Text = Getclient_property(dt.Rows[0]["client_property"].ToString());
            cTrade.Value = dt.Rows[0]["cTrade"].ToString();
            client_source.Value = dt.Rows[0]["client_source"].ToString();
            client_status.Text = Getclient_status(dt.Rows[0]["client_status"].ToString());
            cType.Value = dt.Rows[0]["cType"].ToString();
            client_group.Value = dt.Rows[0]["client_group"].ToString();
            cUser.Value = dt.Rows[0]["cUser"].ToString();
            client_protect_status.Text = Getclient_protect_status(dt.Rows[0]["client_protect_status"].ToString());
            cTel.Value = dt.Rows[0]["cTel"].ToString();
            cFax.Value = dt.Rows[0]["cFax"].ToString();
            client_post.Value = dt.Rows[0]["client_post"].ToString();
            cHomepage.Value = dt.Rows[0]["cHomepage"].ToString();
            cEmail.Value = dt.Rows[0]["cEmail"].ToString();
            city_all_name.Value = dt.Rows[0]["city_all_name"].ToString();
            cAddress.Value = dt.Rows[0]["cAddress"].ToString();
            // The notes field is passed through GetHtml before it is shown in a Label.
            cInfo.Text = html_to_ntext.GetHtml(dt.Rows[0]["cInfo"].ToString());

            //省市联动区域信息
            area_all_name.Value = dt.Rows[0]["cArea"].ToString();
            area_all_code.Value = dt.Rows[0]["cArea_all_code"].ToString();

            client_size.Value = dt.Rows[0]["client_size"].ToString();
            client_operation.Value = dt.Rows[0]["client_operation"].ToString();
            client_finances.Value = dt.Rows[0]["client_finances"].ToString();
            registration_no.Value = dt.Rows[0]["registration_no"].ToString();
            registration_capital.Value = dt.Rows[0]["registration_capital"].ToString();
            registration_address.Value = dt.Rows[0]["registration_address"].ToString();
            registration_time.Value = dt.Rows[0]["registration_time"].ToString();
            registration_term.Value = dt.Rows[0]["registration_term"].ToString();
            registration_authority.Value = dt.Rows[0]["registration_authority"].ToString();
            registration_scope.Value = dt.Rows[0]["registration_scope"].ToString();
            span_custom_field_0.Text = dt.Rows[0]["custom_field_0"].ToString();
            span_custom_field_1.Text = dt.Rows[0]["custom_field_1"].ToString();
            span_custom_field_2.Text = dt.Rows[0]["custom_field_2"].ToString();
            span_custom_field_3.Text = dt.Rows[0]["custom_field_3"].ToString();
            span_custom_field_4.Text = dt.Rows[0]["custom_field_4"].ToString();
            span_custom_field_5.Text = dt.Rows[0]["custom_field_5"].ToString();
            span_custom_field_6.Text = dt.Rows[0]["custom_field_6"].ToString();
            span_custom_field_7.Text = dt.Rows[0]["custom_field_7"].ToString();
            span_custom_field_8.Text = dt.Rows[0]["custom_field_8"].ToString();
            span_custom_field_9.Text = dt.Rows[0]["custom_field_9"].ToString();



            //其它自定义信息的加载----------------------
            string addfiled_col = "";
            string addfiled_info = "";
            // strSQL_addfiled starts with a comma, so the first element of the split is empty. The
            // empty check skips it.
            foreach (string addfiled_item in strSQL_addfiled.Split(','))
            {
                addfiled_col = addfiled_item;
                if ((addfiled_col + "CS") != "CS")
                {
                    addfiled_info = dt.Rows[0][addfiled_col].ToString();
                    //对MCS的编号，进行文字转HTML代码
                    if (Left(addfiled_col, 3) == "MCS")
                    {
                        addfiled_info = Common.TextToHtml(addfiled_info);
                    }
                    // The try/catch lets the script go on when an element with that id is not on
                    // the page.
                    JS_load_custum_filed_value += "try{document.getElementById('" + addfiled_col + "').outerHTML='" + HttpUtility.JavaScriptStringEncode(Left(addfiled_col, 3) == "MCS" ? addfiled_info : HttpUtility.HtmlEncode(addfiled_info)) + "'}catch(err){}" + Environment.NewLine;
                }

            }
            //其它自定义信息的加载(结束)----------------------
        }


        //取出非字符型的
        string[] page_fileds_col;
        int page_fileds_col_row;
        string[] page_fileds_cols;

        // Runs even when no client row was found, since it depends only on the configured field
        // list.
        page_fileds_col = page_fileds.Split(',');
        for (page_fileds_col_row = 0; page_fileds_col_row < page_fileds_col.Length; page_fileds_col_row++)
        {
            //如果是自定义控件名称，则执行下一步
            if (page_fileds_col[page_fileds_col_row].IndexOf("|") > -1)
            {
                page_fileds_cols = page_fileds_col[page_fileds_col_row].Split('|');
                // For a control id X, the script replaces element "X_bak" with the contents of
                // "X_td", then empties "X_td", so each control appears once, at its place in the
                // custom layout.
                replace_default_control += "try{document.getElementById('" + page_fileds_cols[0] + "_bak').outerHTML=document.getElementById('" + page_fileds_cols[0] + "_td').innerHTML;document.getElementById('" + page_fileds_cols[0] + "_td').innerHTML='';}catch(err){}" + Environment.NewLine;
            }
        }
    }

    //依据字段列表生成表格
    private string get_table_info()
    {
        string table_info_html = "";

        string table_code = "CRM_client";
        string strSQL = "";

        strSQL = "SELECT * FROM mis_table_field_list where table_code='" + table_code + "' and field_show='1' ORDER BY field_sort ASC";
        DbConnNameSpace.DbConn conn = new DbConnNameSpace.DbConn();
        DataSet ds = conn.GetDataSet(strSQL, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        // A missing or empty field list gives an empty string.
        if (dt != null && dt.Rows.Count > 0)
        {
            int col_num = 0;
            for (int row = 0; row < dt.Rows.Count; row++)
            {
                int row_num = row + 1;

                string td_css = "";
                string colspan_num = "";
                string rowspan_num = "";

                string field_name = dt.Rows[row]["field_name"].ToString();
                string field_code = dt.Rows[row]["field_code"].ToString();
                string field_type = dt.Rows[row]["field_type"].ToString();
                string show_type = dt.Rows[row]["show_type"].ToString();
                string field_length = dt.Rows[row]["field_length"].ToString();
                string field_default_value = dt.Rows[row]["field_default_value"].ToString();
                string field_sort = dt.Rows[row]["field_sort"].ToString();
                string rowspan_count = dt.Rows[row]["rowspan_count"].ToString();
                // Convert.ToInt32 throws on an empty or non-numeric rowspan_count, and the same
                // holds for colspan_count below.
                int temp_rowspan_count = Convert.ToInt32(rowspan_count);
                if (temp_rowspan_count > 1)
                {
                    rowspan_num = " rowspan=\"" + temp_rowspan_count + "\"";
                }
                string colspan_count = dt.Rows[row]["colspan_count"].ToString();
                // One column of the span is taken by the label cell, so a colspan_count of 3 gives
                // colspan="2" on the value cell. A count of 2 gives 1 and no attribute.
                int temp_colspan_count = Convert.ToInt32(colspan_count) - 1;
                if (temp_colspan_count > 1)
                {
                    colspan_num = " colspan=\"" + temp_colspan_count + "\"";
                }
                string field_need_value = dt.Rows[row]["field_need_value"].ToString();
                string field_bold = dt.Rows[row]["field_bold"].ToString();
                if ((field_bold + "CS") == "1CS")
                {
                    td_css = "font-weight:bold;";
                }
                string field_show = dt.Rows[row]["field_show"].ToString();
                // The query already keeps only rows with field_show '1', so this branch runs for
                // every row returned.
                if ((field_show + "CS") == "1CS")
                {
                    // A new row opens whenever the running unit count is 0 or a multiple of 8.
                    if ((col_num == 0) || ((col_num) % 8 == 0))
                    {
                        table_info_html += "<tr>";
                    }
                    table_info_html += "<td height=\"24px\" class=\"category\">" + field_name + "：</td>";
                    // Only text box, time and select box types get an input cell, filled with the
                    // field's default value. Rich text gets a span below. Other types get only the
                    // label cell.
                    if ((show_type == "文本框") || (show_type == "时间") || (show_type == "选择框"))
                    {
                        table_info_html += "<td height=\"24px\" class=\"tdtext\" " + colspan_num + " " + rowspan_num + "><input name=\"" + field_code + "\" id=\"" + field_code + "\" type=\"text\" class=\"Text\" value=\"" + field_default_value + "\" style=\"border:0px;width:99%;background-color:transparent;" + td_css + "\" /></td>";

                    }

                }
                // The rich text span is tested outside the field_show branch and its id is the
                // field code, which the custom value script can target.
                if (show_type == "富文本")
                {
                    table_info_html += "<td height=\"24px\" class=\"tdtext\" " + colspan_num + " " + rowspan_num + "><span id=\"" + field_code + "\" style=\"display:inline-block;height:80px;width:99%;\"></span></td>";
                }
                // Example: four fields with colspan_count 2 bring the count to 2, 4, 6 and 8. At 8
                // the row is closed and the count resets to 0.
                col_num += Convert.ToInt32(colspan_count);



                // The last field always closes its row, even when fewer than 8 units are used.
                if ((col_num == 0) || (col_num % 8 == 0) || (row_num - dt.Rows.Count == 0))
                {
                    table_info_html += "</tr>";
                }
                if (col_num % 8 == 0 && col_num > 0)
                {
                    col_num = 0;
                }
            }
        }
        return table_info_html;
    }

    //判断是否个体等(客户性质)
    protected string Getclient_property(string info_time)
    {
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
    /// <summary>
    /// Maps status codes 0 to 6 to labels, most of them coloured. An unknown code is returned
    /// unchanged, so the raw value is shown.
    /// </summary>
    protected string Getclient_status(string info)
    {
        if ((info + "CS") == "0CS")
        {
            info = "<font color=\"gray\">" + "作废</font>";
        }
        if ((info + "CS") == "1CS")
        {
            info = "<font color=\"#55AAFF\">" + "跟进中:暂不明了</font>";
        }
        if ((info + "CS") == "2CS")
        {
            info = "<font color=\"#0000FF\">" + "跟进中:有意向</font>";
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
            info = "<font color=\"#008000\">" + "无意向:已用竞品</font>";
        }
        if ((info + "CS") == "6CS")
        {
            info = "<font color=\"#FF8080\">" + "曾合作客户</font>";
        }
        return info;
    }
    /// <summary>
    /// Only "1" is shown as protected (是). Every other value, empty included, shows 否.
    /// </summary>
    protected string Getclient_protect_status(string info_time)
    {
        if ((info_time + "CS") == "1CS")
        {
            info_time = "<font color=\"blue\">是</font>";
        }
        else
        {
            info_time = "否";
        }
        return info_time;
    }


    //客户信息查看权限设置
    private int get_client_info_view_popedom(string client_id)
    {
        int is_true = 0;
        string safe_username = SqlEscape(user_username);
        // An empty position code is replaced with the fallback value. An empty code would turn the
        // LIKE pattern '_%' into one that matches any non-empty position code.
        string safe_position_all_code = SqlEscape((user_position_all_code + "CS") == "CS" ? "jalnevik2015" : user_position_all_code);
        string safe_assist_position_all_code = SqlEscape(user_assist_position_all_code);
        // The client matches when any of these holds: it is unprotected ('0'); it is protected and
        // owned by the user; the user name or a position code is inside the comma-delimited edit
        // or check lists; or the owner's position code starts with the user's code followed by at
        // least one more character. The right outer joins keep the client row even when the owner
        // has no user or position record.
        string strSQL = "SELECT CRM_client.cid FROM mis_position RIGHT OUTER JOIN userinf ON mis_position.inner_id = userinf.position_inner_id RIGHT OUTER JOIN CRM_client ON userinf.username = CRM_client.cUsername where CRM_client.cid='" + SqlEscape(client_id) + "' and (CRM_client.client_protect_status='0' or (CRM_client.client_protect_status='1' and CRM_client.cUsername='" + safe_username + "') or CRM_client.edit_username like '%," + safe_username + ",%' or CRM_client.edit_position_code like '%," + safe_position_all_code + ",%' or CRM_client.edit_position_code like '%," + safe_assist_position_all_code + ",%' or CRM_client.check_username like '%," + safe_username + ",%' or CRM_client.check_position_code like '%," + safe_position_all_code + ",%' or CRM_client.check_position_code like '%," + safe_assist_position_all_code + ",%' or mis_position.position_all_code like '" + safe_position_all_code + "_%' or mis_position.position_all_code like '" + safe_assist_position_all_code + "_%')";
        DbConnNameSpace.DbConn conn = new DbConnNameSpace.DbConn();
        DataSet ds = conn.GetDataSet(strSQL, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        if (dt.Rows.Count > 0)
        {
            is_true = 1;
        }
        return is_true;
    }

    //修改(非开始)---后台依据得到的值查询数据库,获取用户的信息---------------------------------------------------------------------
    private void get_user_info(string username)
    {
        string strSQL = "select name,userdept,position_all_code,assist_position_all_code from userinf_view where username='" + SqlEscape(username) + "'";
        DbConnNameSpace.DbConn conn = new DbConnNameSpace.DbConn();
        DataSet ds = conn.GetDataSet(strSQL, "menuTable");
        DataTable dt = ds.Tables["menuTable"];
        if (dt != null && dt.Rows.Count > 0)
        {
            user_name = dt.Rows[0]["name"].ToString();
            user_dept = dt.Rows[0]["userdept"].ToString();
            user_position_all_code = dt.Rows[0]["position_all_code"].ToString();
            user_assist_position_all_code = dt.Rows[0]["assist_position_all_code"].ToString();
            // An empty assistant code falls back to the same value the field starts with.
            if (user_assist_position_all_code + "CS" == "CS")
            {
                user_assist_position_all_code = "jalnevik2015";
            }
        }
    }

    //转义SQL字符串中的单引号
    private string SqlEscape(string value)
    {
        return (value ?? "").Replace("'", "''");
    }

    //取左侧字符串
    private string Left(string param, int length)
    {
        string result = "";
        if (param.Length > 0)
        {
            result = param.Substring(0, length);
        }
        return result;
    }
    //取右侧字符串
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
