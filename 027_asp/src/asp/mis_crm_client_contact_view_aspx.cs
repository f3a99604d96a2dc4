/*
 * Builds and renders a read-style contact detail form for the page at
 * ~/MIS/crm/client_contact_view.aspx. The constructor records the page path and, on first use,
 * loads a shared UTF-8 text resource and a file-dependency list into static fields.
 * FrameworkInitialize then builds the page's control tree: a resource-based literal, an HtmlForm
 * holding 46 input and select controls, and a closing literal. Each control comes from its own
 * builder method and is also stored in an inherited field. The form renders through __Renderform1,
 * which writes table markup between its children by index, so the order of AddParsedSubObject
 * calls in __BuildControlform1 must stay in step with the Controls[n] indices used there.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using System.Data.OleDb;

namespace ASP
{
    /// <summary>
    /// Inherits MIS_crm_client_contact_view, which must declare every control field assigned below
    /// (belong_client_flow_id, contact_name, form1 and the rest) as well as the four values written
    /// raw during rendering. Implementing IHttpHandler lets the runtime hand a request straight to
    /// ProcessRequest.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class mis_crm_client_contact_view_aspx : global::MIS_crm_client_contact_view, System.Web.IHttpHandler
    {
        
        /// <summary>
        /// Static and shared by every instance in the application domain. It stays false until the
        /// first constructor has filled both __stringResource and __fileDependencies, and it gates
        /// that one-time setup.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the page's UTF-8 text block as returned by ReadStringResource. FrameworkInitialize
        /// hands it to SetStringResourcePointer. The three resource reads in this class cover
        /// offsets 0 to 2235 of it: 0+842, 842+866 and 1708+528.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// The wrapped form of the two dependency paths. It is built once in the constructor and
        /// attached to each new instance in FrameworkInitialize, so every instance reports the same
        /// dependency list.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Runs once per page instance. The path and script timeout are set on every construction,
        /// but the resource and dependency statics are loaded only while __initialized is still
        /// false.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public mis_crm_client_contact_view_aspx() {
            string[] dependencies;
            // Set before the static check, so every instance gets its path, including instances
            // created after the shared data is already loaded.
            this.AppRelativeVirtualPath = "~/MIS/crm/client_contact_view.aspx";
            // Only the first construction enters this block. Later instances reuse the same
            // resource pointer and dependency list instead of reading them again.
            if ((global::ASP.mis_crm_client_contact_view_aspx.@__initialized == false)) {
                // Reads the embedded text that WriteUTF8ResourceString and
                // CreateResourceBasedLiteralControl later slice by offset and length. The offsets
                // used in this class must fall inside it.
                global::ASP.mis_crm_client_contact_view_aspx.@__stringResource = this.ReadStringResource();
                // Two entries: the page markup and the code file next to it. A change to either
                // file is reported through the dependency list added in FrameworkInitialize.
                dependencies = new string[2];
                dependencies[0] = "~/MIS/crm/client_contact_view.aspx";
                dependencies[1] = "~/MIS/crm/client_contact_view.aspx.cs";
                // Converts the raw virtual paths into the wrapped form that
                // AddWrappedFileDependencies expects, so each request does not rebuild the list.
                global::ASP.mis_crm_client_contact_view_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set only after both statics are assigned, so a true flag means both values are
                // ready for FrameworkInitialize to use.
                global::ASP.mis_crm_client_contact_view_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds, so 30,000,000 gives this request about 347
            // days to run (30,000,000 / 86,400 ≈ 347.2). It is assigned on every construction, not
            // only inside the one-time block.
            this.Server.ScriptTimeout = 30000000;
        }

        /// <summary>
        /// Builds the first form child (Controls[0]), a borderless, transparent text input at 99%
        /// width with a 50-character limit. It is one of only three inputs carrying Need="1"; the
        /// other two are belong_client_name and contact_name.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControlbelong_client_flow_id() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            // Stores the new control in the inherited field so other page code can set or read its
            // Value. A new control is created for each page instance, so the field never holds a
            // control from an earlier request.
            this.@belong_client_flow_id = @__ctrl;
            @__ctrl.Name = "belong_client_flow_id";
            @__ctrl.ID = "belong_client_flow_id";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");
            // The markup starts the field empty. Any value the user sees has to be assigned to the
            // field after the control tree is built and before rendering.
            @__ctrl.Value = "";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Need", "1");
            // Renders as the maxlength attribute, so the browser stops typing at 50 characters.
            // The server does not check the posted length here.
            @__ctrl.MaxLength = 50;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[1], a 50-character text input with Need="1". __Renderform1 places it in
        /// a cell spanning three columns next to the first input.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControlbelong_client_name() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.@belong_client_name = @__ctrl;
            @__ctrl.Name = "belong_client_name";
            @__ctrl.ID = "belong_client_name";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");
            // Starts empty, like the other text inputs. Its displayed value has to be set on the
            // inherited field before rendering.
            @__ctrl.Value = "";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Need", "1");
            @__ctrl.MaxLength = 50;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[2], a text input with Need="1" and a larger limit of 100 characters. It
        /// is rendered in the second table row, under the first two inputs.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControlcontact_name() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.@contact_name = @__ctrl;
            @__ctrl.Name = "contact_name";
            @__ctrl.ID = "contact_name";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");
            @__ctrl.Value = "";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Need", "1");
            // The limit is 100 rather than the 50 used by the two inputs above, so longer names
            // can be typed in the browser.
            @__ctrl.MaxLength = 100;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[3]. It has the same styling and the same 50-character limit as the
        /// inputs above, but no Need attribute, so it does not carry that marker.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControlcontact_nick_name() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.@contact_nick_name = @__ctrl;
            @__ctrl.Name = "contact_nick_name";
            @__ctrl.ID = "contact_nick_name";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");
            @__ctrl.Value = "";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            @__ctrl.MaxLength = 50;
            return @__ctrl;
        }
        
        /// <summary>
        /// First option of contact_sex, with value "0" and text 男 (male). Because it is marked
        /// Selected, the dropdown posts "0" unless the user or page code changes the selection.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control2() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "0";
            // This is the only preselected item in contact_sex, so on a fresh render that select
            // shows 男 rather than 女.
            @__ctrl.Selected = true;
            @__ctrl.Text = "男";
            return @__ctrl;
        }
        
        /// <summary>
        /// Second option of contact_sex, with value "1" and text 女 (female). It is not preselected.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control3() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "1";
            @__ctrl.Text = "女";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[4], a dropdown with two options. Unlike the other selects on this page
        /// it has no empty placeholder, so some value ("0" or "1") is always selected when it
        /// posts.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlSelect __BuildControlcontact_sex() {
            System.Web.UI.HtmlControls.HtmlSelect @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlSelect();
            this.@contact_sex = @__ctrl;
            // A Size of 1 renders a single-line dropdown rather than a scrolling list box.
            @__ctrl.Size = 1;
            @__ctrl.Name = "contact_sex";
            @__ctrl.ID = "contact_sex";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            // Option order follows the AddParsedSubObject calls. Here "0" is added before "1", so
            // 男 appears first in the list.
            System.Web.UI.WebControls.ListItem __item1 = this.__BuildControl__control2();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // For HtmlSelect, adding a parsed ListItem puts it into the control's Items
            // collection, which is what gets rendered as an option element.
            __parser.AddParsedSubObject(__item1);
            System.Web.UI.WebControls.ListItem __item2 = this.__BuildControl__control3();
            __parser.AddParsedSubObject(__item2);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[5], a read-only text input whose value is meant to be filled when it is
        /// clicked, through the client-side SelectDate function called with the element itself.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControlcontact_birthday() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.@contact_birthday = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            @__ctrl.Name = "contact_birthday";
            @__ctrl.ID = "contact_birthday";
            // Size asks for about 10 characters of width, but the style set a few lines later uses
            // width:99%, and in browsers the CSS width takes precedence over the size attribute.
            @__ctrl.Size = 10;
            // The 20-character limit only matters for typed input. Because the field is read-only,
            // its text changes only through script.
            @__ctrl.MaxLength = 20;
            // Starts empty, so with no value assigned on the inherited field the cell shows blank
            // until a date is picked.
            @__ctrl.Value = "";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onclick", "SelectDate(this);");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("readonly", "readonly");
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[6], a plain 50-character text input that renders in the third row with
        /// the birthday and position fields.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControlcontact_dept() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.@contact_dept = @__ctrl;
            @__ctrl.Name = "contact_dept";
            @__ctrl.ID = "contact_dept";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");
            @__ctrl.Value = "";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            @__ctrl.MaxLength = 50;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[7], a plain 50-character text input and the last cell of the
        /// birthday/department row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControlcontact_position() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.@contact_position = @__ctrl;
            @__ctrl.Name = "contact_position";
            @__ctrl.ID = "contact_position";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");
            @__ctrl.Value = "";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            @__ctrl.MaxLength = 50;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[8], a 100-character text input that opens the fourth row. No digit
        /// filter is applied, unlike height and weight.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControlcontact_tel() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.@contact_tel = @__ctrl;
            @__ctrl.Name = "contact_tel";
            @__ctrl.ID = "contact_tel";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");
            @__ctrl.Value = "";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            @__ctrl.MaxLength = 100;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[9], a 100-character text input. It accepts any characters because it has
        /// no keypress handler.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControlcontact_mobile() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.@contact_mobile = @__ctrl;
            @__ctrl.Name = "contact_mobile";
            @__ctrl.ID = "contact_mobile";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");
            @__ctrl.Value = "";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            @__ctrl.MaxLength = 100;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[10], a 100-character text input that closes the row of phone numbers.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControlcontact_fax() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.@contact_fax = @__ctrl;
            @__ctrl.Name = "contact_fax";
            @__ctrl.ID = "contact_fax";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");
            @__ctrl.Value = "";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            @__ctrl.MaxLength = 100;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[11], a 255-character text input. Nothing here checks the address format
        /// on either side.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControlcontact_email() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.@contact_email = @__ctrl;
            @__ctrl.Name = "contact_email";
            @__ctrl.ID = "contact_email";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");
            @__ctrl.Value = "";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            @__ctrl.MaxLength = 255;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[12], a 50-character plain text input with no numeric restriction.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControlcontact_qq() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.@contact_qq = @__ctrl;
            @__ctrl.Name = "contact_qq";
            @__ctrl.ID = "contact_qq";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");
            @__ctrl.Value = "";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            @__ctrl.MaxLength = 50;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[13], a 100-character text input that ends the Email/QQ/MSN row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControlcontact_msn() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.@contact_msn = @__ctrl;
            @__ctrl.Name = "contact_msn";
            @__ctrl.ID = "contact_msn";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");
            @__ctrl.Value = "";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            @__ctrl.MaxLength = 100;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[14], a hidden input. The city_all_name click script reads it as
        /// document.form1.city_innerid.value, so renaming this ID or the form ID breaks the popup
        /// URL.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputHidden __BuildControlcity_innerid() {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            this.@city_innerid = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            @__ctrl.Name = "city_innerid";
            @__ctrl.ID = "city_innerid";
            // No Value is assigned, so the field renders empty until page code or the popup fills
            // it.
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[15], a second hidden input. It is rendered in the same table cell as
        /// city_innerid and the visible city name.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputHidden __BuildControlcity_all_code() {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            this.@city_all_code = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            @__ctrl.Name = "city_all_code";
            @__ctrl.ID = "city_all_code";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[16], a read-only text input. Clicking it opens a 450×350 popup with
        /// scrollbars at slc_city_list.asp. For example, if city_innerid holds 12, the popup URL is
        /// slc_city_list.asp?city_id=12, resolved against the page's folder ~/MIS/crm/.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControlcity_all_name() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.@city_all_name = @__ctrl;
            @__ctrl.Name = "city_all_name";
            @__ctrl.ID = "city_all_name";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onclick", "window.open(\'slc_city_list.asp?city_id=\'+document.form1.city_innerid.value,\'\',\'toolbar=no,scrollbars=yes,resizable=1,menubar=no,width=450,height=350\');");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            // Size 8 is overridden visually by the width:99% style set just above.
            @__ctrl.Size = 8;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("readonly", "readonly");
            // Because the field is read-only, the city can only be set by script rather than by
            // typing. No Value is assigned here.
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[17], a 255-character text input rendered in a cell spanning three
        /// columns beside the city cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControlcontact_address() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.@contact_address = @__ctrl;
            @__ctrl.Name = "contact_address";
            @__ctrl.ID = "contact_address";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");
            @__ctrl.Value = "";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            @__ctrl.MaxLength = 255;
            return @__ctrl;
        }
        
        /// <summary>
        /// First option of contact_status, with an empty value and text 请选择 ("please choose"). As
        /// the preselected item, it makes an untouched dropdown post an empty string rather than
        /// "0" or "1".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control4() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "";
            @__ctrl.Selected = true;
            @__ctrl.Text = "请选择";
            return @__ctrl;
        }
        
        /// <summary>
        /// Status option with value "0" and text 禁用 (disabled).
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control5() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "0";
            @__ctrl.Text = "禁用";
            return @__ctrl;
        }
        
        /// <summary>
        /// Status option with value "1" and text 正常 (normal).
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control6() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "1";
            @__ctrl.Text = "正常";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[18], a dropdown with three options: the empty placeholder, then "0",
        /// then "1". The caller must treat an empty posted value as no status chosen.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlSelect __BuildControlcontact_status() {
            System.Web.UI.HtmlControls.HtmlSelect @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlSelect();
            this.@contact_status = @__ctrl;
            @__ctrl.Size = 1;
            @__ctrl.Name = "contact_status";
            @__ctrl.ID = "contact_status";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            // Items are added placeholder first, so the default selection is also the first entry
            // shown.
            System.Web.UI.WebControls.ListItem __item4 = this.__BuildControl__control4();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__item4);
            System.Web.UI.WebControls.ListItem __item5 = this.__BuildControl__control5();
            __parser.AddParsedSubObject(__item5);
            System.Web.UI.WebControls.ListItem __item6 = this.__BuildControl__control6();
            __parser.AddParsedSubObject(__item6);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[19]. Its label and row start come from the second resource block,
        /// written just before it in __Renderform1, not from a literal string.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControlcontact_education() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.@contact_education = @__ctrl;
            @__ctrl.Name = "contact_education";
            @__ctrl.ID = "contact_education";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");
            @__ctrl.Value = "";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            @__ctrl.MaxLength = 50;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[20], a plain 50-character text input rendered after the label 学位.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControlcontact_degree() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.@contact_degree = @__ctrl;
            @__ctrl.Name = "contact_degree";
            @__ctrl.ID = "contact_degree";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");
            @__ctrl.Value = "";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            @__ctrl.MaxLength = 50;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[21], a plain 50-character text input rendered in the same row as degree
        /// and school.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControlcontact_specialty() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.@contact_specialty = @__ctrl;
            @__ctrl.Name = "contact_specialty";
            @__ctrl.ID = "contact_specialty";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");
            @__ctrl.Value = "";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            @__ctrl.MaxLength = 50;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[22], a 50-character text input that ends the education row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControlcontact_graduate_school() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.@contact_graduate_school = @__ctrl;
            @__ctrl.Name = "contact_graduate_school";
            @__ctrl.ID = "contact_graduate_school";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");
            @__ctrl.Value = "";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            @__ctrl.MaxLength = 50;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[23], a plain 50-character text input that opens the row with nation,
        /// height and weight.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControlcontact_native_place() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.@contact_native_place = @__ctrl;
            @__ctrl.Name = "contact_native_place";
            @__ctrl.ID = "contact_native_place";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");
            @__ctrl.Value = "";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            @__ctrl.MaxLength = 50;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[24], a plain 50-character text input.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControlcontact_nation() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.@contact_nation = @__ctrl;
            @__ctrl.Name = "contact_nation";
            @__ctrl.ID = "contact_nation";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");
            @__ctrl.Value = "";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            @__ctrl.MaxLength = 50;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[25], a numeric-only text input without the Text CSS class. On keypress
        /// it allows only keyCode 46 (.), 45 (-) and 48–57 (digits) and blocks every other key
        /// through event.returnValue. Paste and drag-enter are refused, so the filtered keyboard is
        /// the only way to enter text.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControlcontact_height() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.@contact_height = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            @__ctrl.Name = "contact_height";
            @__ctrl.ID = "contact_height";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            // Allows five characters, so "172.5" fits exactly. On change, a value that fails the
            // client isnumeric check, is empty, or is below zero is reset to 0. For example, "-3"
            // passes the keypress filter because 45 is allowed, but becomes 0 on change.
            @__ctrl.MaxLength = 5;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onkeypress", "if (event.keyCode!=46 && event.keyCode!=45 && (event.keyCode<48 || event.keyCode>57)) event.returnValue=false");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onpaste", "return false;");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("ondragenter", "return false");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("datatype", "Number");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onchange", "if(!isnumeric(this.value,0)){this.value=0};if(this.value==\'\' || this.value<0){this.value=0;};");
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[26] with the same numeric handlers as contact_height: only ., - and
        /// digits can be typed, paste and drag are blocked, and invalid or negative values are
        /// reset to 0 on change.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControlcontact_weight() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.@contact_weight = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            @__ctrl.Name = "contact_weight";
            @__ctrl.ID = "contact_weight";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            // Same five-character limit as height. A value like "65.25" fills it completely and no
            // further key is accepted.
            @__ctrl.MaxLength = 5;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onkeypress", "if (event.keyCode!=46 && event.keyCode!=45 && (event.keyCode<48 || event.keyCode>57)) event.returnValue=false");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onpaste", "return false;");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("ondragenter", "return false");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("datatype", "Number");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onchange", "if(!isnumeric(this.value,0)){this.value=0};if(this.value==\'\' || this.value<0){this.value=0;};");
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[27], a plain 50-character text input with the Text class and no numeric
        /// handlers.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControlcontact_build() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.@contact_build = @__ctrl;
            @__ctrl.Name = "contact_build";
            @__ctrl.ID = "contact_build";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");
            @__ctrl.Value = "";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            @__ctrl.MaxLength = 50;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[28]. Unlike height and weight it has no keypress or change filter, so
        /// any text up to 50 characters can be entered.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControlcontact_shoe_number() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.@contact_shoe_number = @__ctrl;
            @__ctrl.Name = "contact_shoe_number";
            @__ctrl.ID = "contact_shoe_number";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");
            @__ctrl.Value = "";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            @__ctrl.MaxLength = 50;
            return @__ctrl;
        }
        
        /// <summary>
        /// Placeholder option for contact_like_smoking, with an empty value and the preselected 请选择
        /// text, so an untouched dropdown posts an empty string.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control7() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "";
            @__ctrl.Selected = true;
            @__ctrl.Text = "请选择";
            return @__ctrl;
        }
        
        /// <summary>
        /// Smoking option with value "0" and text 否 (no).
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control8() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "0";
            @__ctrl.Text = "否";
            return @__ctrl;
        }
        
        /// <summary>
        /// Smoking option with value "1" and text 是 (yes).
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control9() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "1";
            @__ctrl.Text = "是";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[29], a three-option dropdown (empty, "0", "1") in the row with build and
        /// shoe size.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlSelect __BuildControlcontact_like_smoking() {
            System.Web.UI.HtmlControls.HtmlSelect @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlSelect();
            this.@contact_like_smoking = @__ctrl;
            @__ctrl.Size = 1;
            @__ctrl.Name = "contact_like_smoking";
            @__ctrl.ID = "contact_like_smoking";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            // The placeholder is added first, which makes it both the first entry shown and the
            // default selection.
            System.Web.UI.WebControls.ListItem __item7 = this.__BuildControl__control7();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__item7);
            System.Web.UI.WebControls.ListItem __item8 = this.__BuildControl__control8();
            __parser.AddParsedSubObject(__item8);
            System.Web.UI.WebControls.ListItem __item9 = this.__BuildControl__control9();
            __parser.AddParsedSubObject(__item9);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[30], a 50-character text input rendered next to the smoking dropdown. It
        /// is filled independently of that dropdown's value.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControlcontact_like_smoke_brand() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.@contact_like_smoke_brand = @__ctrl;
            @__ctrl.Name = "contact_like_smoke_brand";
            @__ctrl.ID = "contact_like_smoke_brand";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");
            @__ctrl.Value = "";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            @__ctrl.MaxLength = 50;
            return @__ctrl;
        }
        
        /// <summary>
        /// Placeholder option for contact_like_drinking, with an empty value and preselected.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control10() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "";
            @__ctrl.Selected = true;
            @__ctrl.Text = "请选择";
            return @__ctrl;
        }
        
        /// <summary>
        /// Drinking option with value "0" and text 否 (no).
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control11() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "0";
            @__ctrl.Text = "否";
            return @__ctrl;
        }
        
        /// <summary>
        /// Drinking option with value "1" and text 是 (yes).
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control12() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "1";
            @__ctrl.Text = "是";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[31], a three-option dropdown built the same way as the smoking one: an
        /// empty placeholder first, then "0" and "1".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlSelect __BuildControlcontact_like_drinking() {
            System.Web.UI.HtmlControls.HtmlSelect @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlSelect();
            this.@contact_like_drinking = @__ctrl;
            @__ctrl.Size = 1;
            @__ctrl.Name = "contact_like_drinking";
            @__ctrl.ID = "contact_like_drinking";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            System.Web.UI.WebControls.ListItem __item10 = this.__BuildControl__control10();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__item10);
            System.Web.UI.WebControls.ListItem __item11 = this.__BuildControl__control11();
            __parser.AddParsedSubObject(__item11);
            System.Web.UI.WebControls.ListItem __item12 = this.__BuildControl__control12();
            __parser.AddParsedSubObject(__item12);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[32], a 50-character plain text input.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControlcontact_like_wine_type() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.@contact_like_wine_type = @__ctrl;
            @__ctrl.Name = "contact_like_wine_type";
            @__ctrl.ID = "contact_like_wine_type";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");
            @__ctrl.Value = "";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            @__ctrl.MaxLength = 50;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[33], a 50-character plain text input.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControlcontact_like_wine_brand() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.@contact_like_wine_brand = @__ctrl;
            @__ctrl.Name = "contact_like_wine_brand";
            @__ctrl.ID = "contact_like_wine_brand";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");
            @__ctrl.Value = "";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            @__ctrl.MaxLength = 50;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[34], a free-text input. It has no numeric filter, unlike height and
        /// weight, so any text up to 50 characters is accepted.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControlcontact_drinking_capacity() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.@contact_drinking_capacity = @__ctrl;
            @__ctrl.Name = "contact_drinking_capacity";
            @__ctrl.ID = "contact_drinking_capacity";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");
            @__ctrl.Value = "";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            @__ctrl.MaxLength = 50;
            return @__ctrl;
        }
        
        /// <summary>
        /// Placeholder option for contact_like_tea, with an empty value and preselected.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control13() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "";
            @__ctrl.Selected = true;
            @__ctrl.Text = "请选择";
            return @__ctrl;
        }
        
        /// <summary>
        /// Tea option with value "0" and text 否 (no).
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control14() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "0";
            @__ctrl.Text = "否";
            return @__ctrl;
        }
        
        /// <summary>
        /// Tea option with value "1" and text 是 (yes).
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control15() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "1";
            @__ctrl.Text = "是";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[35], the tea dropdown: an empty placeholder followed by "0" and "1".
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlSelect __BuildControlcontact_like_tea() {
            System.Web.UI.HtmlControls.HtmlSelect @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlSelect();
            this.@contact_like_tea = @__ctrl;
            @__ctrl.Size = 1;
            @__ctrl.Name = "contact_like_tea";
            @__ctrl.ID = "contact_like_tea";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            System.Web.UI.WebControls.ListItem __item13 = this.__BuildControl__control13();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__item13);
            System.Web.UI.WebControls.ListItem __item14 = this.__BuildControl__control14();
            __parser.AddParsedSubObject(__item14);
            System.Web.UI.WebControls.ListItem __item15 = this.__BuildControl__control15();
            __parser.AddParsedSubObject(__item15);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[36], a 50-character plain text input rendered next to the tea dropdown.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControlcontact_like_tea_type() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.@contact_like_tea_type = @__ctrl;
            @__ctrl.Name = "contact_like_tea_type";
            @__ctrl.ID = "contact_like_tea_type";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");
            @__ctrl.Value = "";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            @__ctrl.MaxLength = 50;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[37], a 50-character plain text input.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControlcontact_diet() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.@contact_diet = @__ctrl;
            @__ctrl.Name = "contact_diet";
            @__ctrl.ID = "contact_diet";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");
            @__ctrl.Value = "";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            @__ctrl.MaxLength = 50;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[38], a 50-character plain text input that closes the tea row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControlcontact_illness() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.@contact_illness = @__ctrl;
            @__ctrl.Name = "contact_illness";
            @__ctrl.ID = "contact_illness";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");
            @__ctrl.Value = "";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            @__ctrl.MaxLength = 50;
            return @__ctrl;
        }
        
        /// <summary>
        /// Placeholder option for contact_drive_license, with an empty value and preselected.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control16() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "";
            @__ctrl.Selected = true;
            @__ctrl.Text = "请选择";
            return @__ctrl;
        }
        
        /// <summary>
        /// Licence option with value "0" and text 没有 (none).
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control17() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "0";
            @__ctrl.Text = "没有";
            return @__ctrl;
        }
        
        /// <summary>
        /// Licence option with value "1" and text 有 (has).
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control18() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "1";
            @__ctrl.Text = "有";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[39], a three-option dropdown that opens the licence and car row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlSelect __BuildControlcontact_drive_license() {
            System.Web.UI.HtmlControls.HtmlSelect @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlSelect();
            this.@contact_drive_license = @__ctrl;
            @__ctrl.Size = 1;
            @__ctrl.Name = "contact_drive_license";
            @__ctrl.ID = "contact_drive_license";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            // Added first and preselected, so an untouched licence field posts an empty value.
            System.Web.UI.WebControls.ListItem __item16 = this.__BuildControl__control16();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__item16);
            System.Web.UI.WebControls.ListItem __item17 = this.__BuildControl__control17();
            __parser.AddParsedSubObject(__item17);
            System.Web.UI.WebControls.ListItem __item18 = this.__BuildControl__control18();
            __parser.AddParsedSubObject(__item18);
            return @__ctrl;
        }
        
        /// <summary>
        /// Placeholder option for contact_car, with an empty value and preselected.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control19() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "";
            @__ctrl.Selected = true;
            @__ctrl.Text = "请选择";
            return @__ctrl;
        }
        
        /// <summary>
        /// Car option with value "0" and text 没有 (none).
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control20() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "0";
            @__ctrl.Text = "没有";
            return @__ctrl;
        }
        
        /// <summary>
        /// Car option with value "1" and text 有 (has).
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.ListItem __BuildControl__control21() {
            System.Web.UI.WebControls.ListItem @__ctrl;
            @__ctrl = new System.Web.UI.WebControls.ListItem();
            @__ctrl.Value = "1";
            @__ctrl.Text = "有";
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[40], a three-option dropdown. Its choice does not enable or disable the
        /// car type and number inputs; they are separate fields.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlSelect __BuildControlcontact_car() {
            System.Web.UI.HtmlControls.HtmlSelect @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlSelect();
            this.@contact_car = @__ctrl;
            @__ctrl.Size = 1;
            @__ctrl.Name = "contact_car";
            @__ctrl.ID = "contact_car";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            System.Web.UI.WebControls.ListItem __item19 = this.__BuildControl__control19();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__item19);
            System.Web.UI.WebControls.ListItem __item20 = this.__BuildControl__control20();
            __parser.AddParsedSubObject(__item20);
            System.Web.UI.WebControls.ListItem __item21 = this.__BuildControl__control21();
            __parser.AddParsedSubObject(__item21);
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[41], a 50-character plain text input.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControlcontact_car_type() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.@contact_car_type = @__ctrl;
            @__ctrl.Name = "contact_car_type";
            @__ctrl.ID = "contact_car_type";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");
            @__ctrl.Value = "";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            @__ctrl.MaxLength = 50;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[42], a 50-character plain text input that ends the car row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControlcontact_car_number() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.@contact_car_number = @__ctrl;
            @__ctrl.Name = "contact_car_number";
            @__ctrl.ID = "contact_car_number";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");
            @__ctrl.Value = "";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            @__ctrl.MaxLength = 50;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[43], a 100-character text input rendered in a cell spanning three
        /// columns.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControlcontact_feature() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.@contact_feature = @__ctrl;
            @__ctrl.Name = "contact_feature";
            @__ctrl.ID = "contact_feature";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");
            @__ctrl.Value = "";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            @__ctrl.MaxLength = 100;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[44], a 100-character text input that shares a row with the feature field
        /// and also spans three columns.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControlcontact_interest_and_speciality() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.@contact_interest_and_speciality = @__ctrl;
            @__ctrl.Name = "contact_interest_and_speciality";
            @__ctrl.ID = "contact_interest_and_speciality";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");
            @__ctrl.Value = "";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            @__ctrl.MaxLength = 100;
            return @__ctrl;
        }
        
        /// <summary>
        /// Builds Controls[45], the last form child: a 100-character text input rendered alone in a
        /// cell spanning seven columns, so the label and cell together fill eight columns.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText __BuildControlcontact_note() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.@contact_note = @__ctrl;
            @__ctrl.Name = "contact_note";
            @__ctrl.ID = "contact_note";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");
            @__ctrl.Value = "";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "border:0px;width:99%;background-color:transparent;");
            @__ctrl.MaxLength = 100;
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates the form and adds 46 children in a fixed order. Each child's position becomes
        /// its Controls index, which __Renderform1 relies on; inserting, removing or reordering a
        /// child here shifts every later index there.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm __BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.@form1 = @__ctrl;
            // The ID form1 is also what the city popup script reaches through document.form1, so
            // renaming the form breaks that script.
            @__ctrl.ID = "form1";
            // The first child added becomes Controls[0], the first control written by
            // __Renderform1.
            System.Web.UI.HtmlControls.HtmlInputText __ctrl1 = this.__BuildControlbelong_client_flow_id();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            __parser.AddParsedSubObject(__ctrl1);
            System.Web.UI.HtmlControls.HtmlInputText __ctrl2 = this.__BuildControlbelong_client_name();
            __parser.AddParsedSubObject(__ctrl2);
            System.Web.UI.HtmlControls.HtmlInputText __ctrl3 = this.__BuildControlcontact_name();
            __parser.AddParsedSubObject(__ctrl3);
            System.Web.UI.HtmlControls.HtmlInputText __ctrl4 = this.__BuildControlcontact_nick_name();
            __parser.AddParsedSubObject(__ctrl4);
            System.Web.UI.HtmlControls.HtmlSelect __ctrl5 = this.__BuildControlcontact_sex();
            __parser.AddParsedSubObject(__ctrl5);
            System.Web.UI.HtmlControls.HtmlInputText __ctrl6 = this.__BuildControlcontact_birthday();
            __parser.AddParsedSubObject(__ctrl6);
            System.Web.UI.HtmlControls.HtmlInputText __ctrl7 = this.__BuildControlcontact_dept();
            __parser.AddParsedSubObject(__ctrl7);
            System.Web.UI.HtmlControls.HtmlInputText __ctrl8 = this.__BuildControlcontact_position();
            __parser.AddParsedSubObject(__ctrl8);
            System.Web.UI.HtmlControls.HtmlInputText __ctrl9 = this.__BuildControlcontact_tel();
            __parser.AddParsedSubObject(__ctrl9);
            System.Web.UI.HtmlControls.HtmlInputText __ctrl10 = this.__BuildControlcontact_mobile();
            __parser.AddParsedSubObject(__ctrl10);
            System.Web.UI.HtmlControls.HtmlInputText __ctrl11 = this.__BuildControlcontact_fax();
            __parser.AddParsedSubObject(__ctrl11);
            System.Web.UI.HtmlControls.HtmlInputText __ctrl12 = this.__BuildControlcontact_email();
            __parser.AddParsedSubObject(__ctrl12);
            System.Web.UI.HtmlControls.HtmlInputText __ctrl13 = this.__BuildControlcontact_qq();
            __parser.AddParsedSubObject(__ctrl13);
            System.Web.UI.HtmlControls.HtmlInputText __ctrl14 = this.__BuildControlcontact_msn();
            __parser.AddParsedSubObject(__ctrl14);
            // The two hidden city fields take indices 14 and 15, between MSN at 13 and the visible
            // city name at 16.
            System.Web.UI.HtmlControls.HtmlInputHidden __ctrl15 = this.__BuildControlcity_innerid();
            __parser.AddParsedSubObject(__ctrl15);
            System.Web.UI.HtmlControls.HtmlInputHidden __ctrl16 = this.__BuildControlcity_all_code();
            __parser.AddParsedSubObject(__ctrl16);
            System.Web.UI.HtmlControls.HtmlInputText __ctrl17 = this.__BuildControlcity_all_name();
            __parser.AddParsedSubObject(__ctrl17);
            System.Web.UI.HtmlControls.HtmlInputText __ctrl18 = this.__BuildControlcontact_address();
            __parser.AddParsedSubObject(__ctrl18);
            // The status dropdown becomes Controls[18]. It is the last control before the second
            // resource block in the render method.
            System.Web.UI.HtmlControls.HtmlSelect __ctrl19 = this.__BuildControlcontact_status();
            __parser.AddParsedSubObject(__ctrl19);
            System.Web.UI.HtmlControls.HtmlInputText __ctrl20 = this.__BuildControlcontact_education();
            __parser.AddParsedSubObject(__ctrl20);
            System.Web.UI.HtmlControls.HtmlInputText __ctrl21 = this.__BuildControlcontact_degree();
            __parser.AddParsedSubObject(__ctrl21);
            System.Web.UI.HtmlControls.HtmlInputText __ctrl22 = this.__BuildControlcontact_specialty();
            __parser.AddParsedSubObject(__ctrl22);
            System.Web.UI.HtmlControls.HtmlInputText __ctrl23 = this.__BuildControlcontact_graduate_school();
            __parser.AddParsedSubObject(__ctrl23);
            System.Web.UI.HtmlControls.HtmlInputText __ctrl24 = this.__BuildControlcontact_native_place();
            __parser.AddParsedSubObject(__ctrl24);
            System.Web.UI.HtmlControls.HtmlInputText __ctrl25 = this.__BuildControlcontact_nation();
            __parser.AddParsedSubObject(__ctrl25);
            System.Web.UI.HtmlControls.HtmlInputText __ctrl26 = this.__BuildControlcontact_height();
            __parser.AddParsedSubObject(__ctrl26);
            System.Web.UI.HtmlControls.HtmlInputText __ctrl27 = this.__BuildControlcontact_weight();
            __parser.AddParsedSubObject(__ctrl27);
            System.Web.UI.HtmlControls.HtmlInputText __ctrl28 = this.__BuildControlcontact_build();
            __parser.AddParsedSubObject(__ctrl28);
            System.Web.UI.HtmlControls.HtmlInputText __ctrl29 = this.__BuildControlcontact_shoe_number();
            __parser.AddParsedSubObject(__ctrl29);
            System.Web.UI.HtmlControls.HtmlSelect __ctrl30 = this.__BuildControlcontact_like_smoking();
            __parser.AddParsedSubObject(__ctrl30);
            System.Web.UI.HtmlControls.HtmlInputText __ctrl31 = this.__BuildControlcontact_like_smoke_brand();
            __parser.AddParsedSubObject(__ctrl31);
            System.Web.UI.HtmlControls.HtmlSelect __ctrl32 = this.__BuildControlcontact_like_drinking();
            __parser.AddParsedSubObject(__ctrl32);
            System.Web.UI.HtmlControls.HtmlInputText __ctrl33 = this.__BuildControlcontact_like_wine_type();
            __parser.AddParsedSubObject(__ctrl33);
            System.Web.UI.HtmlControls.HtmlInputText __ctrl34 = this.__BuildControlcontact_like_wine_brand();
            __parser.AddParsedSubObject(__ctrl34);
            System.Web.UI.HtmlControls.HtmlInputText __ctrl35 = this.__BuildControlcontact_drinking_capacity();
            __parser.AddParsedSubObject(__ctrl35);
            System.Web.UI.HtmlControls.HtmlSelect __ctrl36 = this.__BuildControlcontact_like_tea();
            __parser.AddParsedSubObject(__ctrl36);
            System.Web.UI.HtmlControls.HtmlInputText __ctrl37 = this.__BuildControlcontact_like_tea_type();
            __parser.AddParsedSubObject(__ctrl37);
            System.Web.UI.HtmlControls.HtmlInputText __ctrl38 = this.__BuildControlcontact_diet();
            __parser.AddParsedSubObject(__ctrl38);
            System.Web.UI.HtmlControls.HtmlInputText __ctrl39 = this.__BuildControlcontact_illness();
            __parser.AddParsedSubObject(__ctrl39);
            System.Web.UI.HtmlControls.HtmlSelect __ctrl40 = this.__BuildControlcontact_drive_license();
            __parser.AddParsedSubObject(__ctrl40);
            System.Web.UI.HtmlControls.HtmlSelect __ctrl41 = this.__BuildControlcontact_car();
            __parser.AddParsedSubObject(__ctrl41);
            System.Web.UI.HtmlControls.HtmlInputText __ctrl42 = this.__BuildControlcontact_car_type();
            __parser.AddParsedSubObject(__ctrl42);
            System.Web.UI.HtmlControls.HtmlInputText __ctrl43 = this.__BuildControlcontact_car_number();
            __parser.AddParsedSubObject(__ctrl43);
            System.Web.UI.HtmlControls.HtmlInputText __ctrl44 = this.__BuildControlcontact_feature();
            __parser.AddParsedSubObject(__ctrl44);
            System.Web.UI.HtmlControls.HtmlInputText __ctrl45 = this.__BuildControlcontact_interest_and_speciality();
            __parser.AddParsedSubObject(__ctrl45);
            // The 46th child, Controls[45], is the last index __Renderform1 writes. Any control
            // added after it would never be rendered unless that method is extended.
            System.Web.UI.HtmlControls.HtmlInputText __ctrl46 = this.__BuildControlcontact_note();
            __parser.AddParsedSubObject(__ctrl46);
            // With a render delegate set, the form does not render its children by itself. It
            // calls __Renderform1 with itself as parameterContainer, and that method decides where
            // each child appears among the literal table markup.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderform1));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the form's inner HTML: four inherited values, two slices of the UTF-8 resource
        /// and many literal table fragments, with each child rendered by its Controls index in
        /// sequence. A child whose index is skipped here does not appear in the output.
        /// </summary>
        private void __Renderform1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\r\n");
            // Written directly into the response with no HTML encoding in this method, so whatever
            // the inherited value holds appears as markup.
            __w.Write(this.@index_top_content);
            __w.Write("\r\n");
            // Also written raw. It appears before the first resource slice, above the table
            // content.
            __w.Write(this.@search_result_up_content);
            // Copies 842 bytes starting at offset 0 of the shared resource, which ends right where
            // the first control's cell begins.
            this.WriteUTF8ResourceString(__w, 0, 842, false);
            // parameterContainer is the form itself, so index 0 is belong_client_flow_id, as added
            // first in __BuildControlform1.
            parameterContainer.Controls[0].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n        <td height=\"24px\" width=\"9%\" class=\"category\">客户名称：</td>\r\n        " +
                    "<td height=\"24px\" width=\"16%\" class=\"tdtext\" colspan=\"3\">\r\n             ");
            // Index 1 is belong_client_name, rendered in the cell spanning three columns after the
            // 客户名称 label.
            parameterContainer.Controls[1].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n        <td height=\"24px\" width=\"9%\" class=\"category\" rowspan=" +
                    "\"5\">照片：</td>\r\n        <td height=\"24px\" width=\"16%\" class=\"tdtext\" rowspan=\"5" +
                    "\">\r\n            <p align=\"center\"><img src=\"../../files/user_pic/");
            // Builds an image path from the inherited contact_flow_id. For example, a value of 105
            // yields ../../files/user_pic/105.jpg, resolved from ~/MIS/crm/ to
            // ~/files/user_pic/105.jpg. If that image fails to load, the onerror handler switches
            // the source to bj.jpg in the same folder.
            __w.Write(this.@contact_flow_id);
            __w.Write(".jpg\" height=\"120\" onerror=\"this.src=\'../../files/user_pic/bj.jpg\'\" alt=\"\" /></p>\r\n        " +
                    "</td>\r\n    </tr>\r\n    <tr>\r\n        <td height=\"24px\" width=\"9%\" class=\"category\">联系" +
                    "人姓名：</td>\r\n        <td height=\"24px\" width=\"16%\" class=\"tdtext\">\r\n            ");
            // Index 2, contact_name, opens the second row, while the photo cell above spans five
            // rows down the right side.
            parameterContainer.Controls[2].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n        <td height=\"24px\" width=\"9%\" class=\"category\">尊称：</t" +
                    "d>\r\n        <td height=\"24px\" width=\"16%\" class=\"tdtext\">\r\n            ");
            parameterContainer.Controls[3].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n        <td height=\"24px\" width=\"9%\" class=\"category\">性别：</td" +
                    ">\r\n        <td height=\"24px\" width=\"16%\" class=\"tdtext\">\r\n            ");
            // Index 4 is the contact_sex dropdown, the last cell of the second row.
            parameterContainer.Controls[4].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n        \r\n    </tr>\r\n    <tr>\r\n        <td height=\"24px\" cl" +
                    "ass=\"category\">生日：</td>\r\n        <td height=\"24px\" class=\"tdtext\">\r\n            ");
            // Index 5 is the read-only birthday field.
            parameterContainer.Controls[5].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\">部门：</td>\r\n        <t" +
                    "d height=\"24px\" class=\"tdtext\">\r\n            ");
            parameterContainer.Controls[6].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\">岗位：</td>\r\n        <" +
                    "td height=\"24px\" class=\"tdtext\">\r\n            ");
            parameterContainer.Controls[7].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td height=\"24px\" class=\"category\"" +
                    ">办公电话：</td>\r\n        <td height=\"24px\" class=\"tdtext\">\r\n            ");
            // Indices 8, 9 and 10 render office phone, mobile and fax in one row.
            parameterContainer.Controls[8].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\">手机：</td>\r\n        <" +
                    "td height=\"24px\" class=\"tdtext\">\r\n            ");
            parameterContainer.Controls[9].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\">传真：</td>\r\n        <" +
                    "td height=\"24px\" class=\"tdtext\">\r\n            ");
            parameterContainer.Controls[10].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td height=\"24px\" class=\"category\"" +
                    ">Email：</td>\r\n        <td height=\"24px\" class=\"tdtext\">\r\n            ");
            // Indices 11, 12 and 13 render Email, QQ and MSN in one row.
            parameterContainer.Controls[11].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\">QQ：</td>\r\n        <t" +
                    "d height=\"24px\" class=\"tdtext\">\r\n            ");
            parameterContainer.Controls[12].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\">MSN：</td>\r\n        " +
                    "<td height=\"24px\" class=\"tdtext\">\r\n            ");
            parameterContainer.Controls[13].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td height=\"24px\" class=\"category\">" +
                    "现住省市：</td>\r\n        <td height=\"24px\" class=\"tdtext\">\r\n            ");
            // Indices 14, 15 and 16 share one cell: two hidden city fields followed by the
            // visible, clickable city name.
            parameterContainer.Controls[14].RenderControl(__w);
            __w.Write("\r\n            ");
            parameterContainer.Controls[15].RenderControl(__w);
            __w.Write("\r\n\t\t\t");
            parameterContainer.Controls[16].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\">现住地址：</td>\r\n   " +
                    "     <td height=\"24px\" class=\"tdtext\" colspan=\"3\">\r\n            ");
            // Index 17, the address, sits in a cell spanning three columns.
            parameterContainer.Controls[17].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\">当前状态：</td>\r" +
                    "\n        <td height=\"24px\" class=\"tdtext\" colspan=\"3\">\r\n            ");
            // Index 18 is the status dropdown. The markup that follows comes from the resource,
            // not a literal string.
            parameterContainer.Controls[18].RenderControl(__w);
            // Copies 866 bytes starting at offset 842, which continues exactly where the first
            // slice ended (0+842). It stops at 842+866 = 1708, the offset where the literal
            // control in __BuildControlTree begins.
            this.WriteUTF8ResourceString(__w, 842, 866, false);
            // Index 19, contact_education, follows markup that lives only in that resource slice.
            parameterContainer.Controls[19].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n        <td height=\"24px\" width=\"9%\" class=\"category\">学位：" +
                    "</td>\r\n        <td height=\"24px\" width=\"16%\" class=\"tdtext\">\r\n            ");
            parameterContainer.Controls[20].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n        <td height=\"24px\" width=\"9%\" class=\"category\">专业：<" +
                    "/td>\r\n        <td height=\"24px\" width=\"16%\" class=\"tdtext\">\r\n            ");
            parameterContainer.Controls[21].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n        <td height=\"24px\" width=\"9%\" class=\"category\">毕业院校" +
                    "：</td>\r\n        <td height=\"24px\" width=\"16%\" class=\"tdtext\">\r\n            ");
            parameterContainer.Controls[22].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td height=\"24px\" width=\"9%\" class=" +
                    "\"category\">籍贯：</td>\r\n        <td height=\"24px\" width=\"16%\" class=\"tdtext\">\r\n    " +
                    "        ");
            parameterContainer.Controls[23].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n        <td height=\"24px\" width=\"9%\" class=\"category\">民族：<" +
                    "/td>\r\n        <td height=\"24px\" width=\"16%\" class=\"tdtext\">\r\n            ");
            parameterContainer.Controls[24].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n        <td height=\"24px\" width=\"9%\" class=\"category\">身高：<" +
                    "/td>\r\n        <td height=\"24px\" width=\"16%\" class=\"tdtext\">\r\n            ");
            // Indices 25 and 26 are the numeric height and weight inputs with the client-side key
            // filters.
            parameterContainer.Controls[25].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n        <td height=\"24px\" width=\"9%\" class=\"category\">体重：<" +
                    "/td>\r\n        <td height=\"24px\" width=\"16%\" class=\"tdtext\">\r\n            ");
            parameterContainer.Controls[26].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td height=\"24px\" width=\"9%\" cl" +
                    "ass=\"category\">体型：</td>\r\n        <td height=\"24px\" width=\"16%\" class=\"tdtext\">\r" +
                    "\n            ");
            parameterContainer.Controls[27].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n        <td height=\"24px\" width=\"9%\" class=\"category\">鞋码：<" +
                    "/td>\r\n        <td height=\"24px\" width=\"16%\" class=\"tdtext\">\r\n            ");
            parameterContainer.Controls[28].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n        <td height=\"24px\" width=\"9%\" class=\"category\">是否吸烟" +
                    "：</td>\r\n        <td height=\"24px\" width=\"16%\" class=\"tdtext\">\r\n            ");
            // Indices 29 to 34 render the smoking and drinking fields, with each dropdown followed
            // by its related text inputs.
            parameterContainer.Controls[29].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n        <td height=\"24px\" width=\"9%\" class=\"category\">喜欢烟牌" +
                    "：</td>\r\n        <td height=\"24px\" width=\"16%\" class=\"tdtext\">\r\n            ");
            parameterContainer.Controls[30].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td height=\"24px\" width=\"9%\" class=" +
                    "\"category\">是否饮酒：</td>\r\n        <td height=\"24px\" width=\"16%\" class=\"tdtext\">\r\n   " +
                    "         ");
            parameterContainer.Controls[31].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n        <td height=\"24px\" width=\"9%\" class=\"category\">喜欢酒类" +
                    "：</td>\r\n        <td height=\"24px\" width=\"16%\" class=\"tdtext\">\r\n            ");
            parameterContainer.Controls[32].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n        <td height=\"24px\" width=\"9%\" class=\"category\">喜欢酒牌" +
                    "：</td>\r\n        <td height=\"24px\" width=\"16%\" class=\"tdtext\">\r\n            ");
            parameterContainer.Controls[33].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n        \r\n        <td height=\"24px\" width=\"9%\" class=\"categ" +
                    "ory\">酒量：</td>\r\n        <td height=\"24px\" width=\"16%\" class=\"tdtext\">\r\n        " +
                    "    ");
            parameterContainer.Controls[34].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td height=\"24px\" width=\"9%\" class=" +
                    "\"category\">是否饮茶：</td>\r\n        <td height=\"24px\" width=\"16%\" class=\"tdtext\">\r\n   " +
                    "         ");
            // Indices 35 to 38 render the tea dropdown, tea type, diet and illness.
            parameterContainer.Controls[35].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n        <td height=\"24px\" width=\"9%\" class=\"category\">喜欢茶类" +
                    "：</td>\r\n        <td height=\"24px\" width=\"16%\" class=\"tdtext\">\r\n            ");
            parameterContainer.Controls[36].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n        <td height=\"24px\" width=\"9%\" class=\"category\">饮食忌口" +
                    "：</td>\r\n        <td height=\"24px\" width=\"16%\" class=\"tdtext\">\r\n            ");
            parameterContainer.Controls[37].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n        \r\n        <td height=\"24px\" width=\"9%\" class=\"categor" +
                    "y\">疾病情况：</td>\r\n        <td height=\"24px\" width=\"16%\" class=\"tdtext\">\r\n       " +
                    "     ");
            parameterContainer.Controls[38].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td height=\"24px\" width=\"9%\" class" +
                    "=\"category\">是否有驾照：</td>\r\n        <td height=\"24px\" width=\"16%\" class=\"tdtext\">\r\n  " +
                    "          ");
            // Indices 39 to 42 render the licence and car dropdowns and the car type and number
            // inputs.
            parameterContainer.Controls[39].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n        <td height=\"24px\" width=\"9%\" class=\"category\">是否有车" +
                    "：</td>\r\n        <td height=\"24px\" width=\"16%\" class=\"tdtext\">\r\n            ");
            parameterContainer.Controls[40].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n        <td height=\"24px\" width=\"9%\" class=\"category\">车型：<" +
                    "/td>\r\n        <td height=\"24px\" width=\"16%\" class=\"tdtext\">\r\n            ");
            parameterContainer.Controls[41].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n        \r\n        <td height=\"24px\" width=\"9%\" class=\"catego" +
                    "ry\">车牌号码：</td>\r\n        <td height=\"24px\" width=\"16%\" class=\"tdtext\">\r\n        " +
                    "    ");
            parameterContainer.Controls[42].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td height=\"24px\" width=\"9%\" class=" +
                    "\"category\">明细特征：</td>\r\n        <td height=\"24px\" width=\"16%\" class=\"tdtext\" col" +
                    "span=\"3\">\r\n            ");
            parameterContainer.Controls[43].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n        <td height=\"24px\" width=\"9%\" class=\"category\">爱好特长" +
                    "：</td>\r\n        <td height=\"24px\" width=\"16%\" class=\"tdtext\" colspan=\"3\">\r\n        " +
                    "    ");
            parameterContainer.Controls[44].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td height=\"24px\" width=\"9%\" class=\"" +
                    "category\">备注：</td>\r\n        <td height=\"24px\" width=\"16%\" class=\"tdtext\" colspan=\"" +
                    "7\">\r\n            ");
            // Index 45, the note, is the last child written. The table closes right after it.
            parameterContainer.Controls[45].RenderControl(__w);
            __w.Write("\r\n        </td>\r\n    </tr>\r\n</table>\r\n");
            // Like the two values at the top, this inherited value is written raw after the table
            // closes, followed by a final line break.
            __w.Write(this.@search_result_down_content);
            __w.Write("\r\n");
        }
        
        /// <summary>
        /// Gives the page exactly three children in order: a resource literal holding the markup
        /// that comes before the form, the form itself, and a literal that closes body and html.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(global::ASP.mis_crm_client_contact_view_aspx __ctrl) {
            // Runs before any control is created, so culture settings are in place while the tree
            // is being built.
            this.InitializeCulture();
            System.Web.UI.IParserAccessor __parser = ((System.Web.UI.IParserAccessor)(__ctrl));
            // Reads 528 bytes starting at offset 1708, the range right after the two slices used
            // during form rendering (1708+528 = 2236). This depends on SetStringResourcePointer
            // having already run.
            __parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(1708, 528, false));
            // The form builder also fills every inherited control field, so those fields are ready
            // as soon as this call returns.
            System.Web.UI.HtmlControls.HtmlForm __ctrl1 = this.__BuildControlform1();
            __parser.AddParsedSubObject(__ctrl1);
            // The only markup after the form is this literal, so the form is the last content
            // inside the body.
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        
        /// <summary>
        /// Order matters here. The resource pointer must be set before the tree is built, because
        /// both the literal control and the later render calls read it by offset. Dependencies are
        /// attached to this instance, and request validation is switched on last.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Uses the shared resource loaded once by the constructor. Without it, the offsets
            // 1708, 0 and 842 would have no text to read from.
            this.SetStringResourcePointer(global::ASP.mis_crm_client_contact_view_aspx.@__stringResource, 0);
            this.__BuildControlTree(this);
            // Attaches the shared dependency list for the two files to this instance.
            this.AddWrappedFileDependencies(global::ASP.mis_crm_client_contact_view_aspx.@__fileDependencies);
            // Turns on request validation, so later reads of form, query string or cookie values
            // that look like markup throw HttpRequestValidationException instead of returning the
            // value.
            this.Request.ValidateInput();
        }
        
        /// <summary>
        /// Returns a fixed value that the framework uses to identify this page type, for example
        /// when matching view state to the page. Editing it changes that identity.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -284256672;
        }
        
        /// <summary>
        /// Passes the request to the base Page, which runs the page lifecycle. That lifecycle calls
        /// FrameworkInitialize to build the tree above and later renders it through __Renderform1.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
