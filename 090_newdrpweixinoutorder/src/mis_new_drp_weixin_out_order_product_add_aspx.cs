/*
 * Builds and renders one web page whose markup comes mostly from a shared string resource, with a
 * few server-side controls and base-class values placed in between. The constructor loads the
 * resource and the file dependency list once per type and stores them in static fields.
 * FrameworkInitialize then points the page at that resource and calls __BuildControlTree.
 * __BuildControlTree adds eight controls in a fixed order and registers __Render__control1, which
 * writes the resource chunks around those controls by their position in the Controls collection.
 * The static factory at the end only creates new page instances.
 */
namespace ASP {
    using System.Net.Mail;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class mis_new_drp_weixin_out_order_product_add_aspx : global::MIS_new_drp_weixin_out_order_product_add, System.Web.IHttpHandler {
        
        /// <summary>
        /// Set after the first constructor run so that later instances reuse the static resource
        /// and dependency objects instead of reading them again.
        /// </summary>
        private static bool @__initialized;

        /// <summary>
        /// Holds the markup text; every CreateResourceBasedLiteralControl and
        /// WriteUTF8ResourceString call reads it by offset and length once FrameworkInitialize has
        /// registered it.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped dependency list that FrameworkInitialize attaches to each request; it names the
        /// markup file and its code file.
        /// </summary>
        private static object @__fileDependencies;

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public mis_new_drp_weixin_out_order_product_add_aspx() {
            string[] dependencies;
            // Set on every instance, before the static check, so each page knows its own virtual
            // path.
            this.AppRelativeVirtualPath = "~/MIS/new_drp/weixin_out_order_product_add.aspx";
            if ((global::ASP.mis_new_drp_weixin_out_order_product_add_aspx.@__initialized == false)) {
                // This read has to happen before FrameworkInitialize, which passes the stored
                // object to SetStringResourcePointer.
                global::ASP.mis_new_drp_weixin_out_order_product_add_aspx.@__stringResource = this.ReadStringResource();
                // Two entries, the page markup and its code file, so a change to either is tracked
                // as a dependency.
                dependencies = new string[2];
                dependencies[0] = "~/MIS/new_drp/weixin_out_order_product_add.aspx";
                dependencies[1] = "~/MIS/new_drp/weixin_out_order_product_add.aspx.cs";
                global::ASP.mis_new_drp_weixin_out_order_product_add_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.mis_new_drp_weixin_out_order_product_add_aspx.@__initialized = true;
            }
            // ScriptTimeout is in seconds, so 30000000 gives each request a limit of roughly 347
            // days.
            this.Server.ScriptTimeout = 30000000;
        }

        /// <summary>
        /// Builds the search text box and also stores it in the searchValue member so page code can
        /// read it after a postback.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText @__BuildControlsearchValue() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            this.searchValue = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");
            @__ctrl.ID = "searchValue";
            // Name and ID are the same, so the posted form field is keyed "searchValue".
            @__ctrl.Name = "searchValue";
            @__ctrl.Value = "";
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("placeholder", "搜索商品");
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "form-control");
            return @__ctrl;
        }

        /// <summary>
        /// Builds the form. Its children are a leading literal, the search box, and then the first
        /// 289 characters of the string resource (offset 0, length 289).
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            this.form1 = @__ctrl;
            @__ctrl.ID = "form1";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n\t\t\t<div class=\"navbar-search left-search\">\r\n\t\t\t\t\t"));
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl1;
            // The search box sits inside the form rather than at page level, so it is posted with
            // that form.
            @__ctrl1 = this.@__BuildControlsearchValue();
            @__parser.AddParsedSubObject(@__ctrl1);
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(0, 289, false));
            return @__ctrl;
        }

        /// <summary>
        /// Title span. It starts as a non-breaking space so it still renders with height before
        /// page code sets its content.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControltop_sales_promotion_title() {
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlGenericControl("span");
            this.top_sales_promotion_title = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "font-size:1.0em;");
            @__ctrl.ID = "top_sales_promotion_title";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;"));
            return @__ctrl;
        }

        /// <summary>
        /// Promotion content span, styled smaller and gray. Like the title span, it starts as a
        /// non-breaking space.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControltop_sales_promotion_content() {
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlGenericControl("span");
            this.top_sales_promotion_content = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "color:gray;font-size:0.8em;");
            @__ctrl.ID = "top_sales_promotion_content";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("&nbsp;"));
            return @__ctrl;
        }

        /// <summary>
        /// Hidden field that carries a value named nowOpenid between the server and the browser. It
        /// starts empty on each build.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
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

        /// <summary>
        /// Hidden field for clientCode. It starts empty and is posted back under the same name.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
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

        /// <summary>
        /// Hidden field for all_product_top_id. Like the other hidden fields, its ID and Name
        /// match.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControlall_product_top_id() {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            this.all_product_top_id = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            @__ctrl.ID = "all_product_top_id";
            @__ctrl.Name = "all_product_top_id";
            @__ctrl.Value = "";
            return @__ctrl;
        }

        /// <summary>
        /// Hidden field for sortInnerId, built and added in the same way as the other hidden
        /// fields.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControlsortInnerId() {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            this.sortInnerId = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            @__ctrl.ID = "sortInnerId";
            @__ctrl.Name = "sortInnerId";
            @__ctrl.Value = "";
            return @__ctrl;
        }

        /// <summary>
        /// Span for the order total. It shows "￥0" until page code replaces its content.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlGenericControl @__BuildControlall_productPrice_total() {
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl;
            @__ctrl = new System.Web.UI.HtmlControls.HtmlGenericControl("span");
            this.all_productPrice_total = @__ctrl;
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "color:#CE0000");
            @__ctrl.ID = "all_productPrice_total";
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("￥0"));
            return @__ctrl;
        }

        /// <summary>
        /// The order of the AddParsedSubObject calls fixes the child indices used in
        /// __Render__control1: 0 form1, 1 title, 2 content, 3 nowOpenid, 4 clientCode, 5
        /// all_product_top_id, 6 sortInnerId, 7 price total. Reordering or inserting a control here
        /// moves every later index and renders the wrong control in the wrong slot.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(global::ASP.mis_new_drp_weixin_out_order_product_add_aspx @__ctrl) {
            // Runs before any control is created, so culture settings are already in place when
            // the controls are built.
            this.InitializeCulture();
            System.Web.UI.HtmlControls.HtmlForm @__ctrl1;
            @__ctrl1 = this.@__BuildControlform1();
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            @__parser.AddParsedSubObject(@__ctrl1);
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl2;
            @__ctrl2 = this.@__BuildControltop_sales_promotion_title();
            @__parser.AddParsedSubObject(@__ctrl2);
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl3;
            @__ctrl3 = this.@__BuildControltop_sales_promotion_content();
            @__parser.AddParsedSubObject(@__ctrl3);
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl4;
            @__ctrl4 = this.@__BuildControlnowOpenid();
            @__parser.AddParsedSubObject(@__ctrl4);
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl5;
            @__ctrl5 = this.@__BuildControlclientCode();
            @__parser.AddParsedSubObject(@__ctrl5);
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl6;
            @__ctrl6 = this.@__BuildControlall_product_top_id();
            @__parser.AddParsedSubObject(@__ctrl6);
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl7;
            @__ctrl7 = this.@__BuildControlsortInnerId();
            @__parser.AddParsedSubObject(@__ctrl7);
            System.Web.UI.HtmlControls.HtmlGenericControl @__ctrl8;
            @__ctrl8 = this.@__BuildControlall_productPrice_total();
            @__parser.AddParsedSubObject(@__ctrl8);
            // Once this delegate is set, the page renders through __Render__control1 rather than
            // by rendering its children in order, which is why the children are drawn by index
            // there.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.@__Render__control1));
        }

        /// <summary>
        /// Writes the page as consecutive resource chunks with controls and base-class values in
        /// between. The offsets chain end to end: 289+1717=2006, 2006+336=2342, 2342+1692=4034,
        /// 4034+1117=5151, 5151+1530=6681, 6681+622=7303, and the last chunk runs 34116 characters
        /// from 7303. Changing one length means shifting every later offset.
        /// </summary>
        private void @__Render__control1(System.Web.UI.HtmlTextWriter @__w, System.Web.UI.Control parameterContainer) {
            // Resumes right after the 289 characters the form already holds, so no part of the
            // resource is written twice.
            this.WriteUTF8ResourceString(@__w, 289, 1717, false);
            parameterContainer.Controls[0].RenderControl(@__w);
            @__w.Write("\r\n\t</div>\r\n\t</div>\r\n</header>\r\n\r\n<div class=\"container\">\r\n    <div class=\"row\"" +
                    ">\r\n        <div id=\"slide\">\r\n            <div class=\"hd\">\r\n                <ul>");
            // slide_li, slide_pic, product_sort_pic and product_top_content come from the base
            // class and are written as they stand; the writer adds no encoding.
            @__w.Write(this.slide_li);
            this.WriteUTF8ResourceString(@__w, 2006, 336, true);
            @__w.Write(this.slide_pic);
            this.WriteUTF8ResourceString(@__w, 2342, 1692, false);
            @__w.Write(this.product_sort_pic);
            this.WriteUTF8ResourceString(@__w, 4034, 1117, false);
            // The title and content spans are written into table cells that the surrounding
            // literal markup opens and closes.
            parameterContainer.Controls[1].RenderControl(@__w);
            @__w.Write("</td>\r\n                </tr>\r\n                <tr>\r\n               " +
                    "     <td align=\"left\" style=\"padding-left:0.5em;padding-right:0.5em;padding-top:0.5" +
                    "em;\" colspan=\"3\">");
            parameterContainer.Controls[2].RenderControl(@__w);
            @__w.Write("</td>\r\n                </tr>\r\n            </table>\r\n        </div>\r\n    </div>\r\n" +
                    "    <div style=\"height:0.5em; background-color:Transparent;\"></div>\r\n    ");
            @__w.Write(this.product_top_content);
            this.WriteUTF8ResourceString(@__w, 5151, 1530, false);
            // The four hidden fields are written one after another, separated only by line breaks.
            parameterContainer.Controls[3].RenderControl(@__w);
            @__w.Write("\r\n    ");
            parameterContainer.Controls[4].RenderControl(@__w);
            @__w.Write("\r\n    ");
            parameterContainer.Controls[5].RenderControl(@__w);
            @__w.Write("\r\n    ");
            parameterContainer.Controls[6].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 6681, 622, false);
            // The total span goes between the last two resource chunks, and the final, longest
            // chunk closes the page.
            parameterContainer.Controls[7].RenderControl(@__w);
            this.WriteUTF8ResourceString(@__w, 7303, 34116, false);
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.mis_new_drp_weixin_out_order_product_add_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.mis_new_drp_weixin_out_order_product_add_aspx.@__fileDependencies);
            // Turns on request validation, so form, query string and cookie values are checked
            // when the page reads them.
            this.Request.ValidateInput();
        }
        
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            return 1239839575;
        }

        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
namespace __ASP {
    using System.Net.Mail;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    
    
    /// <summary>
    /// Creates page instances without reflection. The private constructor keeps the factory itself
    /// from being instantiated.
    /// </summary>
    internal class FastObjectFactory_app_web_weixin_out_order_product_add_aspx_a8bd7bb1 {

        private FastObjectFactory_app_web_weixin_out_order_product_add_aspx_a8bd7bb1() {
        }

        /// <summary>
        /// Returns a new page on each call. Only the first instance created in the process does the
        /// static resource and dependency setup.
        /// </summary>
        private static object Create_ASP_mis_new_drp_weixin_out_order_product_add_aspx() {
            return new global::ASP.mis_new_drp_weixin_out_order_product_add_aspx();
        }
    }
}
