/*
 * Builds and renders a client search page: a form of filter fields, a Repeater that lists one
 * checkbox row per bound record, a pager, and the buttons that act on the checked rows. The
 * constructor fills the type-wide string resource and file-dependency list once.
 * FrameworkInitialize then builds the control tree, and each builder method creates one control
 * and stores it in the matching inherited member. Rendering is done by delegates that write fixed
 * HTML and call RenderControl on children by position, so each delegate's indexes must follow the
 * order in which its builder adds children. Row cells, row numbers and the empty-result message
 * are filled during data binding from the Repeater's item count and from Eval on the bound record.
 */
namespace ASP {
    using System;
    using System.Web;
    using System.Web.Configuration;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    /// <summary>
    /// mis_crm_client_management_weixin_group_delete_band_aspx 的摘要说明
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class mis_crm_client_management_weixin_group_delete_band_aspx : global::MIS_crm_client_management_weixin_group_delete_band, IHttpHandler {
        
        /// <summary>
        /// Type-wide flag, set once the first instance has read the string resource and wrapped the
        /// file dependencies; later constructions skip that work.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Shared string resource, read once in the constructor and handed to
        /// SetStringResourcePointer in FrameworkInitialize for every instance.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped list of the markup file and its .cs file, added to each instance's dependencies
        /// in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        ///mis_crm_client_management_weixin_group_delete_band_aspx 构造函数。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public mis_crm_client_management_weixin_group_delete_band_aspx() {
            string[] dependencies;
            // Virtual path of the markup this page renders; it is set on every instance, before
            // and apart from the one-time setup below.
            this.AppRelativeVirtualPath = "~/MIS/crm/client_management_weixin_group_delete_band.aspx";
            // Only a construction that finds the flag false enters; the results go into static
            // fields and all later instances reuse them.
            if ((global::ASP.mis_crm_client_management_weixin_group_delete_band_aspx.@__initialized == false)) {
                // The resource must be read before FrameworkInitialize runs, because that method
                // passes it to SetStringResourcePointer.
                global::ASP.mis_crm_client_management_weixin_group_delete_band_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/MIS/crm/client_management_weixin_group_delete_band.aspx";
                dependencies[1] = "~/MIS/crm/client_management_weixin_group_delete_band.aspx.cs";
                // Wrapped once here and then reused by AddWrappedFileDependencies on each
                // instance, so the two paths above are not re-processed per request.
                global::ASP.mis_crm_client_management_weixin_group_delete_band_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set last, after both static fields hold their values.
                global::ASP.mis_crm_client_management_weixin_group_delete_band_aspx.@__initialized = true;
            }
            ((System.Web.UI.Page)(this)).Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Creates the client code text box, stores it in the inherited c_flow_id member so page
        /// code can read its Value after a post, and returns it for form1 to add as child 0.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControlc_flow_id() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            this.c_flow_id = @__ctrl;
            // Name and ID are the same string, so the posted form key and the element id match.
            @__ctrl.Name = "c_flow_id";
            @__ctrl.ID = "c_flow_id";
            @__ctrl.Attributes["type"] = "text";
            @__ctrl.Attributes["class"] = "Text";
            // Starts empty; on a post back the posted value is loaded into the control in place of
            // this one.
            @__ctrl.Value = "";
            @__ctrl.Attributes["style"] = "width:99%;";
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the client name text box, stores it in cCompany and returns it as form1's child
        /// 1; same pattern as c_flow_id.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControlcCompany() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            this.cCompany = @__ctrl;
            @__ctrl.Name = "cCompany";
            @__ctrl.ID = "cCompany";
            @__ctrl.Attributes["type"] = "text";
            @__ctrl.Attributes["class"] = "Text";
            @__ctrl.Value = "";
            @__ctrl.Attributes["style"] = "width:99%;";
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the trade drop-down, stored in cTrade and added as form1's child 2; this builder
        /// adds no options, so as built here the list is empty.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlSelect @__BuildControlcTrade() {
            global::System.Web.UI.HtmlControls.HtmlSelect @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlSelect();
            this.cTrade = @__ctrl;
            // Size 1 makes the select render as a single-line drop-down rather than a list box.
            @__ctrl.Size = 1;
            @__ctrl.Name = "cTrade";
            @__ctrl.ID = "cTrade";
            @__ctrl.Attributes["style"] = "width:99%;";
            return @__ctrl;
        }
        
