/*
 * Builds and renders a promotion detail page. The constructor loads a shared string resource and a
 * file dependency list once for the type. FrameworkInitialize points each page at that resource
 * and builds a control tree of four styled spans and three hidden inputs. Each built control is
 * stored in a base-class field, so page logic can set text and values before rendering. The render
 * delegate then writes the page by mixing resource byte slices, literal HTML, those controls
 * looked up by position, and the promotionContent string filled in by the base class. The order of
 * controls in the tree must match the indexes the render method reads.
 */
namespace ASP {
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
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class mis_new_drp_weixin_sales_promotion_inf_aspx : MIS_new_drp_weixin_sales_promotion_inf, System.Web.IHttpHandler {
        
        /// <summary>
        /// Guards the one-time static setup in the constructor: the first instance sets it, and
        /// every later instance reuses the resource and dependency objects.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// String resource read once by ReadStringResource; FrameworkInitialize attaches it to each
        /// instance so the render method can write slices of it.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped dependencies on the markup file and its code file, added to each instance in
        /// FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        public mis_new_drp_weixin_sales_promotion_inf_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/MIS/new_drp/weixin_sales_promotion_inf.aspx";
            if ((global::ASP.mis_new_drp_weixin_sales_promotion_inf_aspx.@__initialized == false)) {
                global::ASP.mis_new_drp_weixin_sales_promotion_inf_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[2];
                dependencies[0] = "~/MIS/new_drp/weixin_sales_promotion_inf.aspx";
                dependencies[1] = "~/MIS/new_drp/weixin_sales_promotion_inf.aspx.cs";
                global::ASP.mis_new_drp_weixin_sales_promotion_inf_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.mis_new_drp_weixin_sales_promotion_inf_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds, so this lets a request run for up to
            // 30,000,000 seconds before the server may end it.
            this.Server.ScriptTimeout = 30000000;
        }
        
        /// <summary>
        /// Creates the title span, stores it in the base-class field so get_inf can set its text,
        /// and gives it a larger font; the other three span builders follow the same pattern with
        /// smaller grey or blue text.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControlpromotionTitle() {
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlGenericControl("span");
            this.promotionTitle = @__ctrl;
            @__ctrl.ID = "promotionTitle";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "font-size:1.2em;");
            return @__ctrl;
        }
        
        private System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControlinputTime() {
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlGenericControl("span");
            this.inputTime = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "font-size:0.7em;color:#929292");
            @__ctrl.ID = "inputTime";
            return @__ctrl;
        }
        
        private System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControlpromotionTimeStart() {
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlGenericControl("span");
            this.promotionTimeStart = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "font-size:0.7em;color:#00A1EA");
            @__ctrl.ID = "promotionTimeStart";
            return @__ctrl;
        }
        
        private System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControlpromotionTimeEnd() {
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlGenericControl("span");
            this.promotionTimeEnd = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "font-size:0.7em;color:#00A1EA");
            @__ctrl.ID = "promotionTimeEnd";
            return @__ctrl;
        }
        
        /// <summary>
        /// Creates a hidden input that starts empty and stores it in the base-class field that
        /// Page_Load fills from the query string; clientCode and pId are built the same way.
        /// </summary>
        private System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControlnowOpenid() {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            this.nowOpenid = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            @__ctrl.ID = "nowOpenid";
            @__ctrl.Name = "nowOpenid";
            @__ctrl.Value = "";
            return @__ctrl;
        }
        
        private System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControlclientCode() {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            this.clientCode = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            @__ctrl.ID = "clientCode";
            @__ctrl.Name = "clientCode";
            @__ctrl.Value = "";
            return @__ctrl;
        }
        
        private System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControlpId() {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            this.pId = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            @__ctrl.ID = "pId";
            @__ctrl.Name = "pId";
            @__ctrl.Value = "";
            return @__ctrl;
        }
        
        /// <summary>
        /// Adds the seven controls as children in a fixed order, giving indexes 0 to 6: title,
        /// input time, start time, end time, then nowOpenid, clientCode and pId. Reordering these
        /// calls would make the render method print the wrong control in each slot.
        /// </summary>
        private void @__BuildControlTree(mis_new_drp_weixin_sales_promotion_inf_aspx @__ctrl) {
            System.Web.UI.IParserAccessor @__parser;
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl1;
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl2;
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl3;
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl4;
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl5;
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl6;
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl7;
            this.InitializeCulture();
            @__ctrl1 = this.@__BuildControlpromotionTitle();
            @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            @__ctrl2 = this.@__BuildControlinputTime();
            @__parser.AddParsedSubObject(@__ctrl2);
            @__ctrl3 = this.@__BuildControlpromotionTimeStart();
            @__parser.AddParsedSubObject(@__ctrl3);
            @__ctrl4 = this.@__BuildControlpromotionTimeEnd();
            @__parser.AddParsedSubObject(@__ctrl4);
            @__ctrl5 = this.@__BuildControlnowOpenid();
            @__parser.AddParsedSubObject(@__ctrl5);
            @__ctrl6 = this.@__BuildControlclientCode();
            @__parser.AddParsedSubObject(@__ctrl6);
            @__ctrl7 = this.@__BuildControlpId();
            @__parser.AddParsedSubObject(@__ctrl7);
            // Replaces default child rendering with __Render__control1, so children appear only
            // where that method renders them by index.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }
        
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Writes the first 1511 bytes of the shared resource, the page text that comes before
            // the title control; the later slice starts at offset 1511, so the two calls cover one
            // continuous range.
            this.WriteUTF8ResourceString(@__w, 0, 1511, false);
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("</td>\r\n    </tr>\r\n    <tr>\r\n        <td width=\"95%\" align=\"left\" style=\"padding-top:0." +
                    "3em;padding-left:0.5em;padding-right:0.5em;\"><span style=\"font-size" +
                    ":0.7em;color:#929292\">发布日期：</span>");
            // Index 1 is the input time span, placed right after the grey date label.
            parameterContainer.Controls[1].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 1511, 306, false);
            parameterContainer.Controls[2].RenderControl(@__w);
            // Puts a grey separator word between the start time (index 2) and the end time (index
            // 3).
            @__w.Write("&nbsp;<span style=\"font-size:0.7em;color:#929292\">至</span>&nbsp;");
            parameterContainer.Controls[3].RenderControl(@__w);
            @__w.Write("</td>\r\n    </tr>           \r\n</table>\r\n<table width=\"100%\" border=\"0\" cellspacing=" +
                    "\"0\" cellpadding=\"0\">\r\n    <tr>\r\n        <td width=\"95%\" align=\"left\" sty" +
                    "le=\"padding-left:0.5em;padding-right:0.5em;\">");
            // promotionContent is written as-is with no HTML encoding, so the markup built by
            // html_replace reaches the browser unchanged; it is empty when get_inf finds no row.
            @__w.Write(this.promotionContent);
            @__w.Write("</td>\r\n    </tr>          \r\n</table>\r\n");
            // The three hidden inputs are rendered after the content, at indexes 4 to 6, each on
            // its own line.
            parameterContainer.Controls[4].RenderControl(@__w);
            @__w.Write("\r\n");
            parameterContainer.Controls[5].RenderControl(@__w);
            @__w.Write("\r\n");
            parameterContainer.Controls[6].RenderControl(@__w);
            @__w.Write("\r\n</body>\r\n</html>\r\n");
        }
        
        /// <summary>
        /// Attaches the shared resource before building the tree, so the base-class control fields
        /// are set before Page_Load runs; file dependencies are registered afterwards.
        /// </summary>
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.mis_new_drp_weixin_sales_promotion_inf_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.mis_new_drp_weixin_sales_promotion_inf_aspx.@__fileDependencies);
            // Turns on request validation for the request collections, so the query-string reads
            // in Page_Load are checked as they happen.
            this.Request.ValidateInput();
        }
        
        public override int GetTypeHashCode() {
            return 438397706;
        }
        
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}

namespace __ASP {
    /// <summary>
    /// Holds a static method that returns a new page instance; the private constructor keeps the
    /// class from being instantiated from outside.
    /// </summary>
    internal class FastObjectFactory_app_web_weixin_sales_promotion_inf_aspx_a8bd7bb1 {
        
        private FastObjectFactory_app_web_weixin_sales_promotion_inf_aspx_a8bd7bb1() {
        }
        
        private static object Create_ASP_mis_new_drp_weixin_sales_promotion_inf_aspx() {
            return new ASP.mis_new_drp_weixin_sales_promotion_inf_aspx();
        }
    }
}
