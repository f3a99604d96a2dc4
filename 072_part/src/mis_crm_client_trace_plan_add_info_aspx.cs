/*
 * Defines the page class served for ~/MIS/crm/client_trace_plan_add_info.aspx, deriving from
 * MIS_crm_client_trace_plan_add_info. It builds a control tree in which form1 holds the
 * contact_code and client_num hidden inputs. The form renders index_top_content, then
 * plan_content, then those two inputs, then a slice of the page's string resource.
 * FrameworkInitialize points the page at the shared string resource before building the tree,
 * because the literal controls read from it. The shared resource and dependency data are loaded on
 * the first construction only.
 */
namespace ASP {
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class mis_crm_client_trace_plan_add_info_aspx : global::MIS_crm_client_trace_plan_add_info, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set after the first instance loads the shared string resource and dependency list, so
        /// later instances skip that work.
        /// </summary>
        private static bool @__initialized;
        
        private static object @__stringResource;
        
        private static object @__fileDependencies;
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public mis_crm_client_trace_plan_add_info_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/MIS/crm/client_trace_plan_add_info.aspx";
            if ((global::ASP.mis_crm_client_trace_plan_add_info_aspx.@__initialized == false)) {
                global::ASP.mis_crm_client_trace_plan_add_info_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/MIS/crm/client_trace_plan_add_info.aspx";
                dependencies[1] = "~/MIS/crm/client_trace_plan_add_info.aspx.cs";
                global::ASP.mis_crm_client_trace_plan_add_info_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.mis_crm_client_trace_plan_add_info_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds and is set again on every construction.
            this.Server.ScriptTimeout = 30000000;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputHidden __BuildControlcontact_code() {
            global::System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputHidden();
            this.contact_code = @__ctrl;
            @__ctrl.Name = "contact_code";
            @__ctrl.ID = "contact_code";
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");
            @__ctrl.Value = "";
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:99%;");
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("maxlength", "100");
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlInputHidden __BuildControlclient_num() {
            global::System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputHidden();
            this.client_num = @__ctrl;
            ((global::System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            @__ctrl.Name = "client_num";
            @__ctrl.ID = "client_num";
            // Starts at "0"; get_plan_content overwrites it with the client count when ids are
            // given.
            @__ctrl.Value = "0";
            return @__ctrl;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private global::System.Web.UI.HtmlControls.HtmlForm __BuildControlform1() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            global::System.Web.UI.HtmlControls.HtmlInputHidden __ctrl1;
            __ctrl1 = this.__BuildControlcontact_code();
            global::System.Web.UI.IParserAccessor __parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));
            // contact_code is added before client_num, which makes them Controls[0] and
            // Controls[1] in __Renderform1.
            __parser.AddParsedSubObject(__ctrl1);
            global::System.Web.UI.HtmlControls.HtmlInputHidden __ctrl2;
            __ctrl2 = this.__BuildControlclient_num();
            __parser.AddParsedSubObject(__ctrl2);
            // With a render delegate set, the form's output comes from __Renderform1 rather than
            // its default child rendering.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderform1));
            return @__ctrl;
        }
        
        private void __Renderform1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {
            __w.Write("\r\n");
            
            __w.Write(this.index_top_content);

            __w.Write("\r\n");
            
            __w.Write(this.plan_content);

            __w.Write("\r\n<table border=\"0\" align=\"center\">\r\n\t<tr>\r\n\t\t<td align=\"center\">\r\n            " +
                    "");
            
            // Renders contact_code, then client_num, by their position in the form's child list.
            parameterContainer.Controls[0].RenderControl(__w);

            __w.Write("\r\n            ");
            
            parameterContainer.Controls[1].RenderControl(__w);
            // Writes the resource slice at offset 0, size 512, after the two inputs.
            this.WriteUTF8ResourceString(__w, 0, 512, false);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void __BuildControlTree(mis_crm_client_trace_plan_add_info_aspx __ctrl) {
            this.InitializeCulture();
            global::System.Web.UI.IParserAccessor __parser = ((global::System.Web.UI.IParserAccessor)(__ctrl));
            // Markup before the form comes from the resource slice starting at 512; the closing
            // body and html tags follow the form.
            __parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(512, 3791, false));
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl1;
            @__ctrl1 = this.__BuildControlform1();
            __parser.AddParsedSubObject(@__ctrl1);
            __parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            // The resource pointer must be set before __BuildControlTree, whose resource-based
            // literal reads from it.
            this.SetStringResourcePointer(global::ASP.mis_crm_client_trace_plan_add_info_aspx.@__stringResource, 0);
            this.__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.mis_crm_client_trace_plan_add_info_aspx.@__fileDependencies);
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return -684666738;
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
