/*
 * Builds the fixed control tree of the customer-information page at
 * ~/MIS/new_drp/weixin_client_inf.aspx and attaches it to the page logic inherited from
 * MIS_new_drp_weixin_client_inf. The first instance constructed fills static state that every
 * later instance shares: the page's string resource and its list of file dependencies. On each
 * request FrameworkInitialize points the page at that resource and runs __BuildControlTree. That
 * method interleaves literal HTML with five styled div placeholders and two hidden inputs, and
 * each one comes from its own builder that also stores the control in the matching inherited
 * protected field. Those fields must be filled here, before the inherited Page_Load writes into
 * them.
 */
namespace ASP
{
    using System.Web;
    using System.Web.Caching;
    using System.Web.DynamicData;
    using System.Web.Profile;
    using System.Web.Security;
    using System.Web.SessionState;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    
    
    /// <summary>
    /// Serves as both the page and its HTTP handler, but adds no request logic of its own. Reading
    /// the query string, rejecting bad input and the database lookups all stay in the inherited
    /// class.
    /// </summary>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class mis_new_drp_weixin_client_inf_aspx : global::MIS_new_drp_weixin_client_inf, System.Web.IHttpHandler {
        
        /// <summary>
        /// Static, so it is shared by all instances of the page. Only the first constructor call
        /// finds it false and runs the setup block, and later instances reuse __stringResource and
        /// __fileDependencies.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the page's string resource, read once in the constructor. FrameworkInitialize then
        /// passes it to SetStringResourcePointer with offset 0 on every instance.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped form of the two-path dependency list built in the constructor.
        /// AddWrappedFileDependencies registers it on each instance in FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public mis_new_drp_weixin_client_inf_aspx() {
            // Set on every instance, not only the first, because it is per-instance state. Only
            // the resource and dependency data live in the shared statics.
            this.AppRelativeVirtualPath = "~/MIS/new_drp/weixin_client_inf.aspx";
            if ((global::ASP.mis_new_drp_weixin_client_inf_aspx.@__initialized == false)) {
                global::ASP.mis_new_drp_weixin_client_inf_aspx.@__stringResource = this.ReadStringResource();
                string[] dependencies;
                // Both the markup file and its code file are listed, so a change to either one is
                // tracked as a dependency of this page.
                dependencies = new string[2];
                dependencies[0] = "~/MIS/new_drp/weixin_client_inf.aspx";
                dependencies[1] = "~/MIS/new_drp/weixin_client_inf.aspx.cs";
                global::ASP.mis_new_drp_weixin_client_inf_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set last, after both statics are assigned, so that a later constructor call in
                // the same sequence never sees the flag true while the resource or dependencies
                // are still unset.
                global::ASP.mis_new_drp_weixin_client_inf_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds. 30,000,000 seconds divided by 86,400 gives
            // about 347 days before the server would time out a request to this page.
            this.Server.ScriptTimeout = 30000000;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControlclientName() {
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;
            
            #line 38 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            @__ctrl = new System.Web.UI.HtmlControls.HtmlGenericControl("div");
            
            #line default
            #line hidden
            
            #line 38 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            // The field is assigned before the ID and style are set, so the field and the tree
            // hold the same object. Anything the inherited code writes through clientName
            // therefore appears in the rendered output.
            this.clientName = @__ctrl;
            
            #line default
            #line hidden
            
            #line 38 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "font-size:0.8em;color:#00a1ea;");
            
            #line default
            #line hidden
            
            #line 38 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            // Setting ID is what makes the div render with id="clientName", so the element can be
            // found in the rendered page.
            @__ctrl.ID = "clientName";
            
            #line default
            #line hidden
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 38 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;"));
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControlfristAddressSpan() {
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;
            
            #line 46 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            @__ctrl = new System.Web.UI.HtmlControls.HtmlGenericControl("div");
            
            #line default
            #line hidden
            
            #line 46 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            this.fristAddressSpan = @__ctrl;
            
            #line default
            #line hidden
            
            #line 46 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "font-size:0.8em;color:#00a1ea;");
            
            #line default
            #line hidden
            
            #line 46 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            @__ctrl.ID = "fristAddressSpan";
            
            #line default
            #line hidden
            
            #line 46 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("name", "fristAddressSpan");
            
            #line default
            #line hidden
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 46 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;"));
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControlclientTel() {
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;
            
            #line 54 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            @__ctrl = new System.Web.UI.HtmlControls.HtmlGenericControl("div");
            
            #line default
            #line hidden
            
            #line 54 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            this.clientTel = @__ctrl;
            
            #line default
            #line hidden
            
            #line 54 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "font-size:0.8em;color:#00a1ea;");
            
            #line default
            #line hidden
            
            #line 54 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            @__ctrl.ID = "clientTel";
            
            #line default
            #line hidden
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 54 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;"));
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControlcontactName() {
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;
            
            #line 62 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            @__ctrl = new System.Web.UI.HtmlControls.HtmlGenericControl("div");
            
            #line default
            #line hidden
            
            #line 62 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            this.contactName = @__ctrl;
            
            #line default
            #line hidden
            
            #line 62 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "font-size:0.8em;color:#00a1ea;");
            
            #line default
            #line hidden
            
            #line 62 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            @__ctrl.ID = "contactName";
            
            #line default
            #line hidden
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 62 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;"));
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControlcontactMobile() {
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;
            
            #line 70 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            @__ctrl = new System.Web.UI.HtmlControls.HtmlGenericControl("div");
            
            #line default
            #line hidden
            
            #line 70 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            this.contactMobile = @__ctrl;
            
            #line default
            #line hidden
            
            #line 70 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "font-size:0.8em;color:#00a1ea;");
            
            #line default
            #line hidden
            
            #line 70 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            @__ctrl.ID = "contactMobile";
            
            #line default
            #line hidden
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 70 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;"));
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControlnowOpenid() {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            
            #line 78 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            
            #line default
            #line hidden
            
            #line 78 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            this.nowOpenid = @__ctrl;
            
            #line default
            #line hidden
            
            #line 78 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            
            #line default
            #line hidden
            
            #line 78 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            @__ctrl.ID = "nowOpenid";
            
            #line default
            #line hidden
            
            #line 78 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            @__ctrl.Name = "nowOpenid";
            
            #line default
            #line hidden
            
            #line 78 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            // Starts empty. Page_Load overwrites it after the request has passed the
            // missing-parameter check.
            @__ctrl.Value = "";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControlclientCode() {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            
            #line 79 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            
            #line default
            #line hidden
            
            #line 79 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            this.clientCode = @__ctrl;
            
            #line default
            #line hidden
            
            #line 79 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            
            #line default
            #line hidden
            
            #line 79 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            @__ctrl.ID = "clientCode";
            
            #line default
            #line hidden
            
            #line 79 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            @__ctrl.Name = "clientCode";
            
            #line default
            #line hidden
            
            #line 79 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            @__ctrl.Value = "";
            
            #line default
            #line hidden
            return @__ctrl;
        }
        
        #pragma warning disable 1998
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.mis_new_drp_weixin_client_inf_aspx @__ctrl) {
            // Runs before any control is created, so the culture settings are already in place for
            // everything built below.
            this.InitializeCulture();
            
            #line 37 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line default
            #line hidden
            
            #line 37 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            // Fixed header with a back link that calls history.back(), followed by the opening of
            // the field table and the customer-name label. The clientName div is inserted right
            // after this text.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
		<table width=""100%"" border=""0"" cellspacing=""0"" cellpadding=""0"" class=""tabtop13"">
		  <tr>
			<td width=""2%""><img src=""images/alert.gif"" width=""11"" height=""9""></td>
             
			<td width=""83%"" height=""20""> 
					<straong>客户信息</straong>
			<td width=""15%"">
				   <div align=""right"">
					<a href=""javascript:void(0);"" onclick=""history.back();""> 
					  <img src=""images/confirm_re.gif"" alt=""返回"" width=""60"" height=""20"" border=""0""> 
					  </a></div>
			</td>
			</td>
		  </tr>
		</table><br/>
	<table width=""100%"">
		<tr>
			<td style=""padding-left:10px;"" >客户名称：</td>
		</tr>
		<tr>
"));
            
            #line 38 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl2 = this.@__BuildControlclientName();
            
            #line default
            #line hidden
            
            #line 38 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            @__parser.AddParsedSubObject(@__ctrl2);
            
            #line default
            #line hidden
            
            #line 38 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            // The address label cell is styled display:none. In the address section only the
            // fristAddressSpan div that follows is visible.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
		</tr>	
		<tr>
			<td style=""padding-left:10px;display:none;"" >地址：</td>
		</tr>
		<tr>
			<td></td>
		</tr>
		<tr>
			<td colspan=""2"" width=""100%"">
"));
            
            #line 46 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl3 = this.@__BuildControlfristAddressSpan();
            
            #line default
            #line hidden
            
            #line 46 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            @__parser.AddParsedSubObject(@__ctrl3);
            
            #line default
            #line hidden
            
            #line 46 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            // Closes the address row and opens the phone label row. Each label literal ends just
            // before the div it labels.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"<br/>		
			</td>
		</tr>
		<tr>
			<td style=""padding-left:10px;"" >电话：</td>
		</tr>
		<tr>
"));
            
            #line default
            #line hidden
            
            #line 54 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl4 = this.@__BuildControlclientTel();
            
            #line default
            #line hidden
            
            #line 54 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            @__parser.AddParsedSubObject(@__ctrl4);
            
            #line default
            #line hidden
            
            #line 54 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"<br/>		
			</td>
		</tr>
		<tr>
			<td style=""padding-left:10px;"" >联系人：</td>
		</tr>
		<tr>
"));
            
            #line default
            #line hidden
            
            #line 62 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl5 = this.@__BuildControlcontactName();
            
            #line default
            #line hidden
            
            #line 62 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            @__parser.AddParsedSubObject(@__ctrl5);
            
            #line default
            #line hidden
            
            #line 62 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"<br/>		
			</td>
		</tr>
		<tr>
			<td style=""padding-left:10px;"" >手机号：</td>
		</tr>
		<tr>
"));
            
            #line default
            #line hidden
            
            #line 70 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl6 = this.@__BuildControlcontactMobile();
            
            #line default
            #line hidden
            
            #line 70 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            @__parser.AddParsedSubObject(@__ctrl6);
            
            #line default
            #line hidden
            
            #line 70 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            // Closes the last visible row. The two hidden inputs are added after it, still inside
            // the open table.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("<br/>\r\n\t\t\t</td>\r\n\t\t</tr>\r\n"));
            
            #line default
            #line hidden
            
            #line 78 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl7 = this.@__BuildControlnowOpenid();
            
            #line default
            #line hidden
            
            #line 78 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            @__parser.AddParsedSubObject(@__ctrl7);
            
            #line default
            #line hidden
            
            #line 78 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n"));
            
            #line default
            #line hidden
            
            #line 79 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl8 = this.@__BuildControlclientCode();
            
            #line default
            #line hidden
            
            #line 79 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            @__parser.AddParsedSubObject(@__ctrl8);
            
            #line default
            #line hidden
            
            #line 79 "E:\PSI2\MIS\new_drp\weixin_client_inf.aspx"
            // Closes the field table opened in the first literal, which ends the page's control
            // tree.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\r\n\t</table>\r\n\r\n"));
            
            #line default
            #line hidden
        }
        
        #pragma warning restore 1998
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.mis_new_drp_weixin_client_inf_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.mis_new_drp_weixin_client_inf_aspx.@__fileDependencies);
            // Turns on request validation. A query-string value containing markup-like text then
            // throws HttpRequestValidationException when Page_Load reads it, before any lookup
            // runs.
            this.Request.ValidateInput();
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1599493904;
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

namespace __ASP {
    
    
    /// <summary>
    /// Holds a single static creator for this page type. The private constructor means the class
    /// itself is never instantiated.
    /// </summary>
    internal class FastObjectFactory_app_web_weixin_client_inf_aspx_a8bd7bb1 {
        
        private FastObjectFactory_app_web_weixin_client_inf_aspx_a8bd7bb1() {
        }
        
        /// <summary>
        /// Every call returns a new page object, so no instance state carries over between
        /// requests. Only the three static fields are shared.
        /// </summary>
        private static object Create_ASP_mis_new_drp_weixin_client_inf_aspx() {
            return new global::ASP.mis_new_drp_weixin_client_inf_aspx();
        }
    }
}
#pragma warning restore 1591
