/*
 * Lists applications stored in drp_weixin_client_apply as a filterable, paged table, with buttons
 * on each row to open an audit page or void the entry. Each request runs Page_Load, which builds
 * the header and panel markup and checks a permission code. It then calls searchOrders, which
 * reads the posted filters and assembles a WHERE clause. That query runs twice: once to count all
 * matching rows for the pager, and once to fetch only the current page into Repeater1. The
 * ASP.mis_new_drp_client_apply_aspx class builds the control tree, and its render method writes
 * the form's children by position. For that reason, the order in which controls are added to form1
 * must match the indexes the renderer uses.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Caching;
using System.Web.Profile;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Transactions;
using System.Web.DynamicData;


/// <summary>
/// Holds the search logic and the row helpers that the templates call. Implementing
/// IRequiresSessionState gives each request access to session state.
/// </summary>
public class MIS_new_drp_client_apply : System.Web.UI.Page, System.Web.SessionState.IRequiresSessionState
{
    /// <summary>
    /// searchOrders reads every filter from Request.Form by the input's name. Of these fields, only
    /// showRow, check_status and lookfor are written to, and only to echo defaults back into the
    /// rendered form.
    /// </summary>
    protected System.Web.UI.HtmlControls.HtmlInputText client_name;
    protected System.Web.UI.HtmlControls.HtmlInputText client_contract_phone;
    protected System.Web.UI.HtmlControls.HtmlInputText client_contract_name;
    protected System.Web.UI.HtmlControls.HtmlSelect check_status;
    protected System.Web.UI.HtmlControls.HtmlInputHidden lookfor;
    protected System.Web.UI.HtmlControls.HtmlInputText showRow;
    protected System.Web.UI.WebControls.Repeater Repeater1;
    protected Wuqi.Webdiyer.AspNetPager AspNetPager1;
    protected System.Web.UI.HtmlControls.HtmlForm form1;
    
    /// <summary>
    /// Page_Load fills these five strings, and __Renderform1 writes them into the output as they
    /// are, so each must already hold finished HTML.
    /// </summary>
    protected string index_top_content = "";             //上栏背景色
    protected string search_term_up_content = "";        //搜索条件上栏背景色
    protected string search_term_down_content = "";      //搜索条件下栏背景色
    protected string search_result_up_content = "";      //搜索结果上栏背景色
    protected string search_result_down_content = "";    //搜索结果下栏背景色
    /// <summary>
    /// Casts the request's profile, so it only works when the configured profile type is
    /// DefaultProfile.
    /// </summary>
    protected DefaultProfile Profile
    {
        get { return ((DefaultProfile)(this.Context.Profile)); }
    }
    /// <summary>
    /// Casts the running application object to the site's global class, which this typed access
    /// depends on.
    /// </summary>
    protected ASP.global_asax ApplicationInstance
    {
        get
        {
            return ((ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
    
    /// <summary>
    /// Runs on every request, postbacks included, and always before the pager's PageChanged handler
    /// fires.
    /// </summary>
    protected void Page_Load(object sender, System.EventArgs e)
    {
        BackGroundNameSpace.BackGround backGround = new BackGroundNameSpace.BackGround();
        index_top_content = backGround.Index_top("微信用户实名认证", "当前位置：DRP->&nbsp;微信管理", "8568", "", "");
        search_term_up_content = backGround.Search_term_up("查询条件");
        search_term_down_content = backGround.Search_term_down();
        search_result_up_content = backGround.Search_result_up("查询结果", "");
        search_result_down_content = backGround.Search_result_down();
        
        UserPopedomNameSpace.UserPopedom popedom = new UserPopedomNameSpace.UserPopedom();
        // The permission code string is passed as given. Any result below 1 counts as no access.
        int popedom_status = popedom.Get_userpopedom("23.102158");
        // This method does not return after the block, so searchOrders still runs unless GetHtmEnd
        // stops the response itself.
        if (popedom_status < 1)
        {
            HtmEndNameSpace.HtmEnd htmEnd = new HtmEndNameSpace.HtmEnd();
            htmEnd.GetHtmEnd("你未被授权访问本页面，如有需要请联系你的主管领导解决！23.102158微信用户实名认证");
        }
        
        searchOrders();
    }

    //分页，模糊查询
    private void searchOrders()
    {
        FilterWordNameSpace.FilterWord filterword = new FilterWordNameSpace.FilterWord();
       
        // This value is empty on a first visit and "yes" on any postback, because the hidden field
        // is set to "yes" further down.
        string lookfor_value = Request.Form["lookfor"];
        int showRow_value;
        // If parsing fails, showRow_value is 0, so the check below applies. For example, "abc"
        // gives 0 and becomes 30, while "50" stays 50.
        int.TryParse(Request.Form["showRow"], out showRow_value);
        if (showRow_value + "" == "" || showRow_value < 1)
        {
            showRow_value = 30;
            showRow.Value = "30";
        }
        
        //获取传过来的值
        string check_status_value = Request.Form["check_status"];
        // The default applies only when neither a status nor the lookfor marker was posted, which
        // means a first visit. That first visit lists only unaudited rows ("0"). On a later
        // postback, choosing the empty "全部" option keeps the status empty, so no status filter is
        // added.
        if (check_status_value + "" == "" && lookfor_value + "" == "")
        {
            check_status_value = "0";
            check_status.Value = "0";
        }
        
        // Writing "yes" back means the next postback carries the marker. That stops the status
        // default above from overriding a deliberate "全部" choice.
        lookfor.Value = "yes";
        // The three text filters pass through GetFilterWord before being placed in LIKE patterns.
        // check_status is not filtered; instead its single quotes are doubled where it is used.
        string client_name_value = filterword.GetFilterWord(Request.Form["client_name"]);
        string client_contract_phone_value = filterword.GetFilterWord(Request.Form["client_contract_phone"]);
        string client_contract_name_value = filterword.GetFilterWord(Request.Form["client_contract_name"]);
        string sqlwhere;
        // This SELECT is the base for both the counting query and the paged query.
        string query = "SELECT * from drp_weixin_client_apply";
        sqlwhere = "";

        // Each clause starts with " and ", and the leading connector is removed once all clauses
        // are joined.
        if (client_name_value + "" != "")
        {
            sqlwhere = sqlwhere + " and (client_name like '%" + client_name_value + "%')";
        }
        if (client_contract_phone_value + "" != "")
        {
            sqlwhere = sqlwhere + " and (client_contract_phone like '%" + client_contract_phone_value + "%')";
        }
        if (client_contract_name_value + "" != "")
        {
            sqlwhere = sqlwhere + " and (client_contract_name like '%" + client_contract_name_value + "%')";
        }
        if (check_status_value + "" != "") 
        {
            // This clause has no leading space, yet the four-character trim still works. If it
            // comes first, "and " is removed; if it comes after another clause, the missing space
            // only joins it to the previous closing parenthesis.
            sqlwhere = sqlwhere + "and check_status = '" + check_status_value.Replace("'", "''") + "'";
        }

        if (sqlwhere + "" != "")
        {
            // Right(s, s.Length - 4) drops the first four characters. For example, " and
            // (client_name like '%ab%')" becomes " (client_name like '%ab%')". A status-only
            // filter "and check_status = '0'" becomes "check_status = '0'".
            sqlwhere = " where " + Right(sqlwhere, sqlwhere.Length - 4) + "";
        }

        // With only the default status, the final text is "SELECT * from drp_weixin_client_apply
        // where check_status = '0' order by id  desc".
        sqlwhere = query + sqlwhere + " order by id  desc";

        DbConnNameSpace.DbConn conn = new DbConnNameSpace.DbConn();
        // This loads every matching row, but the rows are used only for their count, which drives
        // the pager.
        DataSet ds = conn.GetDataSet(sqlwhere, "menuTable");
        System.Data.DataTable dt = ds.Tables["menuTable"];

        // RecordCount, together with PageSize, decides PageCount and the last page the pager
        // offers.
        AspNetPager1.RecordCount = dt.Rows.Count;
        AspNetPager1.AlwaysShow = true;
        // This overrides the PageSize of 12 set when the pager is built, so the posted showRow
        // value wins.
        AspNetPager1.PageSize = showRow_value;

        // The start offset is PageSize * (CurrentPageIndex - 1). On page 3 with 30 rows per page,
        // this skips 60 rows and fetches 30. The same ordered SQL as the count is used, so both
        // queries see the same rows.
        DataSet ds1 = conn.GetDataSetPage(sqlwhere, AspNetPager1.PageSize * (AspNetPager1.CurrentPageIndex - 1), AspNetPager1.PageSize, "pageTable");
        Repeater1.DataSource = ds1.Tables["pageTable"];
        Repeater1.DataBind();
        // The text reads "page current/total, total records, rows per page", using the values just
        // set on the pager.
        AspNetPager1.CustomInfoHTML = string.Format("当前第{0}/{1}页 共{2}条记录 每页{3}条", AspNetPager1.CurrentPageIndex, AspNetPager1.PageCount, AspNetPager1.RecordCount, AspNetPager1.PageSize);
    }

    /// <summary>
    /// Wired to the pager's PageChanged event when the pager is built. It rebinds the list using
    /// the newly selected page index.
    /// </summary>
    protected void AspNetPager1_PageChanged(object sender, System.EventArgs e)
    {
        searchOrders();
    }

    protected string DateFormatDay(string info_time)
    {
        DateFormatNameSpace.DateFormat dateformat = new DateFormatNameSpace.DateFormat();
        info_time = dateformat.GetDateFormat(info_time);
        return info_time;
    }

    /// <summary>
    /// Turns a check_status value into coloured markup. Empty or "0" shows red 未审, "1" shows green
    /// 已审, and anything else shows 作废.
    /// </summary>
    protected string status_color(string info)
    {
        // A database null reaches here as an empty string, because DBNull.ToString() returns "",
        // so it is treated the same as "0".
        if (info + "" == "" || info + "" == "0")
        {
            return "<font color=\"red\">未审</font>";
        }
        else if (info + "" == "1")
        {
            return "<font color=\"green\">已审</font>";
        }
        else 
        {
            // Every other value, including the dropdown's "4", is labelled as voided.
            return "<font color=\"gary\">作废</font>";
        }
    }
    /// <summary>
    /// Returns " disabled" for the audit button unless the row is still unaudited (empty or "0").
    /// Only pending rows can be opened for audit.
    /// </summary>
    protected string status_disabled(string info)
    {
        if (info + "" == "" || info + "" == "0")
        {
            return "";
        }
        else 
        {
            return " disabled";
        }
    }
    /// <summary>
    /// The void button stays enabled only when check_status is exactly "1". For example, "0" gives
    /// " disabled", and "4" also gives " disabled".
    /// </summary>
    protected string delete_disabled(string info)
    {
        if (info + "" == "1")
        {
            return "";
        }
        else 
        {
            return " disabled";
        }
    }    
    /// <summary>
    /// Returns the first length characters. Substring throws ArgumentOutOfRangeException if length
    /// is negative or longer than param.
    /// </summary>
    public static string Left(string param, int length)
    {
        string result = param.Substring(0, length);
        return result;
    }
    /// <summary>
    /// Returns the last length characters; for example, Right("abcdef", 4) gives "cdef". It throws
    /// if length is negative or longer than param.
    /// </summary>
    public static string Right(string param, int length)
    {
        string result = param.Substring(param.Length - length, length);
        return result;
    }
}
namespace ASP {
    /// <summary>
    /// The page type the runtime creates for ~/MIS/new_drp/client_apply.aspx. It adds the control
    /// tree and form rendering to the base class and acts as the request handler.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class mis_new_drp_client_apply_aspx : global::MIS_new_drp_client_apply, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static flag shared by all instances. After the first constructor loads the string
        /// resource and the dependency list, later instances skip that work.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the page's markup text. FrameworkInitialize points each instance at it, and
        /// resource-based literals read slices from it.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped list of the .aspx file and its code file. It is attached to each instance in
        /// FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Sets the virtual path on every instance, and fills the static resource and dependency
        /// fields only while __initialized is false.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public mis_new_drp_client_apply_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/MIS/new_drp/client_apply.aspx";
            if ((global::ASP.mis_new_drp_client_apply_aspx.@__initialized == false)) {
                global::ASP.mis_new_drp_client_apply_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/MIS/new_drp/client_apply.aspx";
                dependencies[1] = "~/MIS/new_drp/client_apply.aspx.cs";
                global::ASP.mis_new_drp_client_apply_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.mis_new_drp_client_apply_aspx.@__initialized = true;
            }
            // Sets the request's script time limit, in seconds, each time an instance is created.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Creates the name filter box. Its Name must stay "client_name" because searchOrders reads
        /// Request.Form["client_name"].
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText @__BuildControlclient_name() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.client_name = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            @__ctrl.Name = "client_name";
            @__ctrl.ID = "client_name";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:99%;");
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the phone filter box. Its posted name must match the Request.Form key
        /// searchOrders reads.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText @__BuildControlclient_contract_phone() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.client_contract_phone = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            @__ctrl.Name = "client_contract_phone";
            @__ctrl.ID = "client_contract_phone";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:99%;");
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the contact filter box. Its posted name must match the Request.Form key
        /// searchOrders reads.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText @__BuildControlclient_contract_name() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.client_contract_name = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            @__ctrl.Name = "client_contract_name";
            @__ctrl.ID = "client_contract_name";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:99%;");
            return @__ctrl;
        }
        
        /// <summary>
        /// The "全部" option posts an empty value. Once the lookfor marker is present, that adds no
        /// status clause at all.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control2() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "";
            @__ctrl.Text = "全部";
            return @__ctrl;
        }
        
        /// <summary>
        /// Pre-selected, matching the "0" default that searchOrders applies on a first visit.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control3() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "0";
            @__ctrl.Selected = true;
            @__ctrl.Text = "未审";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control4() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "1";
            @__ctrl.Text = "已审";
            return @__ctrl;
        }
        
        /// <summary>
        /// The voided status posts "4". Any status other than empty, "0" or "1" is displayed as 作废
        /// in the rows.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control5() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "4";
            @__ctrl.Text = "作废";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the status dropdown and adds its four options in display order: all, unaudited,
        /// audited, voided.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlSelect @__BuildControlcheck_status() {
            System.Web.UI.HtmlControls.HtmlSelect @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlSelect();
            this.check_status = @__ctrl;
            @__ctrl.Name = "check_status";
            @__ctrl.ID = "check_status";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:99%;");
            System.Web.UI.WebControls.ListItem @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.WebControls.ListItem @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control3();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.WebControls.ListItem @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.WebControls.ListItem @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control5();
            @__parser.AddParsedSubObject(@__ctrl5);
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the hidden lookfor field, which carries the "yes" marker that searchOrders
        /// writes back.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControllookfor() {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            this.lookfor = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            @__ctrl.ID = "lookfor";
            @__ctrl.Name = "lookfor";
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the rows-per-page box. Its browser-side onchange resets bad input to 30, and
        /// searchOrders repeats the same fallback on the server.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText @__BuildControlshowRow() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.showRow = @__ctrl;
            @__ctrl.Name = "showRow";
            @__ctrl.ID = "showRow";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            @__ctrl.Size = 2;
            @__ctrl.MaxLength = 4;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:40px;");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onchange", "javascript:if(!isnumeric(this.value,0)){this.value=30};if(this.value==\'\' || this" +
                    ".value<0){this.value=30;};");
            return @__ctrl;
        }
        
        /// <summary>
        /// Header template. It adds one literal holding the first slice of the markup resource,
        /// starting at 0 with length 1071.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control6(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(0, 1071, false));
        }
        
        /// <summary>
        /// Row template control with 11 static strings and 10 bound slots. Static string i is
        /// written before bound slot i, and the last static string closes the row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.DataBoundLiteralControl @__BuildControl__control8() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(11, 10);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "\r\n    <tr style=\"background-color:#FFFFFF;\" onmouseover=\"javascript:this.style.ba" +
                    "ckground=\'#CCE2F5\';\" onmouseout=\"javascript:this.style.background=\'#FFFFFF\';\">    " +
                    "   \r\n        <td style=\"height:24px;text-align:center;\" nowrap=\"nowrap\">");
            @__ctrl.SetStaticString(1, "</td>\r\n        <td style=\"height:24px;text-align:center;\" nowrap=\"nowrap\">");
            @__ctrl.SetStaticString(2, "</td>\r\n        <td style=\"height:24px;text-align:center;\" nowrap=\"nowrap\">");
            @__ctrl.SetStaticString(3, "</td>\r\n        <td style=\"height:24px;text-align:center;\" nowrap=\"nowrap\">");
            @__ctrl.SetStaticString(4, "</td>\r\n        <td style=\"height:24px;text-align:center;\" nowrap=\"nowrap\">");
            @__ctrl.SetStaticString(5, "</td>\r\n        <td style=\"height:24px;text-align:center;\" nowrap=\"nowrap\">");
            @__ctrl.SetStaticString(6, "</td>\r\n        <td style=\"height:24px;text-align:center;\" nowrap=\"nowrap\"><input typ" +
                    "e=\"button\" value=\"审 核\" class=\"button_60px\" onmouseout = \"this.style.backgroundPosi" +
                    "tion = \'0 0\';\" onmouseover=\"this.style.backgroundPosition = \'0 -21px\';\" onclick="+
                    "\"javascript:window.open(\'client_apply_check.aspx?id=");
            @__ctrl.SetStaticString(7, "\');return false;\" ");
            @__ctrl.SetStaticString(8, " />&nbsp;<input type=\"button\" value=\"作 废\" class=\"button_60px\" onmouseout = \"thi" +
                    "s.style.backgroundPosition = \'0 0\';\" onmouseover=\"this.style.backgroundPosition = " +
                    "\'0 -21px\';\" onclick=\"javascript:delete_apply(\'");
            @__ctrl.SetStaticString(9, "\');return false;\" ");
            @__ctrl.SetStaticString(10, " /></td>\r\n    </tr>\r\n");
            // Bound values are filled in each time a Repeater item data-binds this control.
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control8);
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the 10 slots from the current item's row. Slots 0 to 4 are HTML-encoded column
        /// text. Slot 5 is status markup, and slots 7 and 9 are disabled attributes. Slots 6 and 8
        /// place the row id into the audit link and into the void call.
        /// </summary>
        public void @__DataBind__control8(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            System.Web.UI.WebControls.RepeaterItem Container;
            Container = ((System.Web.UI.WebControls.RepeaterItem)(@__ctrl.BindingContainer));
            // Eval reads the named column from the data row bound to the current Repeater item.
            @__ctrl.SetDataBoundString(0, System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(this.Eval("client_name"), System.Globalization.CultureInfo.CurrentCulture)));
            @__ctrl.SetDataBoundString(1, System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(this.Eval("client_contract_name"), System.Globalization.CultureInfo.CurrentCulture)));
            @__ctrl.SetDataBoundString(2, System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(this.Eval("client_contract_phone"), System.Globalization.CultureInfo.CurrentCulture)));
            @__ctrl.SetDataBoundString(3, System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(this.Eval("client_address"), System.Globalization.CultureInfo.CurrentCulture)));
            @__ctrl.SetDataBoundString(4, System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(this.Eval("open_id"), System.Globalization.CultureInfo.CurrentCulture)));
            // The status label is inserted without encoding, because status_color returns HTML
            // that must render as such.
            @__ctrl.SetDataBoundString(5, System.Convert.ToString(this.status_color(this.Eval("check_status").ToString()) ?? "", System.Globalization.CultureInfo.CurrentCulture));
            // The id ends up as the query value in client_apply_check.aspx?id=, which opens in a
            // new window.
            @__ctrl.SetDataBoundString(6, System.Convert.ToString(this.Eval("id"), System.Globalization.CultureInfo.CurrentCulture));
            // Placed right after the audit button's onclick attribute, so an empty string leaves
            // the button enabled.
            @__ctrl.SetDataBoundString(7, System.Convert.ToString(this.status_disabled(this.Eval("check_status").ToString()) ?? "", System.Globalization.CultureInfo.CurrentCulture));
            // The id becomes the quoted argument to the page script function delete_apply.
            @__ctrl.SetDataBoundString(8, System.Convert.ToString(this.Eval("id"), System.Globalization.CultureInfo.CurrentCulture));
            @__ctrl.SetDataBoundString(9, System.Convert.ToString(this.delete_disabled(this.Eval("check_status").ToString()) ?? "", System.Globalization.CultureInfo.CurrentCulture));
        }
        
        /// <summary>
        /// Item template. A new bound row control is created for every item the Repeater renders.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control7(System.Web.UI.Control @__ctrl) {
            System.Web.UI.DataBoundLiteralControl @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control8();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl2);
        }
        
        /// <summary>
        /// Builds the "no data found" label that appears in the footer.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControl__control10() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            @__ctrl.TemplateControl = this;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lbmessage";
            @__ctrl.Text = "未查到相关的数据！";
            @__ctrl.Height = System.Web.UI.WebControls.Unit.Pixel(30);
            @__ctrl.ForeColor = System.Drawing.Color.Red;
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Medium;
            @__ctrl.Font.Bold = true;
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBinding__control10);
            return @__ctrl;
        }
        
        /// <summary>
        /// Hides the label whenever the Repeater has at least one item.
        /// </summary>
        public void @__DataBinding__control10(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.Label)(sender));
            System.Web.UI.WebControls.RepeaterItem Container;
            Container = ((System.Web.UI.WebControls.RepeaterItem)(@__ctrl.BindingContainer));
            // The footer binds after all items, so Items.Count already reflects the current page.
            // An empty page shows the message.
            @__ctrl.Visible = bool.Parse((this.Repeater1.Items.Count == 0).ToString());
        }
        
        /// <summary>
        /// Footer template. It closes the results table and wraps the no-data label in a 40px-high
        /// block.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control9(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(" " +
                        "\r\n</table>\r\n<div style=\"height:40px;line-height:40px;\">\r\n"));
            System.Web.UI.WebControls.Label @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control10();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(" " +
                        "\r\n</div>\r\n"));
        }
        
        /// <summary>
        /// Builds Repeater1 with its header, item and footer templates. searchOrders supplies its
        /// data.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Repeater @__BuildControlRepeater1() {
            System.Web.UI.WebControls.Repeater @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Repeater();
            this.Repeater1 = @__ctrl;
            @__ctrl.HeaderTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control6));
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control7));
            @__ctrl.FooterTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control9));
            @__ctrl.ID = "Repeater1";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the pager with its labels and styles. The PageSize of 12 here is replaced on
        /// every request by searchOrders.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Wuqi.Webdiyer.AspNetPager @__BuildControlAspNetPager1() {
            Wuqi.Webdiyer.AspNetPager @__ctrl;
            @__ctrl = new Wuqi.Webdiyer.AspNetPager();
            this.AspNetPager1 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "AspNetPager1";
            @__ctrl.CssClass = "paginator";
            @__ctrl.CurrentPageButtonClass = "cpb";
            @__ctrl.AlwaysShow = true;
            @__ctrl.FirstPageText = "首页";
            @__ctrl.LastPageText = "尾页";
            @__ctrl.NextPageText = "下一页";
            @__ctrl.PageSize = 12;
            @__ctrl.PrevPageText = "上一页";
            @__ctrl.ShowCustomInfoSection = Wuqi.Webdiyer.ShowCustomInfoSection.Left;
            @__ctrl.CustomInfoTextAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
            @__ctrl.SubmitButtonText = "Go";
            @__ctrl.SubmitButtonClass = "submitBtn";
            @__ctrl.ShowPageIndexBox = Wuqi.Webdiyer.ShowPageIndexBox.Always;
            @__ctrl.ShowPageIndex = false;
            @__ctrl.LayoutType = Wuqi.Webdiyer.LayoutType.Div;
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(" "));
            // Routes page clicks to AspNetPager1_PageChanged, which reruns the search.
            @__ctrl.PageChanged += new System.EventHandler(this.AspNetPager1_PageChanged);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds form1. Children are added in a fixed order, 0 through 7, and __Renderform1 relies
        /// on that order to render each one by index.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl2;
            @__ctrl2 = this.@__BuildControlclient_name();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl3;
            @__ctrl3 = this.@__BuildControlclient_contract_phone();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl4;
            @__ctrl4 = this.@__BuildControlclient_contract_name();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.HtmlControls.HtmlSelect @__ctrl5;
            @__ctrl5 = this.@__BuildControlcheck_status();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl6;
            @__ctrl6 = this.@__BuildControllookfor();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl7;
            @__ctrl7 = this.@__BuildControlshowRow();
            @__parser.AddParsedSubObject(@__ctrl7);
            System.Web.UI.WebControls.Repeater @__ctrl8;
            @__ctrl8 = this.@__BuildControlRepeater1();
            @__parser.AddParsedSubObject(@__ctrl8);
            Wuqi.Webdiyer.AspNetPager @__ctrl9;
            @__ctrl9 = this.@__BuildControlAspNetPager1();
            @__parser.AddParsedSubObject(@__ctrl9);
            // Replaces form1's default child rendering, so only __Renderform1 decides the markup
            // and where each child appears.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the form body. The fixed markup, the five background strings and two resource
        /// slices surround the children, rendered by index. Those indexes are 0 name, 1 phone, 2
        /// contact, 3 status, 4 lookfor, 5 showRow, 6 Repeater1 and 7 the pager.
        /// </summary>
        private void @__Renderform1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n");
            @__w.Write(index_top_content);
            @__w.Write("\r\n");
            @__w.Write(search_term_up_content);
            // Resource slices are taken as offset and length, and they follow one another: the
            // header takes 0 to 1071, this call takes 1071 to 1440, the next takes 1440 to 1719,
            // and the page prefix starts at 1719.
            this.WriteUTF8ResourceString(@__w, 1071, 369, false); parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("</td>\r\n    <td style=\"width:8%;height:24px;background-color:#DDDDDD;text-align:cen" +
                    "ter;font-weight:bold;\">手机号码：</td>\r\n  \t<td style=\"width:12%;height:24px;b" +
                    "ackground-color:#FFFFFF;\">");
            parameterContainer.Controls[1].RenderControl(@__w);
            @__w.Write("</td>\r\n    <td style=\"width:8%;height:24px;background-color:#DDDDDD;text-align:cen" +
                    "ter;font-weight:bold;\">联系人：</td>\r\n  \t<td style=\"width:12%;height:24px;bac" +
                    "kground-color:#FFFFFF;\">");
            parameterContainer.Controls[2].RenderControl(@__w);
            @__w.Write("</td>\r\n  \t<td style=\"width:8%;height:24px;background-color:#DDDDDD;text-align:cent" +
                    "er;font-weight:bold;\">状态：</td>\r\n  \t<td style=\"width:10%;height:24px;background-" +
                    "color:#FFFFFF;\">\r\n        ");
            parameterContainer.Controls[3].RenderControl(@__w);
            @__w.Write("\r\n    </td>\r\n    <td style=\"width:18%;height:24px;background-color:#DDDDDD;text-" +
                    "align:center;\">\r\n        ");
            parameterContainer.Controls[4].RenderControl(@__w);
            @__w.Write("\r\n        显示");
            parameterContainer.Controls[5].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 1440, 279, false);
            @__w.Write(search_term_down_content);
            @__w.Write("\r\n\r\n");
            @__w.Write(search_result_up_content);
            @__w.Write("\r\n<!--     表的内容      -->\r\n");
            parameterContainer.Controls[6].RenderControl(@__w);
            @__w.Write("\r\n\r\n<table cellpadding=\"0\" cellspacing=\"0\" align=\"right\" width=\"500px\" class=\"" +
                    "border\"> <tr> <td align=\"left\"> ");
            parameterContainer.Controls[7].RenderControl(@__w);
            @__w.Write(" </td> </tr> </table>\r\n\r\n");
            @__w.Write(search_result_down_content);
            @__w.Write("\r\n");
        }
        
        /// <summary>
        /// Assembles the page: a leading resource literal starting at offset 1719, then form1, then
        /// a hidden iframe and the closing body and html tags.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(mis_new_drp_client_apply_aspx @__ctrl) {
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(1719, 2201, false));
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2;
            @__ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<iframe width=\"200\" height=\"200" +
                        "\" src=\"\" id=\"hidden_iframe2\" name=\"hidden_iframe2\" style=\"display:none;\" bor" +
                        "der=\"0\"></iframe>\r\n</body>\r\n</html>\r\n"));
        }
        
        /// <summary>
        /// The order matters. The string resource pointer must be set before the tree is built,
        /// because resource-based literals read from it.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Points this instance at the shared markup text that the constructor loaded.
            this.SetStringResourcePointer(global::ASP.mis_new_drp_client_apply_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.mis_new_drp_client_apply_aspx.@__fileDependencies);
            // Turns on request validation for form, query string and cookie values that are read
            // after this point.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed hash that identifies this page type's control layout.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1212459655;
        }
        
        /// <summary>
        /// Handles the request through the base Page pipeline without changes.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

namespace __ASP {
    using System;
    using System.Globalization;
    using System.Web;
    using System.Web.Caching;
    using System.Web.Profile;
    using System.Web.SessionState;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    // 注意: 此类型已由其他编译器从添加到编译器元数据的信息中生成。
    // 例如，在这次之前此文件的任何更改将丢失。
    internal class FastObjectFactory_app_web_client_apply_aspx_a8bd7bb1 {
        
        /// <summary>
        /// The private constructor stops instances from being created; only the static member is
        /// used.
        /// </summary>
        private FastObjectFactory_app_web_client_apply_aspx_a8bd7bb1() {
        }
        
        // 注意: 此成员已由其他编译器从添加到编译器元数据的信息中生成。
        // 例如，在这次之前任何对此成员的更改将丢失。
        private static object Create_ASP_mis_new_drp_client_apply_aspx() {
            // Creates a new page instance directly for each request that needs one.
            return new ASP.mis_new_drp_client_apply_aspx();
        }
    }
}