        /// <summary>
        /// First option of the status list: text "请选择" (please select) with an empty value, so
        /// leaving it chosen posts an empty client_status.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control2() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "";
            @__ctrl.Text = "请选择";
            return @__ctrl;
        }
        
        /// <summary>
        /// Group header "==潜在客户==" (potential clients); it is disabled and shaded grey so it cannot
        /// be picked, and its empty value matches the placeholder's.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control3() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "";
            @__ctrl.Attributes["style"] = "background-color:#DEDEDE;";
            @__ctrl.Attributes["disabled"] = "disabled";
            @__ctrl.Text = "==潜在客户==";
            return @__ctrl;
        }
        
        /// <summary>
        /// Status value 1, indented under the potential-client header by two leading non-breaking
        /// spaces.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control4() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "1";
            @__ctrl.Text = "\u00A0\u00A0跟进中：暂不明了";
            return @__ctrl;
        }
        
        /// <summary>
        /// Status value 2, the second option under the potential-client header.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control5() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "2";
            @__ctrl.Text = "\u00A0\u00A0跟进中：有意向";
            return @__ctrl;
        }
        
        /// <summary>
        /// Disabled grey header "==合作客户==" (cooperating clients) for the options with values 3 and
        /// 6 that follow.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control6() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "";
            @__ctrl.Attributes["style"] = "background-color:#DEDEDE;";
            @__ctrl.Attributes["disabled"] = "disabled";
            @__ctrl.Text = "==合作客户==";
            return @__ctrl;
        }
        
        /// <summary>
        /// Status value 3, listed under the cooperating-client header.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control7() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "3";
            @__ctrl.Text = "\u00A0\u00A0合作中客户";
            return @__ctrl;
        }
        
        /// <summary>
        /// Status value 6 sits under the cooperating-client header and before 4 and 5; display
        /// order comes from the order of Items.Add, not from the values.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control8() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "6";
            @__ctrl.Text = "\u00A0\u00A0曾合作客户";
            return @__ctrl;
        }
        
        /// <summary>
        /// Disabled grey header "==放弃客户==" (abandoned clients) for values 4 and 5.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control9() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "";
            @__ctrl.Attributes["style"] = "background-color:#DEDEDE;";
            @__ctrl.Attributes["disabled"] = "disabled";
            @__ctrl.Text = "==放弃客户==";
            return @__ctrl;
        }
        
        /// <summary>
        /// Status value 4, under the abandoned-client header.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control10() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "4";
            @__ctrl.Text = "\u00A0\u00A0无意向：未用竞品";
            return @__ctrl;
        }
        
        /// <summary>
        /// Status value 5, under the abandoned-client header.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control11() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "5";
            @__ctrl.Text = "\u00A0\u00A0无意向：已用竞品";
            return @__ctrl;
        }
        
        /// <summary>
        /// Disabled grey header "==作废==" (void) for value 0.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control12() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "";
            @__ctrl.Attributes["style"] = "background-color:#DEDEDE;";
            @__ctrl.Attributes["disabled"] = "disabled";
            @__ctrl.Text = "==作废==";
            return @__ctrl;
        }
        
        /// <summary>
        /// Status value 0, the only option under the void header; a 0 posts as "0", which differs
        /// from the empty placeholder value.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.ListItem @__BuildControl__control13() {
            global::System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "0";
            @__ctrl.Text = "\u00A0\u00A0作废";
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the client status drop-down as form1's child 3 and fills it with twelve options
        /// in display order: placeholder, then four disabled headers, each followed by its
        /// statuses. Seven options carry a value: 1, 2, 3, 6, 4, 5 and 0. Picking the row shown
        /// third, for example, posts "1".
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlSelect @__BuildControlclient_status() {
            global::System.Web.UI.HtmlControls.HtmlSelect @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlSelect();
            this.client_status = @__ctrl;
            @__ctrl.Size = 1;
            @__ctrl.Name = "client_status";
            @__ctrl.ID = "client_status";
            @__ctrl.Attributes["style"] = "width:99%;";
            // Each option is built by its own method and added right away; moving an Add call
            // changes where that option appears in the list.
            global::System.Web.UI.WebControls.ListItem @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control2();
            @__ctrl.Items.Add(@__ctrl2);
            global::System.Web.UI.WebControls.ListItem @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control3();
            @__ctrl.Items.Add(@__ctrl3);
            global::System.Web.UI.WebControls.ListItem @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control4();
            @__ctrl.Items.Add(@__ctrl4);
            global::System.Web.UI.WebControls.ListItem @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control5();
            @__ctrl.Items.Add(@__ctrl5);
            global::System.Web.UI.WebControls.ListItem @__ctrl6;
            @__ctrl6 = this.@__BuildControl__control6();
            @__ctrl.Items.Add(@__ctrl6);
            global::System.Web.UI.WebControls.ListItem @__ctrl7;
            @__ctrl7 = this.@__BuildControl__control7();
            @__ctrl.Items.Add(@__ctrl7);
            global::System.Web.UI.WebControls.ListItem @__ctrl8;
            @__ctrl8 = this.@__BuildControl__control8();
            @__ctrl.Items.Add(@__ctrl8);
            global::System.Web.UI.WebControls.ListItem @__ctrl9;
            @__ctrl9 = this.@__BuildControl__control9();
            @__ctrl.Items.Add(@__ctrl9);
            global::System.Web.UI.WebControls.ListItem @__ctrl10;
            @__ctrl10 = this.@__BuildControl__control10();
            @__ctrl.Items.Add(@__ctrl10);
            global::System.Web.UI.WebControls.ListItem @__ctrl11;
            @__ctrl11 = this.@__BuildControl__control11();
            @__ctrl.Items.Add(@__ctrl11);
            global::System.Web.UI.WebControls.ListItem @__ctrl12;
            @__ctrl12 = this.@__BuildControl__control12();
            @__ctrl.Items.Add(@__ctrl12);
            global::System.Web.UI.WebControls.ListItem @__ctrl13;
            @__ctrl13 = this.@__BuildControl__control13();
            @__ctrl.Items.Add(@__ctrl13);
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the client level drop-down (label "客户等级"), stored in cType and added as form1's
        /// child 4; no options are added here.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlSelect @__BuildControlcType() {
            global::System.Web.UI.HtmlControls.HtmlSelect @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlSelect();
            this.cType = @__ctrl;
            @__ctrl.Size = 1;
            @__ctrl.Name = "cType";
            @__ctrl.ID = "cType";
            @__ctrl.Attributes["style"] = "width:99%;";
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the client nature drop-down (label "客户性质"), stored in client_property as form1's
        /// child 5; no options are added here.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlSelect @__BuildControlclient_property() {
            global::System.Web.UI.HtmlControls.HtmlSelect @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlSelect();
            this.client_property = @__ctrl;
            @__ctrl.Size = 1;
            @__ctrl.Name = "client_property";
            @__ctrl.ID = "client_property";
            @__ctrl.Attributes["style"] = "width:99%;";
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the visible claimant name box, form1's child 6, paired with the hidden
        /// last_use_username at child 7. The box is read-only and opens a user picker window when
        /// clicked, and a clear icon in the form's render delegate empties both fields.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControllast_use_name() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            this.last_use_name = @__ctrl;
            @__ctrl.Name = "last_use_name";
            @__ctrl.ID = "last_use_name";
            @__ctrl.Attributes["type"] = "text";
            @__ctrl.Attributes["class"] = "Text";
            @__ctrl.Attributes["style"] = "cursor:pointer;width:99%;";
            // Read-only, so the value changes only by script, such as the picker or the clear
            // icon, and not by typing.
            @__ctrl.Attributes["readonly"] = "readonly";
            // The query string passes the ids of this field, its hidden partner and form1. The
            // empty window name opens a fresh 450 by 350 window on each click.
            @__ctrl.Attributes["onclick"] = "javascript:window.open(\'../function/add_user.asp?object_name=last_use_name&object_" +
                "username=last_use_username&form_name=form1\',\'\',\'toolbar=no,scrollbars=yes,resizable=" +
                "1,menubar=no,width=450,height=350\')";
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden partner of last_use_name, stored in last_use_username; it is posted with the form
        /// but not shown.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControllast_use_username() {
            global::System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputHidden();
            this.last_use_username = @__ctrl;
            // The type attribute is set explicitly in addition to the hidden control's own type.
            @__ctrl.Attributes["type"] = "hidden";
            @__ctrl.Name = "last_use_username";
            @__ctrl.ID = "last_use_username";
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the claim status drop-down (label "领用状态"), stored in cUser_state as form1's
        /// child 8; no options are added here.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlSelect @__BuildControlcUser_state() {
            global::System.Web.UI.HtmlControls.HtmlSelect @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlSelect();
            this.cUser_state = @__ctrl;
            @__ctrl.Size = 1;
            @__ctrl.Name = "cUser_state";
            @__ctrl.ID = "cUser_state";
            @__ctrl.Attributes["style"] = "width:99%;";
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden area id field, form1's child 9, posted with the area name selected through
        /// area_all_name.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControlarea_innerid() {
            global::System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputHidden();
            this.area_innerid = @__ctrl;
            @__ctrl.Attributes["type"] = "hidden";
            @__ctrl.Name = "area_innerid";
            @__ctrl.ID = "area_innerid";
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden area code field, form1's child 10; the area clear icon does not reset this field.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControlarea_all_code() {
            global::System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputHidden();
            this.area_all_code = @__ctrl;
            @__ctrl.Attributes["type"] = "hidden";
            @__ctrl.Name = "area_all_code";
            @__ctrl.ID = "area_all_code";
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the read-only area name box, form1's child 11; clicking it opens
        /// slc_area_list.asp in a new 450 by 350 window with no query string.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControlarea_all_name() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            this.area_all_name = @__ctrl;
            @__ctrl.Name = "area_all_name";
            @__ctrl.ID = "area_all_name";
            @__ctrl.Attributes["type"] = "text";
            @__ctrl.Attributes["onclick"] = "javascript:window.open(\'slc_area_list.asp\',\'\',\'toolbar=no,scrollbars=yes,resizable=" +
                "1,menubar=no,width=450,height=350\');";
            @__ctrl.Attributes["style"] = "width:99%;cursor:pointer;";
            // Size 8 sets the character width attribute, but the style's width:99% governs the
            // rendered width in browsers that apply the CSS.
            @__ctrl.Size = 8;
            @__ctrl.Attributes["readonly"] = "readonly";
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the city name box, form1's child 12; unlike the area box it is editable, and the
        /// area clear icon also empties it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControlcity_all_name() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            this.city_all_name = @__ctrl;
            @__ctrl.Name = "city_all_name";
            @__ctrl.ID = "city_all_name";
            @__ctrl.Attributes["type"] = "text";
            @__ctrl.Attributes["class"] = "Text";
            @__ctrl.Value = "";
            @__ctrl.Attributes["style"] = "width:99%;";
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the client address text box, stored in cAddress as form1's child 13.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControlcAddress() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            this.cAddress = @__ctrl;
            @__ctrl.Name = "cAddress";
            @__ctrl.ID = "cAddress";
            @__ctrl.Attributes["type"] = "text";
            @__ctrl.Attributes["class"] = "Text";
            @__ctrl.Value = "";
            @__ctrl.Attributes["style"] = "width:99%;";
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the read-only salesperson name box, form1's child 14, paired with the hidden
        /// cUsername at child 15. Clicking it opens the same user picker as last_use_name, told to
        /// fill cUser and cUsername in form1.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControlcUser() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            this.cUser = @__ctrl;
            @__ctrl.Name = "cUser";
            @__ctrl.ID = "cUser";
            @__ctrl.Attributes["type"] = "text";
            @__ctrl.Attributes["class"] = "Text";
            @__ctrl.Attributes["style"] = "cursor:pointer;width:99%;";
            @__ctrl.Attributes["readonly"] = "readonly";
            @__ctrl.Attributes["onclick"] = "javascript:window.open(\'../function/add_user.asp?object_name=cUser&object_username=c" +
                "Username&form_name=form1\',\'\',\'toolbar=no,scrollbars=yes,resizable=1,menubar=no,width=450" +
                ",height=350\')";
            return @__ctrl;
        }
        
        /// <summary>
        /// Hidden partner of cUser, stored in cUsername; the salesperson clear icon empties it
        /// together with cUser.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControlcUsername() {
            global::System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputHidden();
            this.cUsername = @__ctrl;
            @__ctrl.Attributes["type"] = "hidden";
            @__ctrl.Name = "cUsername";
            @__ctrl.ID = "cUsername";
            return @__ctrl;
        }
        
        /// <summary>
        /// Start of the last-operation time range, form1's child 16; read-only, so it is set
        /// through SelectDate when clicked or through the calendar icon rendered beside it.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControlhistory_time_start() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            this.history_time_start = @__ctrl;
            @__ctrl.Attributes["type"] = "text";
            @__ctrl.Name = "history_time_start";
            @__ctrl.ID = "history_time_start";
            @__ctrl.Size = 10;
            // MaxLength 20 caps the value the browser accepts; the box itself is 100px wide by
            // style.
            @__ctrl.MaxLength = 20;
            @__ctrl.Value = "";
            @__ctrl.Attributes["onclick"] = "SelectDate(this);";
            @__ctrl.Attributes["style"] = "cursor:pointer;width:100px;";
            @__ctrl.Attributes["readonly"] = "readonly";
            return @__ctrl;
        }
        
        /// <summary>
        /// End of the last-operation time range, form1's child 17; built the same way as
        /// history_time_start and set only through SelectDate.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControlhistory_time_end() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            this.history_time_end = @__ctrl;
            @__ctrl.Attributes["type"] = "text";
            @__ctrl.Name = "history_time_end";
            @__ctrl.ID = "history_time_end";
            @__ctrl.Size = 10;
            @__ctrl.MaxLength = 20;
            @__ctrl.Value = "";
            @__ctrl.Attributes["onclick"] = "SelectDate(this);";
            @__ctrl.Attributes["style"] = "cursor:pointer;width:100px;";
            @__ctrl.Attributes["readonly"] = "readonly";
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the rows-per-page box, form1's child 18, defaulting to "30" and limited to five
        /// characters; client script keeps it numeric.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControlshow_row() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            this.show_row = @__ctrl;
            @__ctrl.Attributes["type"] = "text";
            @__ctrl.Name = "show_row";
            @__ctrl.ID = "show_row";
            @__ctrl.Value = "30";
            @__ctrl.Attributes["style"] = "text-align:center;width:40px;ime-mode:disabled;";
            @__ctrl.Size = 5;
            @__ctrl.MaxLength = 5;
            // Accepts only key codes 45 ('-'), 46 ('.') and 48 to 57 (digits); any other key press
            // has its returnValue cleared so the character is dropped.
            @__ctrl.Attributes["onkeypress"] = "if (event.keyCode!=46 && event.keyCode!=45 && (event.keyCode<48 || event.keyCode>57" +
                ")) event.returnValue=false";
            // Paste and drag-enter are refused, so the keypress filter above is the only way
            // characters get in.
            @__ctrl.Attributes["onpaste"] = "return false;";
            @__ctrl.Attributes["ondragenter"] = "return false";
            // On change, a value that fails isnumeric, is empty or is below zero is reset to 30.
            // For example, typing "-5" passes the key filter, but -5 < 0, so the box becomes 30.
            @__ctrl.Attributes["onchange"] = "if(!isnumeric(this.value,0)){this.value=30;};if(this.value==\'\' || this.value<0){this" +
                ".value=30;};";
            return @__ctrl;
        }
        
        /// <summary>
        /// Header template of Repeater1, run once per bind: writes the opening of the results table
        /// and of a row with class tr_h.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control14(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
            <table cellpadding=""0"" style=""margin: 0.0px;"" cellspacing=""0"" width=""100%"">
    <tr class=""tr_h"">"));
        }
        
        /// <summary>
        /// Builds the first half of each result row: the tr with its id and click handler, the
        /// checkbox cell, and the start of the next cell's style attribute.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.DataBoundLiteralControl @__BuildControl__control16() {
            global::System.Web.UI.DataBoundLiteralControl @__ctrl;
            // Seven fixed strings and six bound slots; at render it writes fixed 0, bound 0, fixed
            // 1, bound 1 and so on, ending with fixed 6.
            @__ctrl = new global::System.Web.UI.DataBoundLiteralControl(7, 6);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, @"
    <tr bgcolor=""#FFFFFF"" class=""tr_w"" id=""tr_");
            @__ctrl.SetStaticString(1, "\" onclick=\"selectRow(\'tr_");
            @__ctrl.SetStaticString(2, "\',\'");
            @__ctrl.SetStaticString(3, "\',\'");
            @__ctrl.SetStaticString(4, @"');this.style.backgroundColor = '#C0D9E6'"">
        <td nowrap=""nowrap"" style=""height:24px;font-weight:bold;text-align:center;width:30px;""><input type=""checkbox"" id=""check_sub");
            @__ctrl.SetStaticString(5, "\" value=\"");
            @__ctrl.SetStaticString(6, "\" onclick=\"if(this.checked==true){checksub(this.value)}else{unchecksub(this.valu" +
                    "e)};\" ></td>\r\n        <td style=\"height:24px;");
            // Hooks the binding handler, so the six slots are filled when the row's item is data
            // bound.
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control16);
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the row's slots from the Repeater's item count and the bound record. The current
        /// item has not yet been added to Items while it binds, so Items.Count + 1 is its 1-based
        /// row number. For the third record, Count is 2, which gives tr_3, selectRow('tr_3', ...)
        /// and check_sub3.
        /// </summary>
        public void @__DataBind__control16(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            System.Web.UI.WebControls.RepeaterItem Container;
            Container = ((System.Web.UI.WebControls.RepeaterItem)(@__ctrl.BindingContainer));
            // Slots 0 and 1 both get the row number: one for the tr id and one for the first
            // argument of selectRow.
            @__ctrl.SetDataBoundString(0, System.Convert.ToString((this.Repeater1.Items.Count + 1), global::System.Globalization.CultureInfo.CurrentCulture));
            @__ctrl.SetDataBoundString(1, System.Convert.ToString((this.Repeater1.Items.Count + 1), global::System.Globalization.CultureInfo.CurrentCulture));
            // cid goes into a JavaScript string inside an HTML attribute, so it is
            // JavaScript-encoded first and HTML-attribute-encoded on top. The browser undoes the
            // attribute encoding before the script sees the string.
            @__ctrl.SetDataBoundString(2, global::System.Web.HttpUtility.HtmlAttributeEncode(global::System.Web.HttpUtility.JavaScriptStringEncode(System.Convert.ToString(this.Eval("cid"), global::System.Globalization.CultureInfo.CurrentCulture))));
            // c_flow_id is the third selectRow argument and gets the same two layers of encoding
            // as cid.
            @__ctrl.SetDataBoundString(3, global::System.Web.HttpUtility.HtmlAttributeEncode(global::System.Web.HttpUtility.JavaScriptStringEncode(System.Convert.ToString(this.Eval("c_flow_id"), global::System.Globalization.CultureInfo.CurrentCulture))));
            // The checkbox id becomes check_sub followed by the row number, for example
            // check_sub3.
            @__ctrl.SetDataBoundString(4, System.Convert.ToString((this.Repeater1.Items.Count + 1), global::System.Globalization.CultureInfo.CurrentCulture));
            // The checkbox value is the record's c_flow_id, which checksub and unchecksub receive;
            // it is a plain attribute value, so only attribute encoding is applied.
            @__ctrl.SetDataBoundString(5, global::System.Web.HttpUtility.HtmlAttributeEncode(System.Convert.ToString(this.Eval("c_flow_id"), global::System.Globalization.CultureInfo.CurrentCulture)));
        }
        
        /// <summary>
        /// Builds the second half of each result row: the row number cell, a td_N cell with the
        /// flow id, then the company, status, group and user cells, and the closing tr.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.DataBoundLiteralControl @__BuildControl__control17() {
            global::System.Web.UI.DataBoundLiteralControl @__ctrl;
            // Eight fixed strings around seven bound slots, in the same alternating order as in
            // the first row literal.
            @__ctrl = new global::System.Web.UI.DataBoundLiteralControl(8, 7);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, "\">");
            @__ctrl.SetStaticString(1, "</td>\r\n        <td id=\"td_");
            @__ctrl.SetStaticString(2, "\" style=\"height:24px;word-wrap:break-word;word-break:break-all;text-align:center" +
                    ";\">");
            @__ctrl.SetStaticString(3, "</td>\r\n        <td style=\"height:24px;word-wrap:break-word;word-break:break-all;" +
                    "text-align:center;\">");
            @__ctrl.SetStaticString(4, "</td>\r\n        <td style=\"height:24px;word-wrap:break-word;word-break:break-all;" +
                    "text-align:center;\">");
            @__ctrl.SetStaticString(5, "</td>\r\n        <td style=\"height:24px;word-wrap:break-word;word-break:break-all;" +
                    "text-align:center;\">");
            @__ctrl.SetStaticString(6, "</td>\r\n        <td style=\"height:24px;word-wrap:break-word;word-break:break-all;" +
                    "text-align:center;\">");
            @__ctrl.SetStaticString(7, "</td>\r\n    </tr>\r\n");
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control17);
            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the second row literal. Slots 0 and 1 use the same Items.Count + 1 row number, so
        /// cell td_3 sits in row tr_3.
        /// </summary>
        public void @__DataBind__control17(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            System.Web.UI.WebControls.RepeaterItem Container;
            Container = ((System.Web.UI.WebControls.RepeaterItem)(@__ctrl.BindingContainer));
            @__ctrl.SetDataBoundString(0, System.Convert.ToString((this.Repeater1.Items.Count + 1), global::System.Globalization.CultureInfo.CurrentCulture));
            @__ctrl.SetDataBoundString(1, System.Convert.ToString((this.Repeater1.Items.Count + 1), global::System.Globalization.CultureInfo.CurrentCulture));
            // Record text written as cell content is HTML-encoded; the flow id here matches the
            // checkbox value of the same row.
            @__ctrl.SetDataBoundString(2, global::System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(this.Eval("c_flow_id"), global::System.Globalization.CultureInfo.CurrentCulture)));
            @__ctrl.SetDataBoundString(3, global::System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(this.Eval("cCompany"), global::System.Globalization.CultureInfo.CurrentCulture)));
            // The raw client_status is turned to a string and passed to Getclient_status, and the
            // result is written without HTML encoding. A DBNull field gives an empty string, while
            // a null from Eval makes ToString throw.
            @__ctrl.SetDataBoundString(4, System.Convert.ToString(this.Getclient_status(this.Eval("client_status").ToString()), global::System.Globalization.CultureInfo.CurrentCulture));
            // The weixin_group field is HTML-encoded into the fourth data cell.
            @__ctrl.SetDataBoundString(5, global::System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(this.Eval("weixin_group"), global::System.Globalization.CultureInfo.CurrentCulture)));
            // The cUser field of the record, not the filter box of the same name, is HTML-encoded
            // into the last cell.
            @__ctrl.SetDataBoundString(6, global::System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(this.Eval("cUser"), global::System.Globalization.CultureInfo.CurrentCulture)));
        }
        
        /// <summary>
        /// Item template of Repeater1: adds the two row literals as children 0 and 1 and sets a
        /// render delegate that writes extra text between them.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control15(System.Web.UI.Control @__ctrl) {
            global::System.Web.UI.DataBoundLiteralControl __ctrl1;
            __ctrl1 = this.@__BuildControl__control16();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(__ctrl1);
            global::System.Web.UI.DataBoundLiteralControl __ctrl2;
            __ctrl2 = this.@__BuildControl__control17();
            @__parser.AddParsedSubObject(__ctrl2);
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control15));
        }
        
        /// <summary>
        /// The string from table_show_no_style is written after the first literal, which ends
        /// inside '&lt;td style="height:24px;', and before the second, which begins with '"&gt;'.
        /// That places the returned text inside the style attribute of the row number cell.
        /// </summary>
        private void @__Render__control15(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write(this.table_show_no_style("序号", "''", "40px", "center"));
            parameterContainer.Controls[1].RenderControl(@__w);
        }
        
        /// <summary>
        /// Creates the empty-result label lbmessage with the text "未查到相关的数据！" (no matching data
        /// found), in red, bold, medium size and 24px high; it binds its visibility in the footer.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControl__control22() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "lbmessage";
            @__ctrl.Text = "未查到相关的数据！";
            @__ctrl.Height = new System.Web.UI.WebControls.Unit(24D, System.Web.UI.WebControls.UnitType.Pixel);
            @__ctrl.ForeColor = System.Drawing.Color.Red;
            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Medium;
            @__ctrl.Font.Bold = true;
            // Visibility is set when the label binds, which happens with the footer after all
            // items.
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBinding__control22);
            return @__ctrl;
        }
        
        /// <summary>
        /// Shows the label only when Repeater1 holds no items; the Parse of ToString round trip
        /// gives back the same boolean.
        /// </summary>
        public void @__DataBinding__control22(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = ((System.Web.UI.WebControls.Label)(sender));
            System.Web.UI.WebControls.RepeaterItem Container;
            Container = ((System.Web.UI.WebControls.RepeaterItem)(@__ctrl.BindingContainer));
            @__ctrl.Visible = bool.Parse((this.Repeater1.Items.Count == 0).ToString());
        }
        
        /// <summary>
        /// Builds the single cell of the empty-result row, centered and spanning 20 columns,
        /// holding a line break and then the label.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control21() {
            global::System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlTableCell();
            @__ctrl.Align = "center";
            @__ctrl.ColSpan = 20;
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("<br/>"));
            global::System.Web.UI.WebControls.Label __ctrl1;
            __ctrl1 = this.@__BuildControl__control22();
            @__parser.AddParsedSubObject(__ctrl1);
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the empty-result cell to the cells collection passed in by the row builder.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control20(System.Web.UI.HtmlControls.HtmlTableCellCollection @__ctrl) {
            global::System.Web.UI.HtmlControls.HtmlTableCell @__ctrl1;
            @__ctrl1 = this.@__BuildControl__control21();
            @__ctrl.Add(@__ctrl1);
        }
        
        /// <summary>
        /// Builds the footer row Tr1 with a white background, holding the empty-result cell, and
        /// hooks its visibility binding.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTableRow @__BuildControl__control19() {
            global::System.Web.UI.HtmlControls.HtmlTableRow @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlTableRow();
            @__ctrl.TemplateControl = this;
            @__ctrl.ID = "Tr1";
            @__ctrl.BgColor = "#ffffff";
            this.@__BuildControl__control20(@__ctrl.Cells);
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBinding__control19);
            return @__ctrl;
        }
        
        /// <summary>
        /// The footer binds after every item, so Items.Count is the final count for this page. With
        /// 0 items the row shows; with 5 it is hidden.
        /// </summary>
        public void @__DataBinding__control19(object sender, System.EventArgs e) {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl;
            @__ctrl = ((System.Web.UI.HtmlControls.HtmlTableRow)(sender));
            System.Web.UI.WebControls.RepeaterItem Container;
            Container = ((System.Web.UI.WebControls.RepeaterItem)(@__ctrl.BindingContainer));
            @__ctrl.Visible = bool.Parse((this.Repeater1.Items.Count == 0).ToString());
        }
        
        /// <summary>
        /// Builds the footer's tail: closes the results table and writes the hidden tr_num input
        /// with one bound slot for its value.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.DataBoundLiteralControl @__BuildControl__control23() {
            global::System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = new global::System.Web.UI.DataBoundLiteralControl(2, 1);
            @__ctrl.TemplateControl = this;
            @__ctrl.SetStaticString(0, @"
</table>
<input type=""hidden"" id=""tr_num"" name=""tr_num"" value=""");
            @__ctrl.SetStaticString(1, "\">\r\n");
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control23);
            return @__ctrl;
        }
        
        /// <summary>
        /// tr_num gets Items.Count without +1, the number of rows on the page. With 12 rows it is
        /// "12", which equals the last row's number, so row ids run from tr_1 to tr_{tr_num}.
        /// </summary>
        public void @__DataBind__control23(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl;
            @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            System.Web.UI.WebControls.RepeaterItem Container;
            Container = ((System.Web.UI.WebControls.RepeaterItem)(@__ctrl.BindingContainer));
            @__ctrl.SetDataBoundString(0, System.Convert.ToString(this.Repeater1.Items.Count, global::System.Globalization.CultureInfo.CurrentCulture));
        }
        
        /// <summary>
        /// Footer template of Repeater1: a line break, the empty-result row, then the table close
        /// and tr_num, in that order.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControl__control18(System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n    "));
            global::System.Web.UI.HtmlControls.HtmlTableRow __ctrl1;
            __ctrl1 = this.@__BuildControl__control19();
            @__parser.AddParsedSubObject(__ctrl1);
            global::System.Web.UI.DataBoundLiteralControl __ctrl2;
            __ctrl2 = this.@__BuildControl__control23();
            @__parser.AddParsedSubObject(__ctrl2);
        }
        
        /// <summary>
        /// Creates Repeater1 with header, item and footer templates; no data source is set here, so
        /// rows appear only once one is bound and DataBind is called.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Repeater @__BuildControlRepeater1() {
            global::System.Web.UI.WebControls.Repeater @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Repeater();
            this.Repeater1 = @__ctrl;
            // Each CompiledTemplateBuilder calls its builder method every time the template is
            // instantiated, so every row gets fresh controls and handlers.
            @__ctrl.HeaderTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control14));
            @__ctrl.ItemTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control15));
            @__ctrl.FooterTemplate = new System.Web.UI.CompiledTemplateBuilder(new System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control18));
            @__ctrl.ID = "Repeater1";
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the AspNetPager, stored in AspNetPager1 as form1's child 20, with Chinese first,
        /// previous, next and last labels and a Go button.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::Wuqi.Webdiyer.AspNetPager @__BuildControlAspNetPager1() {
            global::Wuqi.Webdiyer.AspNetPager @__ctrl;
            @__ctrl = new global::Wuqi.Webdiyer.AspNetPager();
            this.AspNetPager1 = @__ctrl;
            @__ctrl.ApplyStyleSheetSkin(this.Page);
            @__ctrl.ID = "AspNetPager1";
            @__ctrl.CssClass = "paginator";
            @__ctrl.CurrentPageButtonClass = "cpb";
            @__ctrl.AlwaysShow = true;
            @__ctrl.FirstPageText = "首页";
            @__ctrl.LastPageText = "尾页";
            @__ctrl.NextPageText = "下一页";
            // The pager's own page size is 12; the rows-per-page box defaults to 30 and is not
            // linked to it in this code.
            @__ctrl.PageSize = 12;
            @__ctrl.PrevPageText = "上一页";
            @__ctrl.ShowCustomInfoSection = global::Wuqi.Webdiyer.ShowCustomInfoSection.Left;
            @__ctrl.CustomInfoTextAlign = System.Web.UI.WebControls.HorizontalAlign.Left;
            @__ctrl.SubmitButtonText = "Go";
            @__ctrl.SubmitButtonClass = "submitBtn";
            @__ctrl.ShowPageIndexBox = global::Wuqi.Webdiyer.ShowPageIndexBox.Always;
            // Numbered page links are hidden, while the page index box and Go button always show,
            // and AlwaysShow keeps the pager visible even with one page.
            @__ctrl.ShowPageIndex = false;
            @__ctrl.LayoutType = global::Wuqi.Webdiyer.LayoutType.Div;
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(" "));
            // Page changes raise PageChanged, handled by AspNetPager1_PageChanged on the page.
            @__ctrl.PageChanged += new System.EventHandler(this.AspNetPager1_PageChanged);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds form1 and adds its 21 children in a fixed order, which sets the indexes that
        /// __Renderform1 uses. For example, cUser is the fifteenth added, so it renders as
        /// Controls[14].
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl1;
            @__ctrl1 = this.@__BuildControlc_flow_id();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // From here on, each builder's result is added at once, so the add order is the index
            // order.
            @__parser.AddParsedSubObject(@__ctrl1);
            global::System.Web.UI.HtmlControls.HtmlInputText __ctrl2;
            __ctrl2 = this.@__BuildControlcCompany();
            @__parser.AddParsedSubObject(__ctrl2);
            global::System.Web.UI.HtmlControls.HtmlSelect __ctrl3;
            __ctrl3 = this.@__BuildControlcTrade();
            @__parser.AddParsedSubObject(__ctrl3);
            global::System.Web.UI.HtmlControls.HtmlSelect __ctrl4;
            __ctrl4 = this.@__BuildControlclient_status();
            @__parser.AddParsedSubObject(__ctrl4);
            global::System.Web.UI.HtmlControls.HtmlSelect __ctrl5;
            __ctrl5 = this.@__BuildControlcType();
            @__parser.AddParsedSubObject(__ctrl5);
            global::System.Web.UI.HtmlControls.HtmlSelect __ctrl6;
            __ctrl6 = this.@__BuildControlclient_property();
            @__parser.AddParsedSubObject(__ctrl6);
            global::System.Web.UI.HtmlControls.HtmlInputText __ctrl7;
            __ctrl7 = this.@__BuildControllast_use_name();
            @__parser.AddParsedSubObject(__ctrl7);
            global::System.Web.UI.HtmlControls.HtmlInputHidden __ctrl8;
            __ctrl8 = this.@__BuildControllast_use_username();
            @__parser.AddParsedSubObject(__ctrl8);
            global::System.Web.UI.HtmlControls.HtmlSelect __ctrl9;
            __ctrl9 = this.@__BuildControlcUser_state();
            @__parser.AddParsedSubObject(__ctrl9);
            global::System.Web.UI.HtmlControls.HtmlInputHidden __ctrl10;
            __ctrl10 = this.@__BuildControlarea_innerid();
            @__parser.AddParsedSubObject(__ctrl10);
            global::System.Web.UI.HtmlControls.HtmlInputHidden __ctrl11;
            __ctrl11 = this.@__BuildControlarea_all_code();
            @__parser.AddParsedSubObject(__ctrl11);
            global::System.Web.UI.HtmlControls.HtmlInputText __ctrl12;
            __ctrl12 = this.@__BuildControlarea_all_name();
            @__parser.AddParsedSubObject(__ctrl12);
            global::System.Web.UI.HtmlControls.HtmlInputText __ctrl13;
            __ctrl13 = this.@__BuildControlcity_all_name();
            @__parser.AddParsedSubObject(__ctrl13);
            global::System.Web.UI.HtmlControls.HtmlInputText __ctrl14;
            __ctrl14 = this.@__BuildControlcAddress();
            @__parser.AddParsedSubObject(__ctrl14);
            global::System.Web.UI.HtmlControls.HtmlInputText __ctrl15;
            __ctrl15 = this.@__BuildControlcUser();
            @__parser.AddParsedSubObject(__ctrl15);
            global::System.Web.UI.HtmlControls.HtmlInputHidden __ctrl16;
            __ctrl16 = this.@__BuildControlcUsername();
            @__parser.AddParsedSubObject(__ctrl16);
            global::System.Web.UI.HtmlControls.HtmlInputText __ctrl17;
            __ctrl17 = this.@__BuildControlhistory_time_start();
            @__parser.AddParsedSubObject(__ctrl17);
            global::System.Web.UI.HtmlControls.HtmlInputText __ctrl18;
            __ctrl18 = this.@__BuildControlhistory_time_end();
            @__parser.AddParsedSubObject(__ctrl18);
            global::System.Web.UI.HtmlControls.HtmlInputText __ctrl19;
            __ctrl19 = this.@__BuildControlshow_row();
            @__parser.AddParsedSubObject(__ctrl19);
            global::System.Web.UI.WebControls.Repeater __ctrl20;
            __ctrl20 = this.@__BuildControlRepeater1();
            @__parser.AddParsedSubObject(__ctrl20);
            global::Wuqi.Webdiyer.AspNetPager __ctrl21;
            __ctrl21 = this.@__BuildControlAspNetPager1();
            @__parser.AddParsedSubObject(__ctrl21);
            // The form's content is written by __Renderform1 rather than by rendering the children
            // in sequence.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes form1's content: the page's top and search-area strings, the filter table with
        /// each field rendered by child index, the Repeater, the select-all and delete bar with the
        /// pager, and the closing result string.
        /// </summary>
        private void @__Renderform1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n");
            // index_top_content and the other content members are written as they stand, with no
            // encoding, around this markup.
            @__w.Write(this.index_top_content);
            @__w.Write("\r\n");
            @__w.Write(this.search_term_up_content);
            @__w.Write(@"
    <tr>
        <td height=""24px"" class=""category"" nowrap=""nowrap"">客户编码：</td>
        <td height=""24px"" class=""tdtext"" width=""16%"">
            ");
            // Controls[0] is c_flow_id; the indexes below follow the order of the Add calls in
            // __BuildControlform1.
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write(@"
        </td>
        <td height=""24px"" class=""category"" width=""9%"" nowrap=""nowrap"">客户名称：</td>
        <td height=""24px"" class=""tdtext"" width=""16%"">
            ");
            parameterContainer.Controls[1].RenderControl(@__w);
            @__w.Write(@"
        </td>
        <td height=""24px"" class=""category"" width=""9%"" nowrap=""nowrap"">所属行业：</td>
        <td height=""24px"" class=""tdtext"" width=""16%"">
            ");
            parameterContainer.Controls[2].RenderControl(@__w);
            @__w.Write(@"
        </td>
        <td height=""24px"" class=""category"" width=""9%"" nowrap=""nowrap"">客户状态：</td>
        <td height=""24px"" class=""tdtext"" width=""16%"">
            ");
            parameterContainer.Controls[3].RenderControl(@__w);
            @__w.Write(@"
        </td>
    </tr>
    <tr>
        <td height=""24px"" class=""category"" nowrap=""nowrap"">客户等级：</td>
        <td height=""24px"" class=""tdtext"">
            ");
            parameterContainer.Controls[4].RenderControl(@__w);
            @__w.Write(@"
        </td>
        <td height=""24px"" class=""category"" nowrap=""nowrap"">客户性质：</td>
        <td height=""24px"" class=""tdtext"">
            ");
            parameterContainer.Controls[5].RenderControl(@__w);
            @__w.Write(@"
        </td>
        <td height=""24px"" class=""category"" width=""9%"" nowrap=""nowrap"">领用人：</td>
        <td height=""24px"" class=""tdtext"" width=""16%"">
            ");
            parameterContainer.Controls[6].RenderControl(@__w);
            // The clear icon empties both last_use_username and last_use_name through
            // document.form1; its negative margin pulls it over the end of the box.
            @__w.Write("<img src=\"../images/del_12.gif\" style=\"MARGIN-TOP: 0px; MARGIN-LEFT:" +
                    " -16px;cursor:pointer;\" align=\"absmiddle\" onclick=\"javascript:document.form1.l" +
                    "ast_use_username.value=\'\';document.form1.last_use_name.value=\'\';\" title=\"清除\" al" +
                    "t=\"\" />\r\n            ");
            // Controls[7] is the hidden last_use_username, placed right after its visible partner.
            parameterContainer.Controls[7].RenderControl(@__w);
            @__w.Write(@"
        </td>
        <td height=""24px"" class=""category"" nowrap=""nowrap"">领用状态：</td>
        <td height=""24px"" class=""tdtext"">
            ");
            parameterContainer.Controls[8].RenderControl(@__w);
            @__w.Write(@"
        </td>
    </tr>
    <tr>
        <td height=""24px"" class=""category"" nowrap=""nowrap"">客户区域：</td>
        <td height=""24px"" class=""tdtext"">
            ");
            // Controls[9] and Controls[10] are the hidden area id and area code fields, written
            // before the visible area name at Controls[11].
            parameterContainer.Controls[9].RenderControl(@__w);
            @__w.Write("\r\n            ");
            parameterContainer.Controls[10].RenderControl(@__w);
            @__w.Write("\r\n\t\t\t");
            parameterContainer.Controls[11].RenderControl(@__w);
            // The area clear icon empties area_all_name, area_innerid and city_all_name;
            // area_all_code keeps its value.
            @__w.Write("<img src=\"../images/del_12.gif\" style=\"MARGIN-TOP: 0px; MARGIN-LEFT: -16px;cu" +
                    "rsor:pointer;\" align=\"absmiddle\" title=\"清除\" alt=\"\" onclick=\"javascript:document" +
                    ".form1.area_all_name.value=\'\';document.form1.area_innerid.value=\'\';document.for" +
                    "m1.city_all_name.value=\'\';\"/>\r\n            ");
            // Controls[12] is city_all_name, placed in the same cell as the area fields.
            parameterContainer.Controls[12].RenderControl(@__w);
            @__w.Write(@"
        </td>
        <td height=""24px"" class=""category"" nowrap=""nowrap"">客户地址：</td>
        <td height=""24px"" class=""tdtext"">
            ");
            parameterContainer.Controls[13].RenderControl(@__w);
            @__w.Write(@"
        </td>
        <td height=""24px"" class=""category"" width=""9%"" nowrap=""nowrap"">业务员人：</td>
        <td height=""24px"" class=""tdtext"" width=""16%"">
            ");
            parameterContainer.Controls[14].RenderControl(@__w);
            // The salesperson clear icon empties cUsername and cUser together.
            @__w.Write("<img src=\"../images/del_12.gif\" style=\"MARGIN-TOP: 0px; MARGIN-LEFT:" +
                    " -16px;cursor:pointer;\" align=\"absmiddle\" onclick=\"javascript:document.form1.c" +
                    "Username.value=\'\';document.form1.cUser.value=\'\';\" title=\"清除\" alt=\"\" />\r\n   " +
                    "         ");
            parameterContainer.Controls[15].RenderControl(@__w);
            @__w.Write(@"
        </td>
    </tr>
    <tr>
        <td height=""24px"" class=""category"" nowrap=""nowrap"">最近操作时间：</td>
        <td height=""24px"" class=""tdtext"" colspan=""3"">
            ");
            // Controls[16] and Controls[17] are the range start and end, each followed by a
            // calendar icon that calls SelectDate on it by id.
            parameterContainer.Controls[16].RenderControl(@__w);
            @__w.Write("<img src=\"../images/date_16.gif\" style=\"MARGIN-TOP: 0px; MARGIN-LEFT:" +
                    " -18px;cursor:pointer;\" align=\"absmiddle\" onclick=\"SelectDate(document.getEleme" +
                    "ntById(\'history_time_start\'));\" alt=\"\" />至");
            parameterContainer.Controls[17].RenderControl(@__w);
            @__w.Write("<img src=\"../images/date_16.gif\" style=\"MARGIN-TOP: 0px; MARGIN-LEFT: -" +
                    "18px;cursor:pointer;\" align=\"absmiddle\" onclick=\"SelectDate(document.getElement" +
                    "ById(\'history_time_end\'));\" alt=\"\" />\r\n        </td>\r\n        <td height=\"24px\" " +
                    "class=\"category\" nowrap=\"nowrap\">每页显示记录数：</td>\r\n        <td height=\"24px\" " +
                    "class=\"tdtext\" colspan=\"3\">\r\n            ");
            // Controls[18] is show_row, the rows-per-page box.
            parameterContainer.Controls[18].RenderControl(@__w);
            // The reset button restores the fields' initial values without posting; the query
            // button calls submit_check from the head script, which posts form1.
            @__w.Write("\r\n        </td>\r\n    </tr>\r\n    <tr>\r" +
                    "\n        <td height=\"24px\" colspan=\"6\" class=\"tdbottom\" align=\"center\">\r\n     " +
                    "       <input type=\"reset\" value=\"重置\" class=\"button_70\">&nbsp;&nbsp;&nbsp;&nbsp;" +
                    "\r\n            <input type=\"button\" value=\"查询\" class=\"button_70\" onclick=\"javascri" +
                    "pt:submit_check();\">\r\n        </td>\r\n    </tr>\r\n</table>\r\n");
            @__w.Write(this.search_term_down_content);
            @__w.Write("\r\n");
            @__w.Write(this.search_result_up_content);
            @__w.Write("\r\n");
            // Controls[19] is Repeater1, whose header, rows and footer form the results table and
            // the tr_num field.
            parameterContainer.Controls[19].RenderControl(@__w);
            // The select-all box calls checked_all_sub or unchecked_all_sub, and the delete button
            // calls delete_band; the pager is written into the right-hand div that follows.
            @__w.Write(@"
<table border=""0"" cellpadding=""0"" cellspacing=""0"" width=""100%"">
    <tr>
    <td height=""28px"" >
    <div style=""float:left"">
    &nbsp;&nbsp;<input type=""checkbox"" onclick=""if(this.checked==true){checked_all_sub()}else{unchecked_all_sub()}"">全选
    <input type=""button"" value=""删除领用及分公司分类"" class=""button ss"" onclick=""delete_band();"">    
    </div>
    <div style=""text-align:right"">");
            // Controls[20] is AspNetPager1, placed in the right-aligned div of the action bar.
            parameterContainer.Controls[20].RenderControl(@__w);
            @__w.Write(" </td> </tr> </table>\r\n");
            @__w.Write(this.search_result_down_content);
            @__w.Write("\r\n");
        }
        
        /// <summary>
        ///BuildControlTree。
        ///</summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.mis_crm_client_management_weixin_group_delete_band_aspx @__ctrl) {
            // Culture is set before any child control is created or any text is added.
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Head markup: title "客户领用 - 实体客户删除领用" (client claim: delete claim of entity clients),
            // page styles and scripts. The ready handler attaches selectUI to selects inside
            // .selectDiv9 and calls changes_status with each new value. submit_check copies
            // #alltrade into form1's alltrade field and then submits.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
<!DOCTYPE html PUBLIC ""-//W3C//DTD HTML 4.01 Transitional//EN"">
<html xmlns=""http://www.w3.org/1999/xhtml"">
<head>
    <title>客户领用 - 实体客户删除领用</title>
    <meta http-equiv=""Content-Type"" content=""text/html; charset=utf-8"" />
    <link href=""../inc/style.css"" rel=""stylesheet"">
    <link href=""../inc/pager.css"" rel=""stylesheet"">
    <script type=""text/javascript"" src=""../js/date.js""></script>
    <script type=""text/javascript"" src=""../js/function.js""></script>
    <script type=""text/javascript"" src=""../js/table_excel.js""></script>
    <link href=""../inc/select/cs/styles.css"" type=""text/css"" rel=""stylesheet"" />
	<script src=""../inc/select/js/jquery.min.js"" type=""text/javascript"" charset=""gbk""></script>
	<script src=""../inc/select/js/select-ui.min.js"" type=""text/javascript"" charset=""gbk""></script>
	<style type=""text/css"">
		.selectDiv9{margin:15px 0;position:relative;z-index:9999998;margin-left: -3px;}
	</style>
	<script type=""text/javascript"">  
	$(document).ready(function (e) {
		$("".selectDiv9"").find(""select"").selectUI(0,200).setValChangeHandle(function (器, 值){
			changes_status(值);
		});
	});
	function submit_check()
	{
		document.form1.alltrade.value=$(""#alltrade"").val();
		form1.submit();
	}
	</script>
</head>
<body marginwidth=""0"" marginheight=""0"">
"));
            // The form goes between the head literal and the closing literal, so its rendered
            // markup falls inside body.
            System.Web.UI.HtmlControls.HtmlForm __ctrl1;
            __ctrl1 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(__ctrl1);
            // A hidden iframe named hidden_iframe1, loading client_use_give_up.aspx, follows the
            // form; its name lets a form target or link load into it without leaving the page.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
<iframe width=""600"" height=""200"" src=""client_use_give_up.aspx"" id=""hidden_iframe1"" name=""hidden_iframe1"" style=""display:none;"" border=""1""></iframe>
</body>
</html>
"));
        }
        
        /// <summary>
        /// Sets up each instance: the string resource pointer is set before the tree is built, and
        /// dependencies are added after it. Request validation is switched on last.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Offset 0 into the shared resource read once by the constructor.
            this.SetStringResourcePointer(global::ASP.mis_crm_client_management_weixin_group_delete_band_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.mis_crm_client_management_weixin_group_delete_band_aspx.@__fileDependencies);
            // ValidateInput marks the request's form, query string and cookies for validation,
            // which runs when those collections are first read.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed constant for this page type.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -923070337;
        }
        
        /// <summary>
        /// Handles a request by passing the context to the base Page processing, which runs the
        /// page life cycle with the control tree built above.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
