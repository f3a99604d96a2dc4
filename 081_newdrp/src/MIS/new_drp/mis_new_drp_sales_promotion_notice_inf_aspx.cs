/*
 * Builds and renders a read-only view of one sales promotion notice on top of the page class whose
 * control fields it fills. The first construction of the type loads a string resource and a file
 * dependency list into static fields. FrameworkInitialize then points the page at that resource,
 * builds the control tree and validates request input. __BuildControlform1 creates eleven child
 * controls in a fixed order. __Renderform1 then writes literal markup, page string fields and
 * those children, picking each child by its index, so both methods depend on the same order.
 */
#pragma warning disable 1591

public partial class MIS_new_drp_sales_promotion_notice_inf : global::System.Web.SessionState.IRequiresSessionState {
    
    /// <summary>
    /// Filled with the record's title by show_inf. delete_inf reads it back from the posted form
    /// under the same name for the action log.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlInputText promotion_title;
    
    /// <summary>
    /// Start and end of the promotion period. They are shown side by side, joined by a literal
    /// separator.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlInputText promotion_time_start;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputText promotion_time_end;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputText promotion_address;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputText promotion_purpose;
    
    protected global::System.Web.UI.HtmlControls.HtmlInputText weixin_group;
    
    /// <summary>
    /// List of customers the notice is sent to, filled from the record's send_name_list column.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlTextArea weixin_send_name_list;
    
    /// <summary>
    /// A div rather than an input, so show_inf can put converted HTML into it through InnerHtml.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlGenericControl promotion_content;
    
    /// <summary>
    /// Rendered hidden (display:none) with empty text.
    /// </summary>
    protected global::System.Web.UI.WebControls.Label span_content_ntext_0;
    
    /// <summary>
    /// Hidden field holding the record id. show_inf writes it when the page is first shown.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlInputHidden id;
    
    /// <summary>
    /// Button that starts the client-side void step after a confirm prompt.
    /// </summary>
    protected global::System.Web.UI.HtmlControls.HtmlInputButton delete_button;
    
    protected global::System.Web.UI.HtmlControls.HtmlForm form1;
    
    /// <summary>
    /// Exposes the request's profile cast to the default profile type.
    /// </summary>
    protected global::System.Web.Profile.DefaultProfile Profile {
        get {
            return ((global::System.Web.Profile.DefaultProfile)(this.Context.Profile));
        }
    }
    
    /// <summary>
    /// Exposes the running application instance cast to the site's global application type.
    /// </summary>
    protected global::ASP.global_asax ApplicationInstance {
        get {
            return ((global::ASP.global_asax)(this.Context.ApplicationInstance));
        }
    }
}

