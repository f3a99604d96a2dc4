/*
 * Builds and renders a searchable list of client visit records and their follow-up state. The page
 * has a filter form of text boxes, drop-downs, date boxes and a row-count box. A Repeater turns
 * each bound record into a twelve-column table row, its footer shows a "no data" message when
 * nothing is bound, and a pager sends page changes to a handler in the base class.
 * FrameworkInitialize points the page at a shared string resource and then builds the control
 * tree, storing each named control in an inherited field of the same name so base-class code can
 * reach it. Render delegates interleave fixed markup, resource slices, base-class strings and
 * child controls picked by position, so the order children are added and the Controls indexes used
 * while rendering must stay in step.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Web.SessionState;
    using System.Data.Sql;
    using System.Web.Configuration;
    using System.Security.Cryptography;
    
    
    /// <summary>
    /// Page handler for ~/MIS/crm/client_trace_follow_up.aspx. The three static fields below are
    /// shared by every instance in the application domain: the first constructor that finds them
    /// unset fills them, and later instances reuse them.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class mis_crm_client_trace_follow_up_aspx : global::MIS_crm_client_trace_follow_up, System.Web.IHttpHandler {
        
        /// <summary>
        /// Becomes true only after both the string resource and the dependency list have been
        /// stored, so later constructors skip loading them again.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// The page's string resource. Rendering and tree building write byte slices of it by
        /// offset and length, and FrameworkInitialize hands it to each instance before any slice is
        /// read.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped form of the two-file dependency list built in the constructor;
        /// FrameworkInitialize attaches it to every instance.
        /// </summary>
        private static object @__fileDependencies;

        /// <summary>
        /// Sets the app-relative path on each instance, loads the shared resource and dependency
        /// list only on the first construction, then sets the script timeout for the current
        /// request.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public mis_crm_client_trace_follow_up_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/MIS/crm/client_trace_follow_up.aspx";
            if ((global::ASP.mis_crm_client_trace_follow_up_aspx.@__initialized == false)) {
                global::ASP.mis_crm_client_trace_follow_up_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/MIS/crm/client_trace_follow_up.aspx";
                dependencies[1] = "~/MIS/crm/client_trace_follow_up.aspx.cs";
                // Both the markup file and its code file are listed, so a change to either counts
                // as a change to this page.
                global::ASP.mis_crm_client_trace_follow_up_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.mis_crm_client_trace_follow_up_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds; this runs on every construction, not only the
            // first, so each request gets the value 30000000.
            this.Server.ScriptTimeout = 30000000;
        }

        /// <summary>
        /// Creates the free-text filter box c_flow_id and stores it in the inherited field before
        /// setting attributes, so the field and the tree hold the same instance. It is rendered at
        /// Controls[0] of form1, in the first filter cell.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText @__BuildControlc_flow_id() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.c_flow_id = @__ctrl;
            @__ctrl.Name = "c_flow_id";
            @__ctrl.ID = "c_flow_id";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");
            // Starts empty when the tree is built; on a postback the posted value is loaded into
            // the control later in the life cycle, so a typed filter survives the round trip.
            @__ctrl.Value = "";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:99%;");
            return @__ctrl;
        }
        
        /// <summary>
        /// Client-name filter box, built the same way as c_flow_id and rendered at Controls[1]
        /// under the label 客户名称.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText @__BuildControlcCompany() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.cCompany = @__ctrl;
            @__ctrl.Name = "cCompany";
            @__ctrl.ID = "cCompany";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");
            @__ctrl.Value = "";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:99%;");
            return @__ctrl;
        }
        
        /// <summary>
        /// Visit-contact filter box, rendered at Controls[2] under the label 拜访对象.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText @__BuildControlcontact_name_list() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.contact_name_list = @__ctrl;
            @__ctrl.Name = "contact_name_list";
            @__ctrl.ID = "contact_name_list";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");
            @__ctrl.Value = "";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:99%;");
            return @__ctrl;
        }
        
        /// <summary>
        /// Visitor filter (拜访人), rendered at Controls[3]. It is read-only, so it cannot be typed
        /// into. Clicking it opens a 450×350 window on ../function/add_user.asp, and the query
        /// string carries the names cUse, cUsername and form1. The clear icon written after it
        /// blanks this box and the hidden cUsername field together.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText @__BuildControlcUse() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.cUse = @__ctrl;
            @__ctrl.Name = "cUse";
            @__ctrl.ID = "cUse";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "cursor:pointer;width:99%;");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("readonly", "readonly");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onclick", "javascript:window.open(\'../function/add_user.asp?object_name=cUse&object_username=c" +
                    "Username&form_name=form1\',\'\',\'toolbar=no,scrollbars=yes,resizable=1,menubar=n" +
                    "o,width=450,height=350\')");
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden companion of cUse, rendered at Controls[4] right after the clear icon. Its ID
        /// must stay cUsername because both the popup's query string and the clear icon's script
        /// refer to that name.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControlcUsername() {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            this.cUsername = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            @__ctrl.Name = "cUsername";
            @__ctrl.ID = "cUsername";
            return @__ctrl;
        }
        
        /// <summary>
        /// Visit-method drop-down (拜访方式), rendered at Controls[5]. Size 1 makes it a single-line
        /// drop-down, and this method adds no options to it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlSelect @__BuildControlrKind() {
            System.Web.UI.HtmlControls.HtmlSelect @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlSelect();
            this.rKind = @__ctrl;
            @__ctrl.Size = 1;
            @__ctrl.Name = "rKind";
            @__ctrl.ID = "rKind";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:99%;");
            return @__ctrl;
        }
        
        /// <summary>
        /// Visit-purpose drop-down (拜访目的), rendered at Controls[6]. Like rKind, it is built with no
        /// options.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlSelect @__BuildControlrType() {
            System.Web.UI.HtmlControls.HtmlSelect @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlSelect();
            this.rType = @__ctrl;
            @__ctrl.Size = 1;
            @__ctrl.Name = "rType";
            @__ctrl.ID = "rType";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:99%;");
            return @__ctrl;
        }
        
        /// <summary>
        /// Visit-result drop-down (拜访成效), rendered at Controls[7]. Like rKind, it is built with no
        /// options.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlSelect @__BuildControlrResult() {
            System.Web.UI.HtmlControls.HtmlSelect @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlSelect();
            this.rResult = @__ctrl;
            @__ctrl.Size = 1;
            @__ctrl.Name = "rResult";
            @__ctrl.ID = "rResult";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:99%;");
            return @__ctrl;
        }
        
        /// <summary>
        /// First status option, with an empty value and the label "请选择" (please choose). Choosing
        /// it posts an empty string for record_status.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control2() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "";
            @__ctrl.Text = "请选择";
            return @__ctrl;
        }
        
        /// <summary>
        /// Status option with value "99" and label 未结案 (not closed). It is listed before the two
        /// indented options that follow it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control3() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "99";
            @__ctrl.Text = "未结案";
            return @__ctrl;
        }
        
        /// <summary>
        /// Status option with value "0" and label 未跟进 (not followed up). Two non-breaking spaces
        /// indent the label under the "99" entry; ordinary spaces would be collapsed by the
        /// browser.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control4() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "0";
            @__ctrl.Text = "\u00A0\u00A0未跟进";
            return @__ctrl;
        }
        
        /// <summary>
        /// Status option with value "2" and label 跟进中 (following up), indented the same way as "0".
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control5() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "2";
            @__ctrl.Text = "\u00A0\u00A0跟进中";
            return @__ctrl;
        }
        
        /// <summary>
        /// Status option with value "1" and label 已结案 (closed), not indented.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem @__BuildControl__control6() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "1";
            @__ctrl.Text = "已结案";
            return @__ctrl;
        }
        
        /// <summary>
        /// Follow-up status drop-down, rendered at Controls[8]. Options appear in the order they
        /// are added: "", 99, 0, 2, 1. Because the values do not follow list position, code reading
        /// the choice must use the value, not the selected index.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlSelect @__BuildControlrecord_status() {
            System.Web.UI.HtmlControls.HtmlSelect @__ctrl;
            System.Web.UI.IParserAccessor @__parser;
            System.Web.UI.WebControls.ListItem @__ctrl1;
            System.Web.UI.WebControls.ListItem @__ctrl2;
            System.Web.UI.WebControls.ListItem @__ctrl3;
            System.Web.UI.WebControls.ListItem @__ctrl4;
            System.Web.UI.WebControls.ListItem @__ctrl5;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlSelect();
            this.record_status = @__ctrl;
            @__ctrl.Size = 1;
            @__ctrl.Name = "record_status";
            @__ctrl.ID = "record_status";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:99%;");
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__ctrl1 = this.@__BuildControl__control2();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__ctrl2 = this.@__BuildControl__control3();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__ctrl3 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__ctrl4 = this.@__BuildControl__control5();
            @__parser.AddParsedSubObject(@__ctrl4);
            @__ctrl5 = this.@__BuildControl__control6();
            @__parser.AddParsedSubObject(@__ctrl5);
            return @__ctrl;
        }
        
        /// <summary>
        /// Start-date box, rendered at Controls[9]. It is read-only, so only the SelectDate page
        /// script (called on click or from the calendar icon beside it) fills it. The inline width
        /// of 100px sets its display size, and MaxLength allows 20 characters.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText @__BuildControlrDate_start() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.rDate_start = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            @__ctrl.Name = "rDate_start";
            @__ctrl.ID = "rDate_start";
            @__ctrl.Size = 10;
            @__ctrl.MaxLength = 20;
            @__ctrl.Value = "";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onclick", "SelectDate(this);");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "cursor:pointer;width:100px;");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("readonly", "readonly");
            return @__ctrl;
        }
        
        /// <summary>
        /// End-date box, rendered at Controls[10] after the 至 (to) separator. It has the same
        /// read-only SelectDate setup as the start box, but no calendar icon is written next to it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText @__BuildControlrDate_end() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.rDate_end = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            @__ctrl.Name = "rDate_end";
            @__ctrl.ID = "rDate_end";
            @__ctrl.Size = 10;
            @__ctrl.MaxLength = 20;
            @__ctrl.Value = "";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onclick", "SelectDate(this);");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "cursor:pointer;width:100px;");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("readonly", "readonly");
            return @__ctrl;
        }
        
        /// <summary>
        /// Row-count box, rendered at Controls[11]. It starts at 30, and client script limits what
        /// can be entered.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText @__BuildControlshow_row() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.show_row = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            @__ctrl.Name = "show_row";
            @__ctrl.ID = "show_row";
            // Default value. The onchange script below also falls back to 30 whenever the entry is
            // rejected.
            @__ctrl.Value = "30";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "text-align:center;width:40px;ime-mode:disabled;");
            @__ctrl.Size = 5;
            // Up to five characters. The keypress filter lets through only key codes 45 (hyphen),
            // 46 (period) and 48–57 (digits), and paste and drag-in are blocked. For example,
            // typing "-5" passes the key filter, but on change value<0 holds, so the box is reset
            // to 30; clearing the box also resets it to 30.
            @__ctrl.MaxLength = 5;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onkeyPress", "if (event.keyCode!=46 && event.keyCode!=45 && (event.keyCode<48 || event.keyCode>5" +
                    "7)) event.returnValue=false");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onpaste", "return false;");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("ondragenter", "return false");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onchange", "if(!isnumeric(this.value,0)){this.value=30;};if(this.value==\'\' || this.value<0" +
                    "){this.value=30;};");
            return @__ctrl;
        }

        /// <summary>
        /// Header template. It adds no child controls and only installs a render delegate, so the
        /// whole header is written directly as text.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control7(System.Web.UI.Control @__ctrl) {
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control7));
        }

        /// <summary>
        /// Writes the first 318 bytes of the resource (flagged ASCII-only), then twelve header
        /// cells. Each table_show_no_style call receives a label, a quoted empty script string, a
        /// width and "center", and its result lands inside a td style attribute. The following
        /// write closes the attribute with "&gt; and adds the label and &lt;/td&gt;.
        /// </summary>
        private void @__Render__control7(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            this.WriteUTF8ResourceString(@__w, 0, 318, true);
            // Row-number column, 40px. The resource slice before this call must leave a style
            // attribute open, because the next write begins by closing it.
            @__w.Write(this.table_show_no_style("序号", "\'\'", "40px", "center"));
            @__w.Write("\">序号</td>\r\n        <td nowrap=\"nowrap\" style=\"height:24px;font-weight:bold;");
            @__w.Write(this.table_show_no_style("客户编码", "\'\'", "100px", "center"));
            @__w.Write("\">客户编码</td>\r\n        <td nowrap=\"nowrap\" style=\"height:24px;font-weight:bold;");
            @__w.Write(this.table_show_no_style("客户名称", "\'\'", "200px", "center"));
            @__w.Write("\">客户名称</td>\r\n        <td nowrap=\"nowrap\" style=\"height:24px;font-weight:bold;");
            @__w.Write(this.table_show_no_style("拜访时间", "\'\'", "80px", "center"));
            @__w.Write("\">拜访时间</td>\r\n        <td nowrap=\"nowrap\" style=\"height:24px;font-weight:bold;");
            @__w.Write(this.table_show_no_style("拜访人", "\'\'", "80px", "center"));
            @__w.Write("\">拜访人</td>\r\n        <td nowrap=\"nowrap\" style=\"height:24px;font-weight:bold;");
            @__w.Write(this.table_show_no_style("拜访对象", "\'\'", "100px", "center"));
            @__w.Write("\">拜访对象</td>\r\n\r\n        <td nowrap=\"nowrap\" style=\"height:24px;font-weight:bold;");
            @__w.Write(this.table_show_no_style("拜访方式", "\'\'", "60px", "center"));
            @__w.Write("\">拜访方式</td>\r\n        <td nowrap=\"nowrap\" style=\"height:24px;font-weight:bold;");
            @__w.Write(this.table_show_no_style("拜访目的", "\'\'", "80px", "center"));
            @__w.Write("\">拜访目的</td>\r\n        \r\n        <td nowrap=\"nowrap\" style=\"height:24px;font-weight:bold;");
            @__w.Write(this.table_show_no_style("拜访成效", "\'\'", "80px", "center"));
            @__w.Write("\">拜访成效</td>\r\n        <td nowrap=\"nowrap\" style=\"height:24px;font-weight:bold;");
            @__w.Write(this.table_show_no_style("拜访记录", "\'\'", "200px", "center"));
            @__w.Write("\">拜访记录</td>\r\n        <td nowrap=\"nowrap\" style=\"height:24px;font-weight:bold;");
            @__w.Write(this.table_show_no_style("跟进状态", "\'\'", "60px", "center"));
            @__w.Write("\">跟进状态</td>\r\n        <td nowrap=\"nowrap\" style=\"height:24px;font-weight:bold;");
            @__w.Write(this.table_show_no_style("最后回复内容", "\'\'", "200px", "center"));
            // Last column (最后回复内容, latest reply), 200px. It closes the header row and the thead;
            // the table itself is closed by the footer literal.
            @__w.Write("\">最后回复内容</td>\r\n    </tr>\r\n    </thead>\r\n");
        }
        
        /// <summary>
        /// Opening literal of each item row. A DataBoundLiteralControl(5, 4) renders static0,
        /// bound0, static1, bound1 … static4. For the third row with rId 7 and record_innerid abc,
        /// this gives &lt;tr … id="tr_3"
        /// onclick="selectRow('tr_3','7','abc');this.style.backgroundColor='#C0D9E6'"&gt;, followed
        /// by the start of the first td style attribute.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.DataBoundLiteralControl @__BuildControl__control9() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(5, 4);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "\r\n    <tr bgcolor=\"#FFFFFF\" class=\"tr_w\" id=\"tr_");
            @__ctrl.SetStaticString(1, "\" onclick=\"selectRow(\'tr_");
            @__ctrl.SetStaticString(2, "\',\'");
            @__ctrl.SetStaticString(3, "\',\'");
            @__ctrl.SetStaticString(4, "\');this.style.backgroundColor = \'#C0D9E6\'\">\r\n        <td style=\"height:2" +
                    "4px;");
            // The handler fills the bound strings whenever this item's DataBind runs, so the
            // literal renders with empty gaps until the Repeater is bound.
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control9);
            return @__ctrl;
        }

        /// <summary>
        /// Items.Count + 1 gives a 1-based row number, because an item is added to Repeater1.Items
        /// only after its own binding finishes. The first row sees Count 0 and writes 1; the fourth
        /// sees 3 and writes 4. Numbering starts again at 1 on each bind, since no page offset is
        /// added.
        /// </summary>
        public void @__DataBind__control9(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            System.Web.UI.WebControls.RepeaterItem Container;
            @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            Container = ((System.Web.UI.WebControls.RepeaterItem)(@__ctrl.BindingContainer));
            // The same number fills both the row id and the first selectRow argument, so the
            // clicked row's id and the id passed to script always agree.
            @__ctrl.SetDataBoundString(0, System.Convert.ToString((Repeater1.Items.Count + 1), System.Globalization.CultureInfo.CurrentCulture));
            @__ctrl.SetDataBoundString(1, System.Convert.ToString((Repeater1.Items.Count + 1), System.Globalization.CultureInfo.CurrentCulture));
            // rId and record_innerid are converted with the current culture and placed inside
            // single-quoted script arguments.
            @__ctrl.SetDataBoundString(2, System.Convert.ToString(this.Eval("rId"), System.Globalization.CultureInfo.CurrentCulture));
            @__ctrl.SetDataBoundString(3, System.Convert.ToString(this.Eval("record_innerid"), System.Globalization.CultureInfo.CurrentCulture));
        }
        
        /// <summary>
        /// Closes the first cell with the row number and opens the client-code cell with id td_n,
        /// where n is the same row number.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.DataBoundLiteralControl @__BuildControl__control10() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(3, 2);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "\">");
            @__ctrl.SetStaticString(1, "</td>\r\n        <td id=\"td_");
            @__ctrl.SetStaticString(2, "\" style=\"height:24px;word-wrap:break-word;word-break:break-all;");
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control10);
            return @__ctrl;
        }

        /// <summary>
        /// Both bound slots take Items.Count + 1. For the fifth row this renders
        /// "&gt;5&lt;/td&gt;&lt;td id="td_5" style=…, leaving that style attribute open for the
        /// next table_show_no_style write.
        /// </summary>
        public void @__DataBind__control10(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            System.Web.UI.WebControls.RepeaterItem Container;
            @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            Container = ((System.Web.UI.WebControls.RepeaterItem)(@__ctrl.BindingContainer));
            @__ctrl.SetDataBoundString(0, System.Convert.ToString((Repeater1.Items.Count + 1), System.Globalization.CultureInfo.CurrentCulture));
            @__ctrl.SetDataBoundString(1, System.Convert.ToString((Repeater1.Items.Count + 1), System.Globalization.CultureInfo.CurrentCulture));
        }
        
        /// <summary>
        /// Writes the client-code cell content and opens the client-name cell's style attribute.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.DataBoundLiteralControl @__BuildControl__control11() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(2, 1);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "\">");
            @__ctrl.SetStaticString(1, "</td>\r\n        <td style=\"height:24px;word-wrap:break-word;word-break:break-all;" +
                    "");
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control11);
            return @__ctrl;
        }

        public void @__DataBind__control11(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            System.Web.UI.WebControls.RepeaterItem Container;
            @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            Container = ((System.Web.UI.WebControls.RepeaterItem)(@__ctrl.BindingContainer));
            // client_flow_id is HTML-encoded before being written as cell text.
            @__ctrl.SetDataBoundString(0, System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(this.Eval("client_flow_id"), System.Globalization.CultureInfo.CurrentCulture)));
        }
        
        /// <summary>
        /// Client-name cell. The link opens client_view.aspx in a new window, and return false
        /// keeps href="#" from scrolling the list to the top.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.DataBoundLiteralControl @__BuildControl__control12() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(4, 3);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "\"><a href=\"#\" onclick=\"javascript:window.open(\'client_view.aspx?client_i" +
                    "d=");
            @__ctrl.SetStaticString(1, "&client_code=");
            @__ctrl.SetStaticString(2, "\');return false;\" title=\"点击查看客户详细信息\">");
            @__ctrl.SetStaticString(3, "</a></td>\r\n        <td style=\"height:24px;word-wrap:break-word;word-break:break" +
                    "-all;");
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control12);
            return @__ctrl;
        }

        /// <summary>
        /// cid and client_flow_id are URL-encoded into the client_id and client_code query
        /// parameters, and client_name is HTML-encoded as the link text.
        /// </summary>
        public void @__DataBind__control12(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            System.Web.UI.WebControls.RepeaterItem Container;
            @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            Container = ((System.Web.UI.WebControls.RepeaterItem)(@__ctrl.BindingContainer));
            @__ctrl.SetDataBoundString(0, System.Web.HttpUtility.UrlEncode(System.Convert.ToString(this.Eval("cid"), System.Globalization.CultureInfo.CurrentCulture)));
            @__ctrl.SetDataBoundString(1, System.Web.HttpUtility.UrlEncode(System.Convert.ToString(this.Eval("client_flow_id"), System.Globalization.CultureInfo.CurrentCulture)));
            @__ctrl.SetDataBoundString(2, System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(this.Eval("client_name"), System.Globalization.CultureInfo.CurrentCulture)));
        }
        
        /// <summary>
        /// Writes the visit-date cell content and opens the next style attribute.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.DataBoundLiteralControl @__BuildControl__control13() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(2, 1);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "\">");
            @__ctrl.SetStaticString(1, "</td>\r\n        <td style=\"height:24px;word-wrap:break-word;word-break:break-all;" +
                    "");
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control13);
            return @__ctrl;
        }

        public void @__DataBind__control13(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            System.Web.UI.WebControls.RepeaterItem Container;
            @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            Container = ((System.Web.UI.WebControls.RepeaterItem)(@__ctrl.BindingContainer));
            // The rDate value is turned into a string and passed to the base-class
            // GetDateFormatDay. A database null becomes an empty string here, since
            // DBNull.ToString returns "".
            @__ctrl.SetDataBoundString(0, System.Convert.ToString(this.GetDateFormatDay(this.Eval("rDate").ToString()), System.Globalization.CultureInfo.CurrentCulture));
        }
        
        /// <summary>
        /// Visitor cell (拜访人).
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.DataBoundLiteralControl @__BuildControl__control14() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(2, 1);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "\">");
            @__ctrl.SetStaticString(1, "</td>\r\n        <td style=\"height:24px;word-wrap:break-word;word-break:break-all;" +
                    "");
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control14);
            return @__ctrl;
        }

        public void @__DataBind__control14(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            System.Web.UI.WebControls.RepeaterItem Container;
            @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            Container = ((System.Web.UI.WebControls.RepeaterItem)(@__ctrl.BindingContainer));
            // ruser is HTML-encoded into the cell.
            @__ctrl.SetDataBoundString(0, System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(this.Eval("ruser"), System.Globalization.CultureInfo.CurrentCulture)));
        }
        
        /// <summary>
        /// Visit-contact cell (拜访对象).
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.DataBoundLiteralControl @__BuildControl__control15() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(2, 1);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "\">");
            @__ctrl.SetStaticString(1, "</td>\r\n        <td style=\"height:24px;word-wrap:break-word;word-break:break-all;" +
                    "");
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control15);
            return @__ctrl;
        }

        public void @__DataBind__control15(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            System.Web.UI.WebControls.RepeaterItem Container;
            @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            Container = ((System.Web.UI.WebControls.RepeaterItem)(@__ctrl.BindingContainer));
            // contact_name_list is HTML-encoded into the cell.
            @__ctrl.SetDataBoundString(0, System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(this.Eval("contact_name_list"), System.Globalization.CultureInfo.CurrentCulture)));
        }
        
        /// <summary>
        /// Visit-method cell (拜访方式). The record field rKind shares its name with the rKind filter
        /// drop-down.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.DataBoundLiteralControl @__BuildControl__control16() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(2, 1);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "\">");
            @__ctrl.SetStaticString(1, "</td>\r\n        <td style=\"height:24px;word-wrap:break-word;word-break:break-all;" +
                    "");
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control16);
            return @__ctrl;
        }

        public void @__DataBind__control16(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            System.Web.UI.WebControls.RepeaterItem Container;
            @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            Container = ((System.Web.UI.WebControls.RepeaterItem)(@__ctrl.BindingContainer));
            // The record's rKind text is HTML-encoded into the cell.
            @__ctrl.SetDataBoundString(0, System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(this.Eval("rKind"), System.Globalization.CultureInfo.CurrentCulture)));
        }
        
        /// <summary>
        /// Visit-purpose cell (拜访目的), from the record field rType.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.DataBoundLiteralControl @__BuildControl__control17() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(2, 1);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "\">");
            @__ctrl.SetStaticString(1, "</td>\r\n        <td style=\"height:24px;word-wrap:break-word;word-break:break-all;" +
                    "");
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control17);
            return @__ctrl;
        }

        public void @__DataBind__control17(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            System.Web.UI.WebControls.RepeaterItem Container;
            @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            Container = ((System.Web.UI.WebControls.RepeaterItem)(@__ctrl.BindingContainer));
            // The record's rType text is HTML-encoded into the cell.
            @__ctrl.SetDataBoundString(0, System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(this.Eval("rType"), System.Globalization.CultureInfo.CurrentCulture)));
        }
        
        /// <summary>
        /// Visit-result cell (拜访成效), from the record field rResult.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.DataBoundLiteralControl @__BuildControl__control18() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(2, 1);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "\">");
            @__ctrl.SetStaticString(1, "</td>\r\n        <td style=\"height:24px;word-wrap:break-word;word-break:break-all;" +
                    "");
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control18);
            return @__ctrl;
        }

        public void @__DataBind__control18(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            System.Web.UI.WebControls.RepeaterItem Container;
            @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            Container = ((System.Web.UI.WebControls.RepeaterItem)(@__ctrl.BindingContainer));
            // The record's rResult text is HTML-encoded into the cell.
            @__ctrl.SetDataBoundString(0, System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(this.Eval("rResult"), System.Globalization.CultureInfo.CurrentCulture)));
        }
        
        /// <summary>
        /// Visit-record cell. The link opens client_trace_follow_up_feedback.aspx for this
        /// record_innerid in a new window, and its text is a trimmed form of the record content.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.DataBoundLiteralControl @__BuildControl__control19() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(3, 2);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "\"><a href=\"#\" onclick=\"javascript:window.open(\'client_trace_follow_up_fe" +
                    "edback.aspx?record_innerid=");
            @__ctrl.SetStaticString(1, "\');return false;\" title=\"点击查看详细信息\">");
            @__ctrl.SetStaticString(2, "</a></td>\r\n        <td style=\"height:24px;word-wrap:break-word;word-break:break" +
                    "-all;");
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control19);
            return @__ctrl;
        }

        public void @__DataBind__control19(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            System.Web.UI.WebControls.RepeaterItem Container;
            @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            Container = ((System.Web.UI.WebControls.RepeaterItem)(@__ctrl.BindingContainer));
            @__ctrl.SetDataBoundString(0, System.Convert.ToString(this.Eval("record_innerid"), System.Globalization.CultureInfo.CurrentCulture));
            // rContent passes through htmltonext and then clear_html. If the result is longer than
            // 50 characters, it is passed to Left with 50; otherwise it is written as is. For
            // example, a 30-character result is written unchanged, while an 80-character one goes
            // through Left. The pipeline may run up to three times per row.
            @__ctrl.SetDataBoundString(1, System.Convert.ToString(((this.clear_html(this.htmltonext(this.Eval("rContent").ToString())).Length > 50) ? this.Left(this.clear_html(this.htmltonext(this.Eval("rContent").ToString())), 50) : this.clear_html(this.htmltonext(this.Eval("rContent").ToString()))), System.Globalization.CultureInfo.CurrentCulture));
        }
        
        /// <summary>
        /// Follow-up status cell.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.DataBoundLiteralControl @__BuildControl__control20() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(2, 1);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "\">");
            @__ctrl.SetStaticString(1, "</td>\r\n        <td style=\"height:24px;word-wrap:break-word;word-break:break-all;" +
                    "");
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control20);
            return @__ctrl;
        }

        public void @__DataBind__control20(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            System.Web.UI.WebControls.RepeaterItem Container;
            @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            Container = ((System.Web.UI.WebControls.RepeaterItem)(@__ctrl.BindingContainer));
            // The record_status value is turned into a string and mapped to display text by the
            // base-class Getrecord_status.
            @__ctrl.SetDataBoundString(0, System.Convert.ToString(this.Getrecord_status(this.Eval("record_status").ToString()), System.Globalization.CultureInfo.CurrentCulture));
        }
        
        /// <summary>
        /// Last cell of the row. It writes the latest reply's author in a blue span, a non-breaking
        /// space, then the trimmed reply text, and closes both the cell and the row.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.DataBoundLiteralControl @__BuildControl__control21() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(3, 2);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "\"><span style=\"color:Blue;\">");
            @__ctrl.SetStaticString(1, "</span>&nbsp;");
            @__ctrl.SetStaticString(2, "</td>\r\n    </tr>\r\n");
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control21);
            return @__ctrl;
        }

        public void @__DataBind__control21(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            System.Web.UI.WebControls.RepeaterItem Container;
            @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            Container = ((System.Web.UI.WebControls.RepeaterItem)(@__ctrl.BindingContainer));
            // last_feedback_user is HTML-encoded into the blue span.
            @__ctrl.SetDataBoundString(0, System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(this.Eval("last_feedback_user"), System.Globalization.CultureInfo.CurrentCulture)));
            // last_feedback_content uses the same htmltonext, clear_html and 50-character rule as
            // the visit-record cell.
            @__ctrl.SetDataBoundString(1, System.Convert.ToString(((this.clear_html(this.htmltonext(this.Eval("last_feedback_content").ToString())).Length > 50) ? this.Left(this.clear_html(this.htmltonext(this.Eval("last_feedback_content").ToString())), 50) : this.clear_html(this.htmltonext(this.Eval("last_feedback_content").ToString()))), System.Globalization.CultureInfo.CurrentCulture));
        }

        /// <summary>
        /// Item template, built once for every bound item. It adds the thirteen row literals in
        /// order, so Controls[i] is the literal from control(9+i). It then installs the render
        /// delegate that interleaves them with cell styles.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control8(System.Web.UI.Control @__ctrl) {
            System.Web.UI.DataBoundLiteralControl @__ctrl1;
            System.Web.UI.IParserAccessor @__parser;
            System.Web.UI.DataBoundLiteralControl @__ctrl2;
            System.Web.UI.DataBoundLiteralControl @__ctrl3;
            System.Web.UI.DataBoundLiteralControl @__ctrl4;
            System.Web.UI.DataBoundLiteralControl @__ctrl5;
            System.Web.UI.DataBoundLiteralControl @__ctrl6;
            System.Web.UI.DataBoundLiteralControl @__ctrl7;
            System.Web.UI.DataBoundLiteralControl @__ctrl8;
            System.Web.UI.DataBoundLiteralControl @__ctrl9;
            System.Web.UI.DataBoundLiteralControl @__ctrl10;
            System.Web.UI.DataBoundLiteralControl @__ctrl11;
            System.Web.UI.DataBoundLiteralControl @__ctrl12;
            System.Web.UI.DataBoundLiteralControl @__ctrl13;
            @__ctrl1 = this.@__BuildControl__control9();
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            @__ctrl2 = this.@__BuildControl__control10();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__ctrl3 = this.@__BuildControl__control11();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__ctrl4 = this.@__BuildControl__control12();
            @__parser.AddParsedSubObject(@__ctrl4);
            @__ctrl5 = this.@__BuildControl__control13();
            @__parser.AddParsedSubObject(@__ctrl5);
            @__ctrl6 = this.@__BuildControl__control14();
            @__parser.AddParsedSubObject(@__ctrl6);
            @__ctrl7 = this.@__BuildControl__control15();
            @__parser.AddParsedSubObject(@__ctrl7);
            @__ctrl8 = this.@__BuildControl__control16();
            @__parser.AddParsedSubObject(@__ctrl8);
            @__ctrl9 = this.@__BuildControl__control17();
            @__parser.AddParsedSubObject(@__ctrl9);
            @__ctrl10 = this.@__BuildControl__control18();
            @__parser.AddParsedSubObject(@__ctrl10);
            @__ctrl11 = this.@__BuildControl__control19();
            @__parser.AddParsedSubObject(@__ctrl11);
            @__ctrl12 = this.@__BuildControl__control20();
            @__parser.AddParsedSubObject(@__ctrl12);
            @__ctrl13 = this.@__BuildControl__control21();
            @__parser.AddParsedSubObject(@__ctrl13);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control8));
        }

        /// <summary>
        /// Renders the thirteen literals with twelve table_show_no_style results between them, one
        /// per cell, using the same column widths as the header. Each literal ends inside an open
        /// style attribute, and the next one begins by closing it.
        /// </summary>
        private void @__Render__control8(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write(this.table_show_no_style("序号", "\'\'", "40px", "center"));
            parameterContainer.Controls[1].RenderControl(@__w);
            @__w.Write(this.table_show_no_style("客户编码", "\'\'", "100px", "center"));
            parameterContainer.Controls[2].RenderControl(@__w);
            @__w.Write(this.table_show_no_style("客户名称", "\'\'", "200px", "center"));
            parameterContainer.Controls[3].RenderControl(@__w);
            @__w.Write(this.table_show_no_style("拜访时间", "\'\'", "80px", "center"));
            parameterContainer.Controls[4].RenderControl(@__w);
            @__w.Write(this.table_show_no_style("拜访人", "\'\'", "80px", "center"));
            parameterContainer.Controls[5].RenderControl(@__w);
            @__w.Write(this.table_show_no_style("拜访对象", "\'\'", "100px", "center"));
            parameterContainer.Controls[6].RenderControl(@__w);
            @__w.Write(this.table_show_no_style("拜访方式", "\'\'", "60px", "center"));
            parameterContainer.Controls[7].RenderControl(@__w);
            @__w.Write(this.table_show_no_style("拜访目的", "\'\'", "80px", "center"));
            parameterContainer.Controls[8].RenderControl(@__w);
            @__w.Write(this.table_show_no_style("拜访成效", "\'\'", "80px", "center"));
            parameterContainer.Controls[9].RenderControl(@__w);
            // Unlike the header, the visit-record and latest-reply cells use "left" alignment for
            // their content.
            @__w.Write(this.table_show_no_style("拜访记录", "\'\'", "200px", "left"));
            parameterContainer.Controls[10].RenderControl(@__w);
            @__w.Write(this.table_show_no_style("跟进状态", "\'\'", "60px", "center"));
            parameterContainer.Controls[11].RenderControl(@__w);
            @__w.Write(this.table_show_no_style("最后回复内容", "\'\'", "200px", "left"));
            parameterContainer.Controls[12].RenderControl(@__w);
        }
        
        /// <summary>
        /// Message label lbmessage with the text 未查到相关的数据！ (no matching data found), shown in bold
        /// red at medium size in a 24px-high line.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControl__control26() {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Label();
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "lbmessage";
            @__ctrl.Text = "未查到相关的数据！";
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(24, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ForeColor = System.Drawing.Color.Red;
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Medium;
            @__ctrl.Font.Bold = true;
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBinding__control26);
            return @__ctrl;
        }

        public void @__DataBinding__control26(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.Label @__ctrl;
            System.Web.UI.WebControls.RepeaterItem Container;
            @__ctrl = ((System.Web.UI.WebControls.Label)(sender));
            Container = ((System.Web.UI.WebControls.RepeaterItem)(@__ctrl.BindingContainer));
            // Parsing the bool's string form gives back the comparison itself. It runs while the
            // footer is bound, after every item has been added, so Count is final: with 0 items
            // the label shows, with any items it hides.
            @__ctrl.Visible = bool.Parse((Repeater1.Items.Count == 0).ToString());
        }

        /// <summary>
        /// Single cell of the empty-result row. ColSpan 100 is larger than the twelve columns, so
        /// the cell stretches across the whole table. It holds a line break followed by the message
        /// label.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control25() {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            System.Web.UI.IParserAccessor @__parser;
            System.Web.UI.LiteralControl @__ctrl1;
            System.Web.UI.WebControls.Label @__ctrl2;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableCell("td");
            @__ctrl.Align = "center";
            @__ctrl.ColSpan = 100;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__ctrl1 = new System.Web.UI.LiteralControl();
            @__ctrl1.Text = "<br/>";
            @__parser.AddParsedSubObject(@__ctrl1);
            @__ctrl2 = this.@__BuildControl__control26();
            @__parser.AddParsedSubObject(@__ctrl2);
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the one message cell to the row's cell collection.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control24(System.Web.UI.HtmlControls.HtmlTableCellCollection @__ctrl) {
            System.Web.UI.HtmlControls.HtmlTableCell @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control25();
            @__ctrl.Add(@__ctrl1);
        }
        
        /// <summary>
        /// Empty-result row Tr1, with a white background, placed in the footer before the table
        /// closes.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTableRow @__BuildControl__control23() {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTableRow();
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "Tr1";
            @__ctrl.BgColor = "#ffffff";
            this.@__BuildControl__control24(@__ctrl.Cells);
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBinding__control23);
            return @__ctrl;
        }

        public void @__DataBinding__control23(object sender, System.EventArgs e) {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl;
            System.Web.UI.WebControls.RepeaterItem Container;
            @__ctrl = ((System.Web.UI.HtmlControls.HtmlTableRow)(sender));
            Container = ((System.Web.UI.WebControls.RepeaterItem)(@__ctrl.BindingContainer));
            // Uses the same rule as the label: the row is hidden once any item is bound, and a
            // hidden row renders neither itself nor the label inside it.
            @__ctrl.Visible = bool.Parse((Repeater1.Items.Count == 0).ToString());
        }
        
        /// <summary>
        /// Footer closing literal. It ends the list table and writes a hidden input tr_num holding
        /// the number of rows shown.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.DataBoundLiteralControl @__BuildControl__control27() {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new System.Web.UI.DataBoundLiteralControl(2, 1);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "\r\n</table>\r\n<input type=\"hidden\" id=\"tr_num\" name=\"tr_num\" value=\"");
            @__ctrl.SetStaticString(1, "\">\r\n");
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control27);
            return @__ctrl;
        }

        public void @__DataBind__control27(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            System.Web.UI.WebControls.RepeaterItem Container;
            @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            Container = ((System.Web.UI.WebControls.RepeaterItem)(@__ctrl.BindingContainer));
            // Items.Count here is the total bound on this pass. With 12 rows, value="12" matches
            // the last row ids tr_12 and td_12.
            @__ctrl.SetDataBoundString(0, System.Convert.ToString(Repeater1.Items.Count, System.Globalization.CultureInfo.CurrentCulture));
        }
        
        /// <summary>
        /// Footer template. It adds, in this order, a whitespace literal, the empty-result row and
        /// the closing literal; because no render delegate is set, they render in that order.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control22(System.Web.UI.Control @__ctrl) {
            System.Web.UI.LiteralControl @__ctrl1;
            System.Web.UI.IParserAccessor @__parser;
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl2;
            System.Web.UI.DataBoundLiteralControl @__ctrl3;
            @__ctrl1 = new System.Web.UI.LiteralControl();
            @__ctrl1.Text = "\r\n    ";
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            @__ctrl2 = this.@__BuildControl__control23();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__ctrl3 = this.@__BuildControl__control27();
            @__parser.AddParsedSubObject(@__ctrl3);
        }
        
        /// <summary>
        /// The list Repeater. Its templates are delegates, so every header, item and footer gets
        /// its own fresh set of controls from the build methods above, with no sharing between
        /// rows.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Repeater @__BuildControlRepeater1() {
            System.Web.UI.WebControls.Repeater @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.Repeater();
            this.Repeater1 = @__ctrl;
            @__ctrl.HeaderTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control7));
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control8));
            @__ctrl.FooterTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control22));
            @__ctrl.ID = "Repeater1";
            return @__ctrl;
        }
        
        /// <summary>
        /// Pager with labels 首页 (first), 尾页 (last), 下一页 (next) and 上一页 (previous). It shows 12
        /// items per page, is shown even when there is only one page, places custom info on the
        /// left and always shows a page-number box with a Go button. Numbered page buttons are
        /// hidden, and the layout uses divs. Page changes go to AspNetPager1_PageChanged in the
        /// base class.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private Wuqi.Webdiyer.AspNetPager @__BuildControlAspNetPager1() {
            Wuqi.Webdiyer.AspNetPager @__ctrl;
            System.Web.UI.IParserAccessor @__parser;
            System.Web.UI.LiteralControl @__ctrl1;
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
            // Page size is fixed at 12 here; the show_row default of 30 is set separately.
            @__ctrl.PageSize = 12;
            @__ctrl.PrevPageText = "上一页";
            @__ctrl.ShowCustomInfoSection = Wuqi.Webdiyer.ShowCustomInfoSection.Left;
            @__ctrl.CustomInfoTextAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
            @__ctrl.SubmitButtonText = "Go";
            @__ctrl.SubmitButtonClass = "submitBtn";
            @__ctrl.ShowPageIndexBox = Wuqi.Webdiyer.ShowPageIndexBox.Always;
            @__ctrl.ShowPageIndex = false;
            @__ctrl.LayoutType = Wuqi.Webdiyer.LayoutType.Div;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__ctrl1 = new System.Web.UI.LiteralControl();
            // The pager's only parsed child is a single-space literal.
            @__ctrl1.Text = " ";
            @__parser.AddParsedSubObject(@__ctrl1);
            @__ctrl.PageChanged += new System.EventHandler(this.AspNetPager1_PageChanged);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the form. The order of AddParsedSubObject calls fixes the Controls indexes that
        /// __Renderform1 uses: 0 c_flow_id, 1 cCompany, 2 contact_name_list, 3 cUse, 4 cUsername, 5
        /// rKind, 6 rType, 7 rResult, 8 record_status, 9 rDate_start, 10 rDate_end, 11 show_row, 12
        /// Repeater1, 13 AspNetPager1. Adding or moving a control shifts every later index.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            System.Web.UI.IParserAccessor @__parser;
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl1;
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl2;
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl3;
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl4;
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl5;
            System.Web.UI.HtmlControls.HtmlSelect @__ctrl6;
            System.Web.UI.HtmlControls.HtmlSelect @__ctrl7;
            System.Web.UI.HtmlControls.HtmlSelect @__ctrl8;
            System.Web.UI.HtmlControls.HtmlSelect @__ctrl9;
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl10;
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl11;
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl12;
            System.Web.UI.WebControls.Repeater @__ctrl13;
            Wuqi.Webdiyer.AspNetPager @__ctrl14;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__ctrl1 = this.@__BuildControlc_flow_id();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__ctrl2 = this.@__BuildControlcCompany();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__ctrl3 = this.@__BuildControlcontact_name_list();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__ctrl4 = this.@__BuildControlcUse();
            @__parser.AddParsedSubObject(@__ctrl4);
            @__ctrl5 = this.@__BuildControlcUsername();
            @__parser.AddParsedSubObject(@__ctrl5);
            @__ctrl6 = this.@__BuildControlrKind();
            @__parser.AddParsedSubObject(@__ctrl6);
            @__ctrl7 = this.@__BuildControlrType();
            @__parser.AddParsedSubObject(@__ctrl7);
            @__ctrl8 = this.@__BuildControlrResult();
            @__parser.AddParsedSubObject(@__ctrl8);
            @__ctrl9 = this.@__BuildControlrecord_status();
            @__parser.AddParsedSubObject(@__ctrl9);
            @__ctrl10 = this.@__BuildControlrDate_start();
            @__parser.AddParsedSubObject(@__ctrl10);
            @__ctrl11 = this.@__BuildControlrDate_end();
            @__parser.AddParsedSubObject(@__ctrl11);
            @__ctrl12 = this.@__BuildControlshow_row();
            @__parser.AddParsedSubObject(@__ctrl12);
            @__ctrl13 = this.@__BuildControlRepeater1();
            @__parser.AddParsedSubObject(@__ctrl13);
            @__ctrl14 = this.@__BuildControlAspNetPager1();
            @__parser.AddParsedSubObject(@__ctrl14);
            // With a render delegate set, children appear only where __Renderform1 explicitly
            // renders them by index, not automatically in sequence.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));
            return @__ctrl;
        }

        /// <summary>
        /// Writes the form body. It takes surrounding blocks from base-class strings and fixed
        /// layout from consecutive resource slices: 318 plus 359 ends at 677, 677 plus 326 ends at
        /// 1003, and 1003 plus 1148 ends at 2151. The literal at 2151 with length 4857, used when
        /// the tree is built, runs to 7008.
        /// </summary>
        private void @__Renderform1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n");
            @__w.Write(this.index_top_content);
            @__w.Write("\r\n");
            @__w.Write(this.search_term_up_content);
            // The slice from offset 318 that precedes the first filter box, Controls[0].
            this.WriteUTF8ResourceString(@__w, 318, 359, false);
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\" width=\"9%\" nowrap=\"nowr" +
                    "ap\">客户名称：</td>\r\n        <td height=\"24px\" class=\"tdtext\" width=\"16%\">\r\n       " +
                    "     ");
            parameterContainer.Controls[1].RenderControl(@__w);
            @__w.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\" width=\"9%\" nowrap=\"nowr" +
                    "ap\">拜访对象：</td>\r\n        <td height=\"24px\" class=\"tdtext\" width=\"16%\">\r\n       " +
                    "     ");
            parameterContainer.Controls[2].RenderControl(@__w);
            @__w.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\" width=\"9%\" nowrap=\"nowr" +
                    "ap\">拜访人：</td>\r\n        <td height=\"24px\" class=\"tdtext\" width=\"16%\">\r\n       " +
                    "     ");
            parameterContainer.Controls[3].RenderControl(@__w);
            // The clear icon, drawn with a negative margin over cUse, blanks both cUse and
            // cUsername through document.form1. This relies on the form and field ids staying as
            // set above.
            @__w.Write("<img src=\"../images/del_12.gif\" style=\"MARGIN-TOP: 0px; MARGIN-LEFT: -16px;cursor" +
                    ":pointer;\" align=\"absmiddle\" onclick=\"javascript:document.form1.cUse.value=\'\'" +
                    ";document.form1.cUsername.value=\'\';\" title=\"清除\" alt=\"\" />\r\n            ");
            parameterContainer.Controls[4].RenderControl(@__w);
            @__w.Write("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td height=\"24px\" class=\"category\"" +
                    " nowrap=\"nowrap\">拜访方式：</td>\r\n        <td height=\"24px\" class=\"tdtext\">\r\n       " +
                    "     ");
            parameterContainer.Controls[5].RenderControl(@__w);
            @__w.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\" nowrap=\"nowrap\">拜访目" +
                    "的：</td>\r\n        <td height=\"24px\" class=\"tdtext\">\r\n            ");
            parameterContainer.Controls[6].RenderControl(@__w);
            @__w.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\" nowrap=\"nowrap\">拜访成" +
                    "效：</td>\r\n        <td height=\"24px\" class=\"tdtext\">\r\n            ");
            parameterContainer.Controls[7].RenderControl(@__w);
            @__w.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\" width=\"9%\" nowrap=\"nowr" +
                    "ap\">跟进状态：</td>\r\n        <td height=\"24px\" class=\"tdtext\" width=\"16%\">\r\n       " +
                    "     ");
            parameterContainer.Controls[8].RenderControl(@__w);
            @__w.Write("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td height=\"24px\" class=\"category\"" +
                    " nowrap=\"nowrap\">拜访时间：</td>\r\n        <td height=\"24px\" class=\"tdtext\" colspan=\"3" +
                    "\">\r\n            ");
            parameterContainer.Controls[9].RenderControl(@__w);
            // The calendar icon calls SelectDate on rDate_start only. The 至 (to) text then
            // separates the start box from the end box.
            @__w.Write("<img src=\"../images/date_16.gif\" style=\"MARGIN-TOP: 0px; MARGIN-LEFT: -18px;curso" +
                    "r:pointer;\" align=\"absmiddle\" onclick=\"SelectDate(document.getElementById(\'rD" +
                    "ate_start\'));\" alt=\"\" />至");
            parameterContainer.Controls[10].RenderControl(@__w);
            // The 326-byte slice from offset 677, written between the end-date box and show_row.
            this.WriteUTF8ResourceString(@__w, 677, 326, false);
            parameterContainer.Controls[11].RenderControl(@__w);
            // The 1148-byte slice from offset 1003, which ends the filter area before the
            // base-class search_term_down_content.
            this.WriteUTF8ResourceString(@__w, 1003, 1148, false);
            @__w.Write(this.search_term_down_content);
            @__w.Write("\r\n");
            @__w.Write(this.search_result_up_content);
            @__w.Write("\r\n\r\n");
            // The list Repeater (Controls[12]), followed by the pager (Controls[13]) inside a
            // right-aligned 500px table.
            parameterContainer.Controls[12].RenderControl(@__w);
            @__w.Write("\r\n<table cellpadding=\"0\" cellspacing=\"0\" align=\"right\" width=\"500px\" class=\"bor" +
                    "der\"> <tr> <td align=\"left\"> ");
            parameterContainer.Controls[13].RenderControl(@__w);
            @__w.Write(" </td> </tr> </table>\r\n");
            @__w.Write(this.search_result_down_content);
            @__w.Write("\r\n");
        }
        
        /// <summary>
        /// Assembles the page tree. It sets the culture first, then adds the resource literal for
        /// offsets 2151–7008, the form, and a closing literal with the hidden iframe hidden_iframe1
        /// and the end of body and html.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(mis_crm_client_trace_follow_up_aspx @__ctrl) {
            System.Web.UI.IParserAccessor @__parser;
            System.Web.UI.LiteralControl @__ctrl1;
            System.Web.UI.HtmlControls.HtmlForm @__ctrl2;
            System.Web.UI.LiteralControl @__ctrl3;
            this.InitializeCulture();
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Reads from the resource pointer that FrameworkInitialize sets, so this must run
            // after that assignment.
            @__ctrl1 = this.CreateResourceBasedLiteralControl(2151, 4857, false);
            @__parser.AddParsedSubObject(@__ctrl1);
            @__ctrl2 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__ctrl3 = new System.Web.UI.LiteralControl();
            @__ctrl3.Text = "\r\n<iframe width=\"600\" height=\"200\" src=\"blank.html\" id=\"hidden_iframe1\" name=\"" +
                "hidden_iframe1\" style=\"display:none;\" border=\"1\"></iframe>\r\n</body>\r\n</html>\r" +
                "\n";
            @__parser.AddParsedSubObject(@__ctrl3);
        }
        
        /// <summary>
        /// Sequence that must be kept: base setup, resource pointer, tree building (which reads the
        /// resource), file dependencies, then input validation.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(ASP.mis_crm_client_trace_follow_up_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(ASP.mis_crm_client_trace_follow_up_aspx.@__fileDependencies);
            // Turns on request validation, so form, query string and cookie values are checked
            // when code first reads them, for example when posted filters load into the controls.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed number as this page type's hash code, the same for every instance.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1890790649;
        }
        
        /// <summary>
        /// Passes the context to the base page's processing, which runs the life cycle that calls
        /// FrameworkInitialize and then renders.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
