/*
 * Shows the visit-plan records tied to one client, paged, after checking that the signed-in user
 * may see that client. Page_Load checks two permission codes and the client_id parameter, loads
 * the user's name and position codes, and then checks rights for this client unless code 101724 is
 * held. It then builds the layout strings, copies the client's flow id and name into the hidden
 * inputs, and calls searchOrders. searchOrders reads those inputs and the posted filter fields,
 * builds one SQL query and binds the requested page to Repeater1 through AspNetPager1. The order
 * matters: the rights query uses the fields that get_user_info fills, and searchOrders reads
 * client_flow_id.Value, which get_client_inf sets.
 */
#pragma warning disable 1591

    using System;
    using System.Data;
    using System.Web;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    public class MIS_crm_client_info_view_plan : global::System.Web.UI.Page, IRequiresSessionState {
        protected DefaultProfile Profile {
            get {
                return ((DefaultProfile)(this.Context.Profile));
            }
        }

        /// <summary>
        /// Global application object. Contains application level
        /// state and members.
        /// </summary>
        protected global::ASP.global_asax ApplicationInstance {
            get {
                return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
            }
        }

        /// <summary>
        /// 类型 <see cref="global::System.Web.UI.HtmlControls.HtmlInputText"/> 的控件 <see cref="client_flow_id"/>。
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputText client_flow_id;
        
        /// <summary>
        /// 类型 <see cref="global::System.Web.UI.HtmlControls.HtmlInputText"/> 的控件 <see cref="client_name"/>。
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputText client_name;
        
        /// <summary>
        /// 类型 <see cref="global::System.Web.UI.HtmlControls.HtmlInputText"/> 的控件 <see cref="rUser"/>。
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputText rUser;
        
        /// <summary>
        /// 类型 <see cref="global::System.Web.UI.HtmlControls.HtmlSelect"/> 的控件 <see cref="rDone"/>。
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlSelect rDone;
        
        /// <summary>
        /// 类型 <see cref="global::System.Web.UI.HtmlControls.HtmlInputText"/> 的控件 <see cref="rDate_start"/>。
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputText rDate_start;
        
        /// <summary>
        /// 类型 <see cref="global::System.Web.UI.HtmlControls.HtmlInputText"/> 的控件 <see cref="rDate_end"/>。
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputText rDate_end;
        
        /// <summary>
        /// 类型 <see cref="global::System.Web.UI.HtmlControls.HtmlInputText"/> 的控件 <see cref="show_row"/>。
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlInputText show_row;
        
        /// <summary>
        /// 类型 <see cref="global::System.Web.UI.WebControls.Repeater"/> 的控件 <see cref="Repeater1"/>。
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </summary>
        protected global::System.Web.UI.WebControls.Repeater Repeater1;
        
        /// <summary>
        /// 类型 <see cref="global::Wuqi.Webdiyer.AspNetPager"/> 的控件 <see cref="AspNetPager1"/>。
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </summary>
        protected global::Wuqi.Webdiyer.AspNetPager AspNetPager1;
        
        /// <summary>
        /// 类型 <see cref="global::System.Web.UI.HtmlControls.HtmlForm"/> 的控件 <see cref="form1"/>。
        /// 自动生成的字段。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </summary>
        protected global::System.Web.UI.HtmlControls.HtmlForm form1;

        /// <summary>
        /// Read once when the page object is built, from the request's cookie; it is an empty
        /// string when the cookie is missing, and get_user_info and the rights query then look up
        /// that empty name.
        /// </summary>
        protected string user_username = global::System.Web.HttpContext.Current.Request.Cookies["oabusyusername"] == null ? "" : global::System.Web.HttpContext.Current.Request.Cookies["oabusyusername"].Value;
        protected string user_name = "";
        protected string user_dept = "";
        /// <summary>
        /// get_user_info overwrites this when a user row exists, but puts this fallback back when
        /// the stored code is empty. Without it, the rights query's pattern code + "_%" would
        /// become "_%" and match any non-empty position code.
        /// </summary>
        protected string user_assist_position_all_code = "jalnevik2015";
        protected string user_position_all_code = "jalnevik2015";
        /// <summary>
        /// Both hold the result of Get_userpopedom; the page treats values below 1 as not granted.
        /// </summary>
        protected int popedom101723 = 0;
        protected int popedom101724 = 0;
        protected string index_top_content = "";
        protected string search_term_up_content = "";
        protected string search_term_down_content = "";
        protected string search_result_up_content = "";
        protected string search_result_down_content = "";

        /// <summary>
        /// The Request indexer looks in the query string, form, cookies and server variables, so
        /// this may be null when the parameter is absent.
        /// </summary>
        private string client_id = HttpContext.Current.Request["client_id"];
        
        protected void Page_Load(object sender, System.EventArgs e)
        {
            UserPopedomNameSpace.UserPopedom up = new UserPopedomNameSpace.UserPopedom();
            popedom101723 = up.Get_userpopedom("19.101723");
            popedom101724 = up.Get_userpopedom("19.101724");

	        HtmEndNameSpace.HtmEnd he = new HtmEndNameSpace.HtmEnd();
            // Access needs at least one of the two codes: 101723 lets the per-client check decide,
            // and 101724 skips it.
            if (popedom101723 < 1 && popedom101724 < 1)
            {
                he.GetHtmEnd("你未被授权访问本页面，如有需要请联系你的主管领导解决！19.101723客户信息维护权限/19.101724查看所有客户信息");
            }

            // Concatenating null gives "CS", so this test catches both null and empty; because ||
            // short-circuits, Length is never read on a null id.
            if (client_id + "CS" == "CS" || client_id.Length > 20)
            {
                he.GetHtmEnd("客户ID参数传入错误！");
            }

            // Must run before the rights check below, which builds its query from user_username
            // and the position codes this fills.
            get_user_info(user_username);

            int client_info_view_popedom = 0;

            //查看所有客户
            if (popedom101724 < 1)
            {
                client_info_view_popedom = get_client_info_view_popedom(client_id);
            }
            else
            {
                client_info_view_popedom = 1;
            }
            if (client_info_view_popedom < 1)
            {
                he.GetHtmEnd("无查看该客户权限，请先开通101724权限或取消该客户的保护状态！");
            }
            

            BackGroundNameSpace.BackGround bg = new BackGroundNameSpace.BackGround();
            index_top_content = bg.Index_top("添加拜访计划","当前位置：CRM->&nbsp;拜访管理", "8769", "", "");
            search_term_up_content = bg.Search_term_up("查询条件");
            search_term_down_content = bg.Search_term_down();
            string search_two_td = "";
            search_result_up_content = bg.Search_result_up("查询结果", search_two_td);
            search_result_down_content = bg.Search_result_down();


            // Fills client_flow_id, which searchOrders reads as the filter key; if no client row
            // matches, the input keeps its markup value.
            get_client_inf(client_id);


            // Sets the initial "not done" filter shown on first load; searchOrders applies the
            // same default itself, because Request.Form has no rDone on a first GET.
            if (!IsPostBack)
            {
                rDone.Value = "0";
            }

            // Runs on every load. On a pager postback, AspNetPager1_PageChanged runs after this
            // and binds the repeater again.
            searchOrders();
            
        }


        private void get_client_inf(string cid)
        {
            // The id is quoted through SqlText, which doubles any single quotes, before it goes
            // into the literal.
            string select_sql = "select c_flow_id,cCompany from CRM_client where cId='" + SqlText(cid) + "'";
            DbConnNameSpace.DbConn myConn = new DbConnNameSpace.DbConn();
            DataSet myDataSet = myConn.GetDataSet(select_sql, "menuTable");
            DataTable myTable = myDataSet.Tables["menuTable"];
            if (myTable != null && myTable.Rows.Count > 0)
            {
                client_flow_id.Value = myTable.Rows[0]["c_flow_id"].ToString();
                client_name.Value = myTable.Rows[0]["cCompany"].ToString();
            }
        }


        /// <summary>
        /// Rebinds with the pager's new CurrentPageIndex, using the same filters read again from
        /// the posted form.
        /// </summary>
        protected void AspNetPager1_PageChanged(object sender, System.EventArgs e)
        {
            searchOrders();
        }
        
        /// <summary>
        /// 执行查询
        /// </summary>
        private void searchOrders()
        {
            FilterWordNameSpace.FilterWord fwd = new FilterWordNameSpace.FilterWord();

            // These locals hide the control fields of the same names, so this. is needed here. The
            // flow id comes from the server-side control set in get_client_inf, not from the
            // posted form.
            string client_flow_id = fwd.GetFilterWord(this.client_flow_id.Value);
            string client_name = fwd.GetFilterWord(Request.Form["client_name"]);
            string rUser = fwd.GetFilterWord(Request.Form["rUser"]);
            // Not passed through GetFilterWord; it is only quote-escaped when added to the filter.
            string rDone = Request.Form["rDone"];
            if (!IsPostBack)
            {
                rDone = "0";
            }
            string rDate_start = Request.Form["rDate_start"];
            string rDate_end = Request.Form["rDate_end"];
            // Moves the end date on one day so that the strict rDate < end filter keeps the whole
            // chosen end day, time of day included: day D becomes D+1 as yyyy-MM-dd. Text that
            // does not parse makes Convert.ToDateTime throw.
            if (rDate_end + "CS" != "CS")
            {
                DateTime t = Convert.ToDateTime(rDate_end);
                DateTime date_add_o = t.AddDays(1);
                rDate_end = date_add_o.ToString("yyyy-MM-dd");
            }
            // A missing field gives Convert.ToInt32(null) = 0, which falls back to 30 rows per
            // page; non-numeric text throws.
            int show_row = Convert.ToInt32(Request.Form["show_row"]);
            if (show_row + "CS" == "CS" || show_row < 1)
            {
                show_row = 30;
            }
            
            string sqlstr;
            string where = "";
            // The right outer join keeps plan rows whose client_flow_id matches no client, with
            // null client columns.
            sqlstr = "SELECT CRM_client.c_own_id,CRM_client.client_protect_status, CRM_client.cUsername, CRM_recordsPlan.rId,CRM_recordsPlan.client_flow_id, CRM_recordsPlan.client_name, CRM_recordsPlan.contact_flow_id_list, CRM_recordsPlan.contact_name_list, CRM_recordsPlan.rUsername, CRM_recordsPlan.rUser, CRM_recordsPlan.rDate, CRM_recordsPlan.rKind, CRM_recordsPlan.rType, CRM_recordsPlan.rContent, CRM_recordsPlan.rDay, CRM_recordsPlan.rDone, CRM_recordsPlan.input_time, CRM_recordsPlan.inputor, CRM_recordsPlan.inputor_name FROM CRM_client RIGHT OUTER JOIN CRM_recordsPlan ON CRM_client.c_flow_id = CRM_recordsPlan.client_flow_id";
            where = where + " and (CRM_recordsPlan.client_flow_id = '" + SqlText(client_flow_id) + "' or CRM_client.c_own_id = '" + SqlText(client_flow_id) + "')";


            // Every clause starts with " and "; the leading " and" is cut off once the list is
            // complete.
            if (rUser + "CS" != "CS")
            {
                where = where + " and (CRM_recordsPlan.rUser like '%" + SqlText(rUser) + "%')";
            }

            if (rDone + "CS" != "CS")
            {
                where = where + " and (rDone = '" + SqlText(rDone) + "')";
            }

            if (rDate_start + "CS" != "CS")
            {
                where = where + " and (CRM_recordsPlan.rDate>='" + SqlText(rDate_start) + "')";
            }

            if (rDate_end + "CS" != "CS")
            {
                where = where + " and (CRM_recordsPlan.rDate<'" + SqlText(rDate_end) + "')";
            }


            
            // The client clause is always added, so this branch always runs. Example: " and (x)"
            // has length 8, so Right(...,4) gives " (x)" and the result is " where  (x)".
            if (where + "CS" != "CS")
            {
                where = " where " + Right(where, where.Length - 4);
            }
            sqlstr = sqlstr + where + " order by CRM_recordsPlan.rDate asc";
            DbConnNameSpace.DbConn myConn = new DbConnNameSpace.DbConn();
            // The whole result is loaded only to count its rows for the pager.
            DataSet myDataSet = myConn.GetDataSet(sqlstr, "menuTable");
            DataTable myTable = myDataSet.Tables["menuTable"];
            AspNetPager1.RecordCount = myTable.Rows.Count;
            AspNetPager1.AlwaysShow = true;
            // The page size must be set before the offset below is worked out from it.
            AspNetPager1.PageSize = show_row;
            
            // The offset is PageSize × (CurrentPageIndex − 1); for example, page 3 at 30 rows
            // gives 60, and the same SQL is then run for that page only.
            DataSet PageDataSet = myConn.GetDataSetPage(sqlstr, AspNetPager1.PageSize * (AspNetPager1.CurrentPageIndex - 1), AspNetPager1.PageSize, "pageTable");
            Repeater1.DataSource = PageDataSet.Tables["pageTable"];
            Repeater1.DataBind();
            // Read after RecordCount and PageSize are set, so PageCount reflects this query; for
            // example, 65 records at 30 per page shows 3 pages.
            AspNetPager1.CustomInfoHTML = String.Format( "当前第{0}/{1}页 共{2}条记录 每页{3}条" , AspNetPager1.CurrentPageIndex , AspNetPager1.PageCount , AspNetPager1.RecordCount , AspNetPager1.PageSize );
        }



        /// <summary>
        /// Builds an inline grey border style from four pixel widths; for example, (1,0,1,0) gives
        /// 1px top and left borders and 0px bottom and right borders.
        /// </summary>
        protected string border_CSS(int top_w, int bottom_w, int left_w, int right_w)
        {
            string border_style = "";
            border_style = "border-top:" + top_w + "px solid #999999;border-bottom:" + bottom_w + "px solid #999999;border-left:" + left_w + "px solid #999999;border-right:" + right_w + "px solid #999999;";
            return border_style;
        }

        /// <summary>
        /// 取左部分字符操作
        /// </summary>
        public static string Left(string param, int length)
        {
            // Substring throws for a null param or a length outside 0..param.Length.
            string result = param.Substring(0, length);
            return result;
        }

        /// <summary>
        /// 取右部分字符操作
        /// </summary> 
        public static string Right(string param, int length)
        {
            // Returns the last length characters and throws if length is negative or larger than
            // param.Length.
            string result = param.Substring(param.Length - length, length);
            return result;
        }


        //获取年月日
        protected string GetDateFormatDay(string info_time)
        {
            // Null or empty input shows an em dash instead of a date.
            if (info_time + "CS" != "CS")
            {
                DateFormatNameSpace.DateFormat df = new DateFormatNameSpace.DateFormat();
                info_time = df.GetDateFormat(info_time);
            }
            else
            {
                info_time = "—";
            }
            return info_time;
        }

        //计算剩余时间

        protected string GetLeftDay(string info_time, string rdone)
        {
            // Counts days left only for plans whose rdone is exactly "0"; null rdone concatenates
            // to "CS" and fails that test.
            string leftday_str = "";
            int leftday_int = 0;
            if ((info_time + "CS" != "CS") && (rdone + "CS" == "0CS"))
            {
                DateTime dt_now = DateTime.Now;
                DateTime dt_plan = Convert.ToDateTime(info_time);
                // Convert.ToInt32 rounds the fractional day count to the nearest whole number
                // (ties to even): 2.6 days gives 3, and 0.4 gives 0.
                leftday_int = Convert.ToInt32((dt_plan - dt_now).TotalDays);
            }
            else
            {
                leftday_int = 0;
            }
            // An open plan due today or overdue (0 or less) is wrapped in bold red HTML; done
            // plans always show a plain 0.
            if (leftday_int <= 0 && (rdone + "CS" == "0CS"))
            {
                leftday_str = "<font color=red><b>" + leftday_int + "</b></font>";
            }
            else
            {
                leftday_str = leftday_int.ToString();
            }
            return leftday_str;
        }



        /// <summary>
        /// Delegates the stored text conversion to HtmlToNtext.GetHtml and returns its result
        /// unchanged.
        /// </summary>
        protected string GetHtml(string info_ntext)
        {
            string content = "";
            HtmlToNtextNameSpace.HtmlToNtext htn = new HtmlToNtextNameSpace.HtmlToNtext();
            content = htn.GetHtml(info_ntext);
            return content;
        }



        /// <summary>
        /// Only the first matching row is used; with no row, the name and department stay empty and
        /// both codes stay at the fallback.
        /// </summary>
        private void get_user_info(string username)
        {
            string select_sql = "select name,userdept,position_all_code,assist_position_all_code from userinf_view where username='" + SqlText(username) + "'";
            DbConnNameSpace.DbConn myConn = new DbConnNameSpace.DbConn();
            DataSet myDataSet = myConn.GetDataSet(select_sql, "menuTable");
            DataTable myTable = myDataSet.Tables["menuTable"];
            if (myTable != null && myTable.Rows.Count > 0)
            {
                user_name = myTable.Rows[0]["name"].ToString();
                user_dept = myTable.Rows[0]["userdept"].ToString();
                user_position_all_code = myTable.Rows[0]["position_all_code"].ToString();
                // A DBNull column becomes "" through ToString, so null and empty codes both get
                // the fallback.
                if (user_position_all_code + "CS" == "CS")
                {
                    user_position_all_code = "jalnevik2015";
                }
                user_assist_position_all_code = myTable.Rows[0]["assist_position_all_code"].ToString();
                if (user_assist_position_all_code + "CS" == "CS")
                {
                    user_assist_position_all_code = "jalnevik2015";
                }

            }
        }

        /// <summary>
        /// Returns 1 when the client row passes any one rule: the client is unprotected ('0'); it
        /// is protected ('1') and owned by this user; the user's name or one of the user's position
        /// codes is in the comma-wrapped edit or check lists; or the owner's position code begins
        /// with one of the user's codes plus at least one more character.
        /// </summary>
        private int get_client_info_view_popedom(string client_id)
        {
            int client_info_view_popedom = 0;
            // The '%,value,%' patterns only match list entries that have a comma on both sides, so
            // the stored lists must start and end with commas. The right joins keep the client row
            // even when its owner has no user or position row.
            string select_sql = "SELECT CRM_client.cid FROM mis_position RIGHT OUTER JOIN userinf ON mis_position.inner_id = userinf.position_inner_id RIGHT OUTER JOIN CRM_client ON userinf.username = CRM_client.cUsername where CRM_client.cid='" + SqlText(client_id)
            + "' and (CRM_client.client_protect_status='0' or (CRM_client.client_protect_status='1' and CRM_client.cUsername='" + SqlText(user_username) + "') or CRM_client.edit_username like '%," + SqlText(user_username)
            + ",%' or CRM_client.edit_position_code like '%," + SqlText(user_position_all_code) + ",%' or CRM_client.edit_position_code like '%," + SqlText(user_assist_position_all_code) + ",%' or CRM_client.check_username like '%," + SqlText(user_username)
            + ",%' or CRM_client.check_position_code like '%," + SqlText(user_position_all_code) + ",%' or CRM_client.check_position_code like '%," + SqlText(user_assist_position_all_code) + ",%' or mis_position.position_all_code like '" + SqlText(user_position_all_code)
            + "_%' or mis_position.position_all_code like '" + SqlText(user_assist_position_all_code) + "_%')";
            DbConnNameSpace.DbConn myConn = new DbConnNameSpace.DbConn();
            DataSet myDataSet = myConn.GetDataSet(select_sql, "menuTable");
            DataTable myTable = myDataSet.Tables["menuTable"];
            // One matching row is enough; the query can only return rows for the given client id.
            if (myTable.Rows.Count > 0)
            {
                client_info_view_popedom = 1;
            }
            return client_info_view_popedom;
        }

        /// <summary>
        /// Doubles single quotes for use inside SQL string literals: a'b becomes a''b. Null is
        /// returned as null, which then concatenates as an empty string.
        /// </summary>
        private static string SqlText(string value)
        {
            if (value == null)
            {
                return null;
            }
            return value.Replace("'", "''");
        }
    }