namespace ASP {
    /// <summary>
    /// mis_new_drp_sales_promotion_notice_inf_aspx 的已编译类型
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class mis_new_drp_sales_promotion_notice_inf_aspx : global::MIS_new_drp_sales_promotion_notice_inf, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Set after the first constructor run, so the resource read and the dependency list are
        /// built only once per type. Every later instance reuses the static values.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the page's literal markup resource. FrameworkInitialize hands it to each instance,
        /// and the resource writes read slices of it by offset and length.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped dependencies on the .aspx and its .cs file. FrameworkInitialize attaches them to
        /// each instance.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// 初始化页面所使用的所有数据。
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public mis_new_drp_sales_promotion_notice_inf_aspx() {
            this.AppRelativeVirtualPath = "~/MIS/new_drp/sales_promotion_notice_inf.aspx";
            // Only the first instance pays for reading the resource. The flag is set last, after
            // both static fields are filled.
            if ((global::ASP.mis_new_drp_sales_promotion_notice_inf_aspx.@__initialized == false)) {
                global::ASP.mis_new_drp_sales_promotion_notice_inf_aspx.@__stringResource = this.ReadStringResource();
                string[] dependencies;
                dependencies = new string[2];
                // The two files the page depends on: the markup and the class file.
                dependencies[0] = "~/MIS/new_drp/sales_promotion_notice_inf.aspx";
                dependencies[1] = "~/MIS/new_drp/sales_promotion_notice_inf.aspx.cs";
                global::ASP.mis_new_drp_sales_promotion_notice_inf_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.mis_new_drp_sales_promotion_notice_inf_aspx.@__initialized = true;
            }
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Each __BuildControl method creates its control and stores it in the matching page field
        /// before setting attributes. That lets Page_Load and show_inf reach the same instance that
        /// the form later renders.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControlpromotion_title() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            this.promotion_title = @__ctrl;
            @__ctrl.Name = "promotion_title";
            @__ctrl.ID = "promotion_title";
            @__ctrl.Attributes.Add("type", "text");
            @__ctrl.Attributes.Add("class", "Text");
            @__ctrl.Value = "";
            // Caps typed input at 50 characters. The readonly attribute below keeps the field
            // display-only anyway.
            @__ctrl.MaxLength = 50;
            @__ctrl.Attributes.Add("style", "width:99%; background-color: transparent; border:0px;");
            @__ctrl.Attributes.Add("readonly", "readonly");
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControlpromotion_time_start() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            this.promotion_time_start = @__ctrl;
            @__ctrl.Name = "promotion_time_start";
            @__ctrl.ID = "promotion_time_start";
            @__ctrl.Attributes.Add("type", "text");
            @__ctrl.Attributes.Add("class", "Text");
            @__ctrl.Value = "";
            @__ctrl.MaxLength = 50;
            // Calls the client-side SelectDate on click even though the field is marked readonly.
            // Any value change then comes from script, not typing.
            @__ctrl.Attributes.Add("onclick", "SelectDate(this);");
            @__ctrl.Attributes.Add("style", "cursor:pointer;width:150px; background-color:transparent;border:0px;");
            @__ctrl.Attributes.Add("readonly", "readonly");
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControlpromotion_time_end() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            this.promotion_time_end = @__ctrl;
            @__ctrl.Name = "promotion_time_end";
            @__ctrl.ID = "promotion_time_end";
            @__ctrl.Attributes.Add("type", "text");
            @__ctrl.Attributes.Add("class", "Text");
            @__ctrl.Value = "";
            @__ctrl.MaxLength = 50;
            @__ctrl.Attributes.Add("onclick", "SelectDate(this);");
            @__ctrl.Attributes.Add("style", "cursor:pointer;width:150px; background-color:transparent;border:0px;");
            @__ctrl.Attributes.Add("readonly", "readonly");
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControlpromotion_address() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            this.promotion_address = @__ctrl;
            @__ctrl.Name = "promotion_address";
            @__ctrl.ID = "promotion_address";
            @__ctrl.Attributes.Add("type", "text");
            @__ctrl.Attributes.Add("class", "Text");
            @__ctrl.Value = "";
            // Address and purpose allow up to 255 characters, and the group field allows 500.
            @__ctrl.MaxLength = 255;
            @__ctrl.Attributes.Add("style", "width:99%; background-color: transparent; border:0px;");
            @__ctrl.Attributes.Add("readonly", "readonly");
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControlpromotion_purpose() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            this.promotion_purpose = @__ctrl;
            @__ctrl.Name = "promotion_purpose";
            @__ctrl.ID = "promotion_purpose";
            @__ctrl.Attributes.Add("type", "text");
            @__ctrl.Attributes.Add("class", "Text");
            @__ctrl.Value = "";
            @__ctrl.MaxLength = 255;
            @__ctrl.Attributes.Add("style", "width:99%; background-color: transparent; border:0px;");
            @__ctrl.Attributes.Add("readonly", "readonly");
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControlweixin_group() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();
            this.weixin_group = @__ctrl;
            @__ctrl.Name = "weixin_group";
            @__ctrl.ID = "weixin_group";
            @__ctrl.Attributes.Add("type", "text");
            @__ctrl.Attributes.Add("class", "Text");
            @__ctrl.Value = "";
            @__ctrl.MaxLength = 500;
            @__ctrl.Attributes.Add("style", "width:99%; background-color: transparent; border:0px;");
            @__ctrl.Attributes.Add("readonly", "readonly");
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlTextArea @__BuildControlweixin_send_name_list() {
            global::System.Web.UI.HtmlControls.HtmlTextArea @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlTextArea();
            this.weixin_send_name_list = @__ctrl;
            // The textarea's value comes from show_inf; it sets no length limit.
            @__ctrl.Attributes.Add("class", "textarea");
            @__ctrl.Name = "weixin_send_name_list";
            @__ctrl.ID = "weixin_send_name_list";
            @__ctrl.Attributes.Add("style", "width:99%;height:100px;cursor:pointer;");
            @__ctrl.Attributes.Add("readonly", "readonly");
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControlpromotion_content() {
            global::System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;
            // Builds a plain div element with only an ID. Its contents are set later as inner
            // HTML.
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlGenericControl("div");
            this.promotion_content = @__ctrl;
            @__ctrl.ID = "promotion_content";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.WebControls.Label @__BuildControlspan_content_ntext_0() {
            global::System.Web.UI.WebControls.Label @__ctrl;
            @__ctrl = new global::System.Web.UI.WebControls.Label();
            this.span_content_ntext_0 = @__ctrl;
            // Applies the page's theme skin to the label before its ID and text are set.
            @__ctrl.ApplyStyleSheetSkin(this);
            @__ctrl.ID = "span_content_ntext_0";
            @__ctrl.Attributes.Add("style", "display:none;");
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControlid() {
            global::System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputHidden();
            this.id = @__ctrl;
            // The type attribute makes it render as a hidden input. Its value starts empty until
            // show_inf fills it.
            @__ctrl.Attributes.Add("type", "hidden");
            @__ctrl.Name = "id";
            @__ctrl.ID = "id";
            @__ctrl.Value = "";
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputButton @__BuildControldelete_button() {
            global::System.Web.UI.HtmlControls.HtmlInputButton @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputButton();
            this.delete_button = @__ctrl;
            @__ctrl.Attributes.Add("type", "button");
            @__ctrl.Name = "delete_button";
            @__ctrl.ID = "delete_button";
            @__ctrl.Attributes.Add("class", "button_60px");
            // Hover handlers shift the background image by 21px to swap the button's look on
            // mouse-over and restore it on mouse-out.
            @__ctrl.Attributes.Add("onmouseout", "this.style.backgroundPosition = \'0 0\';");
            @__ctrl.Attributes.Add("onmouseover", "this.style.backgroundPosition = \'0 -21px\';");
            @__ctrl.Value = "作废文档";
            // The browser runs fn_Delete_Form only if the user accepts the confirm dialog.
            // Cancelling posts nothing.
            @__ctrl.Attributes.Add("onclick", "javascript: if (window.confirm(\'你确定要作废以上信息吗？\')) {fn_Delete_Form();}");
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl1;
            @__ctrl1 = this.@__BuildControlpromotion_title();
            global::System.Web.UI.IParserAccessor @__parser;
            // Adds each child through the parser interface, the same path used when markup is
            // parsed. The children end up in the form's Controls collection.
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl2;
            @__ctrl2 = this.@__BuildControlpromotion_time_start();
            @__parser.AddParsedSubObject(@__ctrl2);
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl3;
            @__ctrl3 = this.@__BuildControlpromotion_time_end();
            @__parser.AddParsedSubObject(@__ctrl3);
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl4;
            @__ctrl4 = this.@__BuildControlpromotion_address();
            @__parser.AddParsedSubObject(@__ctrl4);
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl5;
            @__ctrl5 = this.@__BuildControlpromotion_purpose();
            @__parser.AddParsedSubObject(@__ctrl5);
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl6;
            @__ctrl6 = this.@__BuildControlweixin_group();
            @__parser.AddParsedSubObject(@__ctrl6);
            global::System.Web.UI.HtmlControls.HtmlTextArea @__ctrl7;
            @__ctrl7 = this.@__BuildControlweixin_send_name_list();
            @__parser.AddParsedSubObject(@__ctrl7);
            global::System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl8;
            @__ctrl8 = this.@__BuildControlpromotion_content();
            @__parser.AddParsedSubObject(@__ctrl8);
            global::System.Web.UI.WebControls.Label @__ctrl9;
            @__ctrl9 = this.@__BuildControlspan_content_ntext_0();
            @__parser.AddParsedSubObject(@__ctrl9);
            global::System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl10;
            @__ctrl10 = this.@__BuildControlid();
            @__parser.AddParsedSubObject(@__ctrl10);
            global::System.Web.UI.HtmlControls.HtmlInputButton @__ctrl11;
            @__ctrl11 = this.@__BuildControldelete_button();
            @__parser.AddParsedSubObject(@__ctrl11);
            // Replaces the form's default child rendering with __Renderform1. A child added above
            // but not rendered there by index would never appear in the output.
            @__ctrl.SetRenderMethodDelegate(new global::System.Web.UI.RenderMethod(this.@__Renderform1));
            return @__ctrl;
        }
        
        /// <summary>
        /// Writes the form body in document order. It mixes page string fields set in Page_Load,
        /// slices of the shared resource, inline HTML strings and the form's children by index.
        /// </summary>
        private void @__Renderform1(global::System.Web.UI.HtmlTextWriter @__w, global::System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n");
            
            #line 37 "/MIS/new_drp/sales_promotion_notice_inf.aspx"
            // Page frame markup built in Page_Load by the background helper.
            @__w.Write(index_top_content);
            
            #line default
            #line hidden
            @__w.Write("\r\n");
            
            #line 38 "/MIS/new_drp/sales_promotion_notice_inf.aspx"
            @__w.Write(search_result_up_content);
            
            #line default
            #line hidden
            // Writes bytes 0 to 732 of the shared resource.
            this.WriteUTF8ResourceString(@__w, 0, 732, true);
            
            #line 39 "/MIS/new_drp/sales_promotion_notice_inf.aspx"
            // Writes the first img src URL found in allaroundinfo100031, or nothing if it has no
            // img tag.
            @__w.Write( getimg(allaroundinfo100031) );
            
            #line default
            #line hidden
            // Continues the resource right after the first slice: offset 732 plus 560 bytes ends
            // at 1292.
            this.WriteUTF8ResourceString(@__w, 732, 560, false);
            // Index 0 is the title input.
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\r\n\t\t            </td>\r\n\t\t        </tr>\r\n                <tr>\r\n\t\t            <td width=\"20%\" class=\"category\" height=\"24\"><b>活动时间：</b></td>\r\n\t\t            <td width=\"80%\">\r\n                        ");
            parameterContainer.Controls[1].RenderControl(@__w);
            @__w.Write("至");
            // Index 2 is the end-time input, placed after the separator written just before it.
            parameterContainer.Controls[2].RenderControl(@__w);
            @__w.Write("\r\n\t\t            </td>\r\n\t\t        </tr>\r\n                <tr>\r\n\t\t            <td class=\"category\" height=\"24\"><b>活动地址范围：</b></td>\r\n\t\t            <td >\r\n                        ");
            parameterContainer.Controls[3].RenderControl(@__w);
            @__w.Write("\r\n\t\t            </td>\r\n\t\t        </tr>\r\n                <tr>\r\n\t\t            <td class=\"category\" height=\"24\"><b>活动目的：</b></td>\r\n\t\t            <td >\r\n                        ");
            parameterContainer.Controls[4].RenderControl(@__w);
            @__w.Write("\r\n\t\t            </td>\r\n\t\t        </tr>\r\n                <tr>\r\n\t\t            <td class=\"category\" height=\"24\"><b>按微信群组推送：</b></td>\r\n\t\t            <td >\r\n                        ");
            parameterContainer.Controls[5].RenderControl(@__w);
            @__w.Write("\r\n\t\t            </td>\r\n\t\t        </tr>\r\n                <tr>\r\n\t\t            <td class=\"category\" height=\"24\"><b>按选择客户推送：</b></td>\r\n\t\t            <td nowrap>\r\n                        ");
            // Index 6 is the send-list textarea.
            parameterContainer.Controls[6].RenderControl(@__w);
            @__w.Write("\r\n                        \r\n\t\t            </td>\r\n\t\t        </tr>\r\n\t\t\t\t<tr>\r\n\t\t\t\t\t<td colspan=\"2\" height=\"24\" bgcolor=\"#DEDEDE\"><b><font color=\"#FF0000\">*</font>活动具体内容：</b></td>\r\n\t\t\t\t</tr>\r\n\t\t\t\t<tr>\r\n\t\t\t\t\t<td colspan=\"2\">\r\n\t\t\t\t\t\t");
            // Index 7 is the content div, so the stored HTML lands in the full-width row.
            parameterContainer.Controls[7].RenderControl(@__w);
            @__w.Write("\r\n\t\t\t\t\t</td>\r\n\t\t\t\t</tr>\r\n            </table><br/><br/>\r\n            <table border=\"0\" width=\"99%\" align=\"center\">\r\n\t            <tr>\r\n\t\t            <td align=\"center\">\r\n                        ");
            // Index 8 is the hidden label. The submit_str input written next is plain markup, not
            // a server control, so its value is read through Request.Form.
            parameterContainer.Controls[8].RenderControl(@__w);
            @__w.Write("\r\n                        <input type=\"hidden\" name=\"submit_str\" id=\"submit_str\" value=\"\"/>\r\n                        ");
            // Index 9 is the hidden id field. It is followed by another plain hidden input named
            // checkform.
            parameterContainer.Controls[9].RenderControl(@__w);
            @__w.Write("\r\n                        <input type=\"hidden\" name=\"checkform\" id=\"checkform\" value=\"\"/>\r\n                        ");
            // Index 10 is the void button, the last child.
            parameterContainer.Controls[10].RenderControl(@__w);
            @__w.Write("\r\n\t\t            </td>\r\n\t            </tr>\r\n            </table><br/><br/>\r\n\t\t</td>\r\n\t\t<td width=\"40\" style=\"border-left:0px solid #999999;\"><img src=\"../images/pline.gif\" width=\"40\" height=\"16\"></td>\r\n\t</tr>\t\t\t            \r\n</table>\r\n\r\n");
            
            #line 102 "/MIS/new_drp/sales_promotion_notice_inf.aspx"
            // Writes div_follow_up, which no shown code changes from its empty default.
            @__w.Write(div_follow_up);
            
            #line default
            #line hidden
            @__w.Write("\r\n\r\n<br />\r\n\r\n\r\n");
            
            #line 108 "/MIS/new_drp/sales_promotion_notice_inf.aspx"
            // Closing page frame markup from the background helper.
            @__w.Write(search_result_down_content);
            
            #line default
            #line hidden
            @__w.Write("\r\n");
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.mis_new_drp_sales_promotion_notice_inf_aspx @__ctrl) {
            // Sets the culture before any control is created, so controls built below see it.
            this.InitializeCulture();
            global::System.Web.UI.IParserAccessor @__parser;
            @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            // This literal starts at offset 1292, where the form's second resource slice ended
            // (732 + 560), and runs for 2085 bytes.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(1292, 2085, false));
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl1;
            @__ctrl1 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl1);
            // Closes the body and html after the form.
            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl("\r\n</body>\r\n</html>"));
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Must run before the tree is built, because the resource literal above and the render
            // method's resource writes read from this pointer.
            this.SetStringResourcePointer(global::ASP.mis_new_drp_sales_promotion_notice_inf_aspx.@__stringResource, 0);
            @__BuildControlTree(this);
            AddWrappedFileDependencies(global::ASP.mis_new_drp_sales_promotion_notice_inf_aspx.@__fileDependencies);
            // Turns on request validation, so posted and query values are checked when they are
            // read.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Returns a fixed hash for the page type.
            return 2001493843;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            // Delegates to the base page's request pipeline.
            base.ProcessRequest(context);
        }
    }
}

namespace __ASP {
    using System.Web;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.HtmlControls;
    using System.Web.Profile;
    using System.Web.Caching;
    
    
    // Factory class to avoid Reflection
    internal class FastObjectFactory_app_web_sales_promotion_notice_inf_aspx_a8bd7bb1 {
        // Methods
        private FastObjectFactory_app_web_sales_promotion_notice_inf_aspx_a8bd7bb1() {
        }
        
        /// <summary>
        /// Creates the page with a direct constructor call.
        /// </summary>
        private static object Create_ASP_mis_new_drp_sales_promotion_notice_inf_aspx() {
            return new ASP.mis_new_drp_sales_promotion_notice_inf_aspx();
        }
    }
}
#pragma warning restore 1591
