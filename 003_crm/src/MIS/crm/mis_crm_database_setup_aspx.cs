/*
 * Builds and renders a CRM database setup page. The first construction caches the page's string
 * resource and file dependency list in static fields. FrameworkInitialize then points the page at
 * that resource, assembles the control tree (literal HTML, a head with meta tags, stylesheet and
 * title, and a form) and turns on request validation. The form has no child controls: its render
 * delegate writes inherited string members and two slices of the cached resource in a fixed order.
 * A separate factory class creates page instances through a static method.
 */
#pragma warning disable 1591

namespace ASP {

    using System;

    /// <summary>
    /// Page handler class that inherits the code-behind page and adds the control tree and
    /// rendering for database_setup.aspx.
    /// </summary>
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class mis_crm_database_setup_aspx : global::MIS_crm_database_setup, System.Web.IHttpHandler {

        /// <summary>
        /// Set after the first instance fills the two static fields below, so later instances skip
        /// rereading them.
        /// </summary>
        private static bool @__initialized;

        /// <summary>
        /// Shared string resource that the render delegate slices by byte offset and length.
        /// </summary>
        private static object @__stringResource;

        /// <summary>
        /// Wrapped dependency list for the markup file and its code-behind, added to every instance
        /// in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public mis_crm_database_setup_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/MIS/crm/database_setup.aspx";
            // The static fields are filled only on the first construction; every later instance
            // reuses the same resource and dependency objects.
            if ((global::ASP.mis_crm_database_setup_aspx.@__initialized == false)) {
                global::ASP.mis_crm_database_setup_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/MIS/crm/database_setup.aspx";
                dependencies[1] = "~/MIS/crm/database_setup.aspx.cs";
                global::ASP.mis_crm_database_setup_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.mis_crm_database_setup_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30,000,000 is about 347 days; it is set on each
            // construction, not only the first.
            this.Server.ScriptTimeout = 30000000;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlMeta @__BuildControl__control2() {
            System.Web.UI.HtmlControls.HtmlMeta @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlMeta();
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("http-equiv", "Content-Type");
            // Declares the page encoding as gb2312 through a Content-Type meta tag.
            @__ctrl.Content = "text/html; charset=gb2312";
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlMeta @__BuildControl__control3() {
            System.Web.UI.HtmlControls.HtmlMeta @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlMeta();
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("http-equiv", "expires");
            @__ctrl.Content = "no-cache";
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlLink @__BuildControl__control4() {
            System.Web.UI.HtmlControls.HtmlLink @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlLink();
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("rel", "stylesheet");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text/css");
            @__ctrl.Href = "../css/style.css";
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlTitle @__BuildControl__control5() {
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlTitle();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("示例MIS系统"));
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlHead @__BuildControlHead1() {
            System.Web.UI.HtmlControls.HtmlHead @__ctrl;
            // The head control is stored in Head1 before its children are added, so the page can
            // reach it by that member.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlHead("head");
            this.Head1 = @__ctrl;
            @__ctrl.ID = "Head1";
            System.Web.UI.HtmlControls.HtmlMeta @__ctrl2;
            @__ctrl2 = this.@__BuildControl__control2();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            // Children are added in this order, which is also the order they render in the head:
            // content type, expires, stylesheet, title.
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.HtmlControls.HtmlMeta @__ctrl3;
            @__ctrl3 = this.@__BuildControl__control3();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.HtmlControls.HtmlLink @__ctrl4;
            @__ctrl4 = this.@__BuildControl__control4();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.HtmlControls.HtmlTitle @__ctrl5;
            @__ctrl5 = this.@__BuildControl__control5();
            @__parser.AddParsedSubObject(@__ctrl5);
            return @__ctrl;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            // The form renders through the delegate below rather than through child controls,
            // because no children are added to it.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Renderform1));
            return @__ctrl;
        }

        private void @__Renderform1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            @__w.Write("\r\n");
            
            #line 6 "D:\GIT\sql-data-grabber\MIS\crm\database_setup.aspx"
      // The inherited string members are written raw, with no HTML encoding, so any markup they
      // hold reaches the browser as is.
      @__w.Write(index_top_content);

            #line default
            #line hidden
            @__w.Write("\r\n");
            
            #line 9 "D:\GIT\sql-data-grabber\MIS\crm\database_setup.aspx"
      @__w.Write(search_term_up_content);

            #line default
            #line hidden
            // Writes 746 bytes from offset 0 of the resource set in FrameworkInitialize; this must
            // run after SetStringResourcePointer or no resource is available.
            this.WriteUTF8ResourceString(@__w, 0, 746, false);
            
            #line 12 "D:\GIT\sql-data-grabber\MIS\crm\database_setup.aspx"
         @__w.Write(database_table_list);

            #line default
            #line hidden
            // Continues right after the first slice: 1010 bytes from offset 746, so the two slices
            // cover bytes 0 through 1755 with database_table_list written between them.
            this.WriteUTF8ResourceString(@__w, 746, 1010, false);
            
            #line 45 "D:\GIT\sql-data-grabber\MIS\crm\database_setup.aspx"
      @__w.Write(search_term_down_content);

            #line default
            #line hidden
            @__w.Write("\r\n");
            }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.mis_crm_database_setup_aspx @__ctrl) {
            // Culture is set before any control is built, so controls created below see it.
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser;
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<html>\r\n"));
            System.Web.UI.HtmlControls.HtmlHead @__ctrl2;
            @__ctrl2 = this.@__BuildControlHead1();
            @__parser.AddParsedSubObject(@__ctrl2);
            // The body handler calls press_backspace whenever a key with code 8 (Backspace) is
            // pressed anywhere on the page.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n<script type=\"text/javascript\" src=\"../js/common.js\"></script>\r\n<body onk" +
                        "eydown=\"javascript:if(event.keyCode == 8){press_backspace();}\" style=\"backgrou" +
                        "nd: #ffffff; margin:0px; overflow-y:auto; overflow-x:auto;\">\r\n"));
            System.Web.UI.HtmlControls.HtmlForm @__ctrl3;
            @__ctrl3 = this.@__BuildControlform1();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // Must come before building the tree and rendering, since the form's render delegate
            // reads slices of this resource.
            this.SetStringResourcePointer(global::ASP.mis_crm_database_setup_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.mis_crm_database_setup_aspx.@__fileDependencies);
            // Enables request validation for form, query string and cookie values that are read
            // after this call.
            this.Request.ValidateInput();
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            // Fixed constant, so every instance of this page reports the same type hash.
            return -1962232807;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

namespace __ASP {
    using System;
    
    
    /// <summary>
    /// Factory whose private constructor blocks instances, leaving only the static method that
    /// creates a new page per call.
    /// </summary>
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    internal class FastObjectFactory_app_web_database_setup_aspx_97403754 {
        
        private FastObjectFactory_app_web_database_setup_aspx_97403754() {
        }
        
        private static object Create_ASP_mis_crm_database_setup_aspx() {
            return new ASP.mis_crm_database_setup_aspx();
        }
    }
}
#pragma warning restore 1591
