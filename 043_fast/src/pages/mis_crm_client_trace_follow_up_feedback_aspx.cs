/*
 * Builds and renders the client trace follow-up feedback form with a page class that extends the
 * code-behind page and serves requests as an HTTP handler. The first constructor call loads a
 * string resource and a file-dependency list into static fields, and every instance reuses them.
 * FrameworkInitialize points each instance at that resource and then builds a control tree of
 * three parts: a resource-backed literal, a server form holding twenty-two input, label and button
 * controls (each made by its own builder method), and a closing literal. The form renders through
 * a delegate that interleaves fixed markup, inherited string members and resource slices with the
 * form's children, which it picks by position in the Controls collection. The order in which the
 * form builder adds controls must therefore match the indices the renderer reads.
 */
namespace ASP {
    
    
    #line 949 "/pages/client_trace_follow_up_feedback.aspx"
    // The class is public and implements IHttpHandler on top of the inherited page, so an instance
    // can take a request directly through ProcessRequest. Every control field it assigns, such as
    // client_flow_id or form1, belongs to the base class, because none are declared here.
    [System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    
    #line default
    #line hidden
    
    public class mis_crm_client_trace_follow_up_feedback_aspx : global::MIS_crm_client_trace_follow_up_feedback, System.Web.IHttpHandler {
        
        /// <summary>
        /// Starts false and becomes true once the first constructor call has loaded the shared
        /// resource and dependencies. Later constructions see true and skip that work, so the two
        /// static fields below keep whatever the first instance stored.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// Holds the string resource read by the first instance. FrameworkInitialize hands it to
        /// every instance, and the page-level literal plus the four WriteUTF8ResourceString slices
        /// in __Renderform1 all read from it by offset and size.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// The wrapped list of the two files this page depends on. It is built once in the
        /// constructor and attached to each instance at the end of FrameworkInitialize.
        /// </summary>
        private static object @__fileDependencies;
        
        /// <summary>
        /// Runs for every page instance. It sets the virtual path, does the one-time static setup
        /// while the flag is still false, and then sets the script timeout, which is applied on
        /// every construction because it sits outside the guard.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public mis_crm_client_trace_follow_up_feedback_aspx() {
            // Only used inside the one-time setup block, where it becomes the two-entry array that
            // is wrapped into the static dependency field.
            string[] dependencies;
            // Every instance records the same app-relative path, and the same string reappears as
            // the first dependency entry below.
            this.AppRelativeVirtualPath = "~/MIS/crm/client_trace_follow_up_feedback.aspx";
            // The static setup runs only while the flag is false. The flag is raised last, after
            // both static fields have been filled, so a true flag is never seen before the stores
            // that precede it in this block.
            if ((ASP.mis_crm_client_trace_follow_up_feedback_aspx.@__initialized == false)) {
                // The resource is read through this first instance and then kept in the static
                // field, so later instances never call ReadStringResource.
                ASP.mis_crm_client_trace_follow_up_feedback_aspx.@__stringResource = this.ReadStringResource();
                // Exactly two entries: the markup file at index 0 and its code-behind file at
                // index 1. Listing another file means growing this array first, or the extra
                // assignment would throw an index error.
                dependencies = new string[2];
                dependencies[0] = "~/MIS/crm/client_trace_follow_up_feedback.aspx";
                dependencies[1] = "~/MIS/crm/client_trace_follow_up_feedback.aspx.cs";
                // FrameworkInitialize later passes this wrapped form, not the raw string array, to
                // AddWrappedFileDependencies.
                ASP.mis_crm_client_trace_follow_up_feedback_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                // Set only after the resource and the dependencies have both been stored, which
                // ends the one-time block.
                ASP.mis_crm_client_trace_follow_up_feedback_aspx.@__initialized = true;
            }
            // Server.ScriptTimeout is measured in seconds, so 30000000 lets a request run about
            // 347 days (30,000,000 / 86,400 ≈ 347.2) before the runtime stops it. This line is
            // outside the static guard, so every instance sets it again.
            this.Server.ScriptTimeout = 30000000;
        }
        
        #line hidden
        #line 554 "/pages/client_trace_follow_up_feedback.aspx"
        /// <summary>
        /// Builds the read-only client_flow_id text box, stores it in the inherited field and
        /// returns it. The form adds it first, at Controls index 0, and __Renderform1 writes it
        /// right after the first resource slice, with the hidden rId following it in the same cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText @__BuildControlclient_flow_id() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            #line default
            #line hidden
            
            #line 554 "/pages/client_trace_follow_up_feedback.aspx"
            // A new control is created on every call. Calling a builder twice would point the
            // field at a second object and leave the first wherever it had already been added, so
            // each builder here is called exactly once, from __BuildControlform1.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            
            #line default
            #line hidden
            
            #line 554 "/pages/client_trace_follow_up_feedback.aspx"
            // The field is assigned before any property is set, so code-behind members reading
            // client_flow_id get the same object the form later renders.
            this.client_flow_id = @__ctrl;
            
            #line default
            #line hidden
            
            #line 554 "/pages/client_trace_follow_up_feedback.aspx"
            // Name and ID are both set to client_flow_id. Every input built in this class keeps
            // its Name equal to its ID in the same way.
            @__ctrl.Name = "client_flow_id";
            
            #line default
            #line hidden
            
            #line 554 "/pages/client_trace_follow_up_feedback.aspx"
            // This ID is what the control is known by among the form's children. The renderer,
            // however, reaches it through its position, not its ID.
            @__ctrl.ID = "client_flow_id";
            
            #line default
            #line hidden
            
            #line 554 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");

            #line default
            #line hidden
            
            #line 554 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");

            #line default
            #line hidden
            
            #line 554 "/pages/client_trace_follow_up_feedback.aspx"
            // The initial value is empty, and nothing in this class fills it, so any text shown
            // has to be assigned to client_flow_id.Value after this builder runs.
            @__ctrl.Value = "";
            
            #line default
            #line hidden
            
            #line 554 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", " border:0px;width:99%;background-color:transparent;");

            #line default
            #line hidden
            
            #line 554 "/pages/client_trace_follow_up_feedback.aspx"
            // MaxLength 50 caps what a browser lets a user type at fifty characters. It does not
            // limit a value assigned on the server side.
            @__ctrl.MaxLength = 50;
            
            #line default
            #line hidden
            
            #line 554 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("readonly", "readonly");
            // The caller, __BuildControlform1, adds the returned control to the form; this method
            // does not attach it anywhere itself.
            return @__ctrl;
        }
        
        #line hidden
        #line 595 "/pages/client_trace_follow_up_feedback.aspx"
        /// <summary>
        /// Builds the hidden field rId at Controls index 1. __Renderform1 writes it straight after
        /// client_flow_id in the same table cell, with only a newline and indentation between them.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControlrId() {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            #line default
            #line hidden
            
            #line 595 "/pages/client_trace_follow_up_feedback.aspx"
            // A hidden input, so nothing of it shows in the cell it is rendered into. Only its
            // attributes appear in the markup.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            
            #line default
            #line hidden
            
            #line 595 "/pages/client_trace_follow_up_feedback.aspx"
            // The inherited rId field receives this object before its attributes are set, in the
            // same order as the other builders.
            this.rId = @__ctrl;
            
            #line default
            #line hidden
            
            #line 595 "/pages/client_trace_follow_up_feedback.aspx"
            @__ctrl.Name = "rId";
            
            #line default
            #line hidden
            
            #line 595 "/pages/client_trace_follow_up_feedback.aspx"
            @__ctrl.ID = "rId";
            
            #line default
            #line hidden
            
            #line 595 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");

            #line default
            #line hidden
            
            #line 595 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");

            #line default
            #line hidden
            
            #line 595 "/pages/client_trace_follow_up_feedback.aspx"
            // Starts empty, so rId carries an empty value unless server code sets rId.Value after
            // this builder runs.
            @__ctrl.Value = "";
            
            #line default
            #line hidden
            
            #line 595 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("maxlength", "50");

            #line default
            #line hidden
            
            #line 595 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("readonly", "readonly");
            // Besides type, class and an empty value, rId gets maxlength 50 and readonly as raw
            // attributes, because they are set through IAttributeAccessor rather than typed
            // properties.
            return @__ctrl;
        }
        
        #line hidden
        #line 559 "/pages/client_trace_follow_up_feedback.aspx"
        /// <summary>
        /// Builds the read-only client_name text box at Controls index 2. __Renderform1 places it
        /// alone in the three-column value cell after the category cell labelled 客户名称 (client
        /// name).
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText @__BuildControlclient_name() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            #line default
            #line hidden
            
            #line 559 "/pages/client_trace_follow_up_feedback.aspx"
            // Same HtmlInputText type as client_flow_id, styled identically with class Text and a
            // transparent, borderless, 99%-wide style.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            
            #line default
            #line hidden
            
            #line 559 "/pages/client_trace_follow_up_feedback.aspx"
            // Assigned to the inherited client_name field, which code-behind can use to fill the
            // box before rendering.
            this.client_name = @__ctrl;
            
            #line default
            #line hidden
            
            #line 559 "/pages/client_trace_follow_up_feedback.aspx"
            @__ctrl.Name = "client_name";
            
            #line default
            #line hidden
            
            #line 559 "/pages/client_trace_follow_up_feedback.aspx"
            @__ctrl.ID = "client_name";
            
            #line default
            #line hidden
            
            #line 559 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");

            #line default
            #line hidden
            
            #line 559 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");

            #line default
            #line hidden
            
            #line 559 "/pages/client_trace_follow_up_feedback.aspx"
            // Empty initial value, and nothing in this class assigns one.
            @__ctrl.Value = "";
            
            #line default
            #line hidden
            
            #line 559 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", " border:0px;width:99%;background-color:transparent;");

            #line default
            #line hidden
            
            #line 559 "/pages/client_trace_follow_up_feedback.aspx"
            // Fifty-character cap, the same as client_flow_id. contact_name_list, the next
            // builder, sets no maxlength at all.
            @__ctrl.MaxLength = 50;
            
            #line default
            #line hidden
            
            #line 559 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("readonly", "readonly");
            return @__ctrl;
        }
        
        #line hidden
        #line 571 "/pages/client_trace_follow_up_feedback.aspx"
        /// <summary>
        /// Builds the read-only contact_name_list text box at Controls index 3. It is the first of
        /// three controls __Renderform1 writes into the five-column cell labelled 拜访对象 (visit
        /// target), followed by contact_flow_id_list and contact_count.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText @__BuildControlcontact_name_list() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            #line default
            #line hidden
            
            #line 571 "/pages/client_trace_follow_up_feedback.aspx"
            // The only visible control of the three in the visit-target cell. The other two are
            // hidden inputs.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            
            #line default
            #line hidden
            
            #line 571 "/pages/client_trace_follow_up_feedback.aspx"
            // Stored in the inherited field before styling, like every builder here.
            this.contact_name_list = @__ctrl;
            
            #line default
            #line hidden
            
            #line 571 "/pages/client_trace_follow_up_feedback.aspx"
            @__ctrl.Name = "contact_name_list";
            
            #line default
            #line hidden
            
            #line 571 "/pages/client_trace_follow_up_feedback.aspx"
            @__ctrl.ID = "contact_name_list";
            
            #line default
            #line hidden
            
            #line 571 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");

            #line default
            #line hidden
            
            #line 571 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");

            #line default
            #line hidden
            
            #line 571 "/pages/client_trace_follow_up_feedback.aspx"
            // Empty initial value. Unlike client_name, no MaxLength is set, so browser input has
            // no length cap from this code.
            @__ctrl.Value = "";
            
            #line default
            #line hidden
            
            #line 571 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", " border:0px;width:99%;background-color:transparent;");

            #line default
            #line hidden
            
            #line 571 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("readonly", "readonly");
            return @__ctrl;
        }
        
        #line hidden
        #line 563 "/pages/client_trace_follow_up_feedback.aspx"
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControlcontact_flow_id_list() {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            #line default
            #line hidden
            
            #line 563 "/pages/client_trace_follow_up_feedback.aspx"
            // Builds the hidden contact_flow_id_list at Controls index 4. Unlike most inputs here
            // it gets no class, style or value, only its type and the readonly attribute.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            
            #line default
            #line hidden
            
            #line 563 "/pages/client_trace_follow_up_feedback.aspx"
            // Assigned to the inherited field, which is then the only handle code-behind has on
            // this input besides its position in the form.
            this.contact_flow_id_list = @__ctrl;
            
            #line default
            #line hidden
            
            #line 563 "/pages/client_trace_follow_up_feedback.aspx"
            @__ctrl.Name = "contact_flow_id_list";
            
            #line default
            #line hidden
            
            #line 563 "/pages/client_trace_follow_up_feedback.aspx"
            @__ctrl.ID = "contact_flow_id_list";
            
            #line default
            #line hidden
            
            #line 563 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");

            #line default
            #line hidden
            
            #line 563 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("readonly", "readonly");
            return @__ctrl;
        }
        
        #line hidden
        #line 567 "/pages/client_trace_follow_up_feedback.aspx"
        /// <summary>
        /// Builds the hidden contact_count at Controls index 5, the last control in the
        /// visit-target cell. Like contact_flow_id_list, it is given only its type and the readonly
        /// attribute.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControlcontact_count() {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            #line default
            #line hidden
            
            #line 567 "/pages/client_trace_follow_up_feedback.aspx"
            // Created as a hidden input, so nothing appears in the cell for it beyond markup
            // attributes.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            
            #line default
            #line hidden
            
            #line 567 "/pages/client_trace_follow_up_feedback.aspx"
            // Stored in the inherited contact_count field before its name and ID are set.
            this.contact_count = @__ctrl;
            
            #line default
            #line hidden
            
            #line 567 "/pages/client_trace_follow_up_feedback.aspx"
            @__ctrl.Name = "contact_count";
            
            #line default
            #line hidden
            
            #line 567 "/pages/client_trace_follow_up_feedback.aspx"
            @__ctrl.ID = "contact_count";
            
            #line default
            #line hidden
            
            #line 567 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");

            #line default
            #line hidden
            
            #line 567 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("readonly", "readonly");
            return @__ctrl;
        }
        
        #line hidden
        #line 604 "/pages/client_trace_follow_up_feedback.aspx"
        /// <summary>
        /// Builds the read-only follow_up_time text box at Controls index 6. It is rendered in the
        /// first of three label-and-value cell pairs of the visit-time row; with 15% label cells
        /// and 18% value cells the pairs add up to 3 × (15 + 18) = 99% of the row width.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText @__BuildControlfollow_up_time() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            #line default
            #line hidden
            
            #line 604 "/pages/client_trace_follow_up_feedback.aspx"
            // A plain text input, not a date-specific control, so whatever string server code
            // places in Value is shown as-is.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            
            #line default
            #line hidden
            
            #line 604 "/pages/client_trace_follow_up_feedback.aspx"
            // Stored in the inherited follow_up_time field before its attributes are set.
            this.follow_up_time = @__ctrl;
            
            #line default
            #line hidden
            
            #line 604 "/pages/client_trace_follow_up_feedback.aspx"
            @__ctrl.Name = "follow_up_time";
            
            #line default
            #line hidden
            
            #line 604 "/pages/client_trace_follow_up_feedback.aspx"
            @__ctrl.ID = "follow_up_time";
            
            #line default
            #line hidden
            
            #line 604 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");

            #line default
            #line hidden
            
            #line 604 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");

            #line default
            #line hidden
            
            #line 604 "/pages/client_trace_follow_up_feedback.aspx"
            // Starts empty. Unlike client_flow_id, no MaxLength is set here.
            @__ctrl.Value = "";
            
            #line default
            #line hidden
            
            #line 604 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", " border:0px;width:99%;background-color:transparent;");

            #line default
            #line hidden
            
            #line 604 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("readonly", "readonly");
            return @__ctrl;
        }
        
        #line hidden
        #line 686 "/pages/client_trace_follow_up_feedback.aspx"
        /// <summary>
        /// Builds the read-only rKind text box at Controls index 7. It is rendered in the middle
        /// 18% value cell of the visit-time row, after the category cell labelled 拜访方式 (visit
        /// method).
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText @__BuildControlrKind() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            #line default
            #line hidden
            
            #line 686 "/pages/client_trace_follow_up_feedback.aspx"
            // Same borderless transparent style as the other visible text boxes, so it reads as
            // cell text rather than an input.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            
            #line default
            #line hidden
            
            #line 686 "/pages/client_trace_follow_up_feedback.aspx"
            // Stored in the inherited rKind field.
            this.rKind = @__ctrl;
            
            #line default
            #line hidden
            
            #line 686 "/pages/client_trace_follow_up_feedback.aspx"
            @__ctrl.Name = "rKind";
            
            #line default
            #line hidden
            
            #line 686 "/pages/client_trace_follow_up_feedback.aspx"
            @__ctrl.ID = "rKind";
            
            #line default
            #line hidden
            
            #line 686 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");

            #line default
            #line hidden
            
            #line 686 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");

            #line default
            #line hidden
            
            #line 686 "/pages/client_trace_follow_up_feedback.aspx"
            // Empty initial value, and no length cap is set.
            @__ctrl.Value = "";
            
            #line default
            #line hidden
            
            #line 686 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", " border:0px;width:99%;background-color:transparent;");

            #line default
            #line hidden
            
            #line 686 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("readonly", "readonly");
            return @__ctrl;
        }
        
        #line hidden
        #line 681 "/pages/client_trace_follow_up_feedback.aspx"
        /// <summary>
        /// Builds the read-only rUser text box at Controls index 8. It is written into the last
        /// value cell of the visit-time row, labelled 拜访人 (visitor), directly before the hidden
        /// rUsername.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText @__BuildControlrUser() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            #line default
            #line hidden
            
            #line 681 "/pages/client_trace_follow_up_feedback.aspx"
            // Visible text box; its hidden companion in the same cell is built by the next method.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            
            #line default
            #line hidden
            
            #line 681 "/pages/client_trace_follow_up_feedback.aspx"
            // Stored in the inherited rUser field before any attribute is applied.
            this.rUser = @__ctrl;
            
            #line default
            #line hidden
            
            #line 681 "/pages/client_trace_follow_up_feedback.aspx"
            @__ctrl.Name = "rUser";
            
            #line default
            #line hidden
            
            #line 681 "/pages/client_trace_follow_up_feedback.aspx"
            @__ctrl.ID = "rUser";
            
            #line default
            #line hidden
            
            #line 681 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");

            #line default
            #line hidden
            
            #line 681 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");

            #line default
            #line hidden
            
            #line 681 "/pages/client_trace_follow_up_feedback.aspx"
            // Empty initial value, and no maxlength is set.
            @__ctrl.Value = "";
            
            #line default
            #line hidden
            
            #line 681 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", " border:0px;width:99%;background-color:transparent;");

            #line default
            #line hidden
            
            #line 681 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("readonly", "readonly");
            return @__ctrl;
        }
        
        #line hidden
        #line 677 "/pages/client_trace_follow_up_feedback.aspx"
        /// <summary>
        /// Builds the hidden rUsername at Controls index 9, which shares the visitor cell with
        /// rUser. It differs from the other hidden fields in setting its type attribute before the
        /// field is assigned, and it gets neither a readonly attribute nor an initial value.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControlrUsername() {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            #line default
            #line hidden
            
            #line 677 "/pages/client_trace_follow_up_feedback.aspx"
            // The type attribute applied next goes onto this same object, so assigning the field
            // afterwards changes nothing about it.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            
            #line default
            #line hidden
            
            #line 677 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");
            
            #line default
            #line hidden
            
            #line 677 "/pages/client_trace_follow_up_feedback.aspx"
            // The field receives the already-typed control.
            this.rUsername = @__ctrl;
            
            #line default
            #line hidden
            
            #line 677 "/pages/client_trace_follow_up_feedback.aspx"
            @__ctrl.Name = "rUsername";
            
            #line default
            #line hidden
            
            #line 677 "/pages/client_trace_follow_up_feedback.aspx"
            @__ctrl.ID = "rUsername";
            // Returned with only type, name and ID, making it the most sparsely configured control
            // in the form.
            return @__ctrl;
        }
        
        #line hidden
        #line 673 "/pages/client_trace_follow_up_feedback.aspx"
        /// <summary>
        /// Builds the read-only rType text box at Controls index 10. It is the first of three
        /// controls in the three-column cell labelled 拜访目的 (visit purpose), followed by
        /// checked_rtype_list and rtype_count.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText @__BuildControlrType() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            #line default
            #line hidden
            
            #line 673 "/pages/client_trace_follow_up_feedback.aspx"
            // The visible control of the visit-purpose cell; the two hidden companions follow it.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            
            #line default
            #line hidden
            
            #line 673 "/pages/client_trace_follow_up_feedback.aspx"
            // Stored in the inherited rType field.
            this.rType = @__ctrl;
            
            #line default
            #line hidden
            
            #line 673 "/pages/client_trace_follow_up_feedback.aspx"
            @__ctrl.Name = "rType";
            
            #line default
            #line hidden
            
            #line 673 "/pages/client_trace_follow_up_feedback.aspx"
            @__ctrl.ID = "rType";
            
            #line default
            #line hidden
            
            #line 673 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");

            #line default
            #line hidden
            
            #line 673 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");

            #line default
            #line hidden
            
            #line 673 "/pages/client_trace_follow_up_feedback.aspx"
            // Empty initial value, and no maxlength is set.
            @__ctrl.Value = "";
            
            #line default
            #line hidden
            
            #line 673 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", " border:0px;width:99%;background-color:transparent;");

            #line default
            #line hidden
            
            #line 673 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("readonly", "readonly");
            return @__ctrl;
        }
        
        #line hidden
        #line 668 "/pages/client_trace_follow_up_feedback.aspx"
        /// <summary>
        /// Builds the hidden checked_rtype_list at Controls index 11, written right after rType in
        /// the visit-purpose cell. It is configured like contact_flow_id_list, with only type and
        /// readonly.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControlchecked_rtype_list() {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            #line default
            #line hidden
            
            #line 668 "/pages/client_trace_follow_up_feedback.aspx"
            // Hidden input, so the cell shows only rType.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            
            #line default
            #line hidden
            
            #line 668 "/pages/client_trace_follow_up_feedback.aspx"
            // Stored in the inherited checked_rtype_list field.
            this.checked_rtype_list = @__ctrl;
            
            #line default
            #line hidden
            
            #line 668 "/pages/client_trace_follow_up_feedback.aspx"
            @__ctrl.Name = "checked_rtype_list";
            
            #line default
            #line hidden
            
            #line 668 "/pages/client_trace_follow_up_feedback.aspx"
            @__ctrl.ID = "checked_rtype_list";
            
            #line default
            #line hidden
            
            #line 668 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");

            #line default
            #line hidden
            
            #line 668 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("readonly", "readonly");
            return @__ctrl;
        }
        
        #line hidden
        #line 664 "/pages/client_trace_follow_up_feedback.aspx"
        /// <summary>
        /// Builds the hidden rtype_count at Controls index 12, the last control in the
        /// visit-purpose cell. Its pairing with checked_rtype_list mirrors contact_count following
        /// contact_flow_id_list in the visit-target cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControlrtype_count() {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            #line default
            #line hidden
            
            #line 664 "/pages/client_trace_follow_up_feedback.aspx"
            // Hidden input with no class, style or value.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            
            #line default
            #line hidden
            
            #line 664 "/pages/client_trace_follow_up_feedback.aspx"
            // Stored in the inherited rtype_count field.
            this.rtype_count = @__ctrl;
            
            #line default
            #line hidden
            
            #line 664 "/pages/client_trace_follow_up_feedback.aspx"
            @__ctrl.Name = "rtype_count";
            
            #line default
            #line hidden
            
            #line 664 "/pages/client_trace_follow_up_feedback.aspx"
            @__ctrl.ID = "rtype_count";
            
            #line default
            #line hidden
            
            #line 664 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");

            #line default
            #line hidden
            
            #line 664 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("readonly", "readonly");
            return @__ctrl;
        }
        
        #line hidden
        #line 608 "/pages/client_trace_follow_up_feedback.aspx"
        /// <summary>
        /// Builds the read-only rResult text box at Controls index 13. It is the only control in
        /// the single value cell labelled 拜访成效 (visit result), which closes the visit-purpose row.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputText @__BuildControlrResult() {
            System.Web.UI.HtmlControls.HtmlInputText @__ctrl;
            #line default
            #line hidden
            
            #line 608 "/pages/client_trace_follow_up_feedback.aspx"
            // Visible text box styled like the others.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputText();
            
            #line default
            #line hidden
            
            #line 608 "/pages/client_trace_follow_up_feedback.aspx"
            // Stored in the inherited rResult field.
            this.rResult = @__ctrl;
            
            #line default
            #line hidden
            
            #line 608 "/pages/client_trace_follow_up_feedback.aspx"
            @__ctrl.Name = "rResult";
            
            #line default
            #line hidden
            
            #line 608 "/pages/client_trace_follow_up_feedback.aspx"
            @__ctrl.ID = "rResult";
            
            #line default
            #line hidden
            
            #line 608 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");

            #line default
            #line hidden
            
            #line 608 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");

            #line default
            #line hidden
            
            #line 608 "/pages/client_trace_follow_up_feedback.aspx"
            // Empty initial value, and no maxlength is set.
            @__ctrl.Value = "";
            
            #line default
            #line hidden
            
            #line 608 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", " border:0px;width:99%;background-color:transparent;");

            #line default
            #line hidden
            
            #line 608 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("readonly", "readonly");
            return @__ctrl;
        }
        
        #line hidden
        #line 621 "/pages/client_trace_follow_up_feedback.aspx"
        /// <summary>
        /// Builds the follow_up_result Label at Controls index 14, rendered alone in the
        /// 150px-tall, five-column cell labelled 拜访记录 (visit record). As a WebControls label it
        /// gets a skin and Text, not a name or input attributes.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControlfollow_up_result() {
            System.Web.UI.WebControls.Label @__ctrl;
            #line default
            #line hidden
            
            #line 621 "/pages/client_trace_follow_up_feedback.aspx"
            // A Label rather than an input, so its content is never posted back as form data.
            @__ctrl = new System.Web.UI.WebControls.Label();
            
            #line default
            #line hidden
            
            #line 621 "/pages/client_trace_follow_up_feedback.aspx"
            // Stored in the inherited follow_up_result field before the skin is applied.
            this.follow_up_result = @__ctrl;
            
            #line default
            #line hidden
            
            #line 621 "/pages/client_trace_follow_up_feedback.aspx"
            // The theme skin is applied before ID and Text are set, so the explicit empty Text
            // below is assigned after anything the skin sets.
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 621 "/pages/client_trace_follow_up_feedback.aspx"
            // Only an ID is given; a Label has no Name property to set.
            @__ctrl.ID = "follow_up_result";
            
            #line default
            #line hidden
            
            #line 621 "/pages/client_trace_follow_up_feedback.aspx"
            // Starts empty, so the record text appears only if server code sets
            // follow_up_result.Text before rendering.
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        #line hidden
        #line 623 "/pages/client_trace_follow_up_feedback.aspx"
        /// <summary>
        /// Builds the popedom_name_lable Label at Controls index 15. It is the first of five
        /// controls __Renderform1 writes back-to-back with no markup between them, after the third
        /// resource slice.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.WebControls.Label @__BuildControlpopedom_name_lable() {
            System.Web.UI.WebControls.Label @__ctrl;
            #line default
            #line hidden
            
            #line 623 "/pages/client_trace_follow_up_feedback.aspx"
            // The second of the two Labels in the form. The other twenty children are HTML
            // controls.
            @__ctrl = new System.Web.UI.WebControls.Label();
            
            #line default
            #line hidden
            
            #line 623 "/pages/client_trace_follow_up_feedback.aspx"
            // Stored in the inherited popedom_name_lable field.
            this.popedom_name_lable = @__ctrl;
            
            #line default
            #line hidden
            
            #line 623 "/pages/client_trace_follow_up_feedback.aspx"
            // Skin first, then ID and an empty Text, in the same order as follow_up_result.
            @__ctrl.ApplyStyleSheetSkin(this);
            
            #line default
            #line hidden
            
            #line 623 "/pages/client_trace_follow_up_feedback.aspx"
            @__ctrl.ID = "popedom_name_lable";
            
            #line default
            #line hidden
            
            #line 623 "/pages/client_trace_follow_up_feedback.aspx"
            // Empty text, so the label contributes nothing visible unless server code fills it.
            @__ctrl.Text = "";
            return @__ctrl;
        }
        
        #line hidden
        #line 614 "/pages/client_trace_follow_up_feedback.aspx"
        /// <summary>
        /// Builds the hidden popedom_username at Controls index 16, written immediately after
        /// popedom_name_lable in the run of five controls.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControlpopedom_username() {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            #line default
            #line hidden
            
            #line 614 "/pages/client_trace_follow_up_feedback.aspx"
            // Hidden input carrying only type and readonly beyond its name and ID.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            
            #line default
            #line hidden
            
            #line 614 "/pages/client_trace_follow_up_feedback.aspx"
            // Stored in the inherited popedom_username field.
            this.popedom_username = @__ctrl;
            
            #line default
            #line hidden
            
            #line 614 "/pages/client_trace_follow_up_feedback.aspx"
            @__ctrl.Name = "popedom_username";
            
            #line default
            #line hidden
            
            #line 614 "/pages/client_trace_follow_up_feedback.aspx"
            @__ctrl.ID = "popedom_username";
            
            #line default
            #line hidden
            
            #line 614 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");

            #line default
            #line hidden
            
            #line 614 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("readonly", "readonly");
            return @__ctrl;
        }
        
        #line hidden
        #line 618 "/pages/client_trace_follow_up_feedback.aspx"
        /// <summary>
        /// Builds the hidden popedom_name at Controls index 17, third in that run of five,
        /// configured like popedom_username with type and readonly only.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControlpopedom_name() {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            #line default
            #line hidden
            
            #line 618 "/pages/client_trace_follow_up_feedback.aspx"
            // Hidden input; nothing in this class assigns it a value.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            
            #line default
            #line hidden
            
            #line 618 "/pages/client_trace_follow_up_feedback.aspx"
            // Stored in the inherited popedom_name field.
            this.popedom_name = @__ctrl;
            
            #line default
            #line hidden
            
            #line 618 "/pages/client_trace_follow_up_feedback.aspx"
            @__ctrl.Name = "popedom_name";
            
            #line default
            #line hidden
            
            #line 618 "/pages/client_trace_follow_up_feedback.aspx"
            @__ctrl.ID = "popedom_name";
            
            #line default
            #line hidden
            
            #line 618 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");

            #line default
            #line hidden
            
            #line 618 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("readonly", "readonly");
            return @__ctrl;
        }
        
        #line hidden
        #line 590 "/pages/client_trace_follow_up_feedback.aspx"
        /// <summary>
        /// Builds the hidden zf_username_old at Controls index 18, fourth in the back-to-back run.
        /// It carries no value of its own; nothing in this class assigns one.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControlzf_username_old() {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            #line default
            #line hidden
            
            #line 590 "/pages/client_trace_follow_up_feedback.aspx"
            // Hidden input configured like popedom_name.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            
            #line default
            #line hidden
            
            #line 590 "/pages/client_trace_follow_up_feedback.aspx"
            // Stored in the inherited zf_username_old field.
            this.zf_username_old = @__ctrl;
            
            #line default
            #line hidden
            
            #line 590 "/pages/client_trace_follow_up_feedback.aspx"
            @__ctrl.Name = "zf_username_old";
            
            #line default
            #line hidden
            
            #line 590 "/pages/client_trace_follow_up_feedback.aspx"
            @__ctrl.ID = "zf_username_old";
            
            #line default
            #line hidden
            
            #line 590 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");

            #line default
            #line hidden
            
            #line 590 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("readonly", "readonly");
            return @__ctrl;
        }
        
        #line hidden
        #line 599 "/pages/client_trace_follow_up_feedback.aspx"
        /// <summary>
        /// Builds the hidden zf_name_old at Controls index 19, the last of the back-to-back run.
        /// After it, __Renderform1 closes that cell and table and opens the centered button table.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControlzf_name_old() {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            #line default
            #line hidden
            
            #line 599 "/pages/client_trace_follow_up_feedback.aspx"
            // Hidden input with type and readonly only.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            
            #line default
            #line hidden
            
            #line 599 "/pages/client_trace_follow_up_feedback.aspx"
            // Stored in the inherited zf_name_old field.
            this.zf_name_old = @__ctrl;
            
            #line default
            #line hidden
            
            #line 599 "/pages/client_trace_follow_up_feedback.aspx"
            @__ctrl.Name = "zf_name_old";
            
            #line default
            #line hidden
            
            #line 599 "/pages/client_trace_follow_up_feedback.aspx"
            @__ctrl.ID = "zf_name_old";
            
            #line default
            #line hidden
            
            #line 599 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");

            #line default
            #line hidden
            
            #line 599 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("readonly", "readonly");
            return @__ctrl;
        }
        
        #line hidden
        #line 482 "/pages/client_trace_follow_up_feedback.aspx"
        /// <summary>
        /// Builds the hidden contact_code at Controls index 20. Like rId, it gets class Text and an
        /// empty value, but it also gets a 99% width style and a 100-character maxlength, twice
        /// rId's 50. It is rendered at the start of the centered button cell, before the fourth
        /// resource slice.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControlcontact_code() {
            System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;
            #line default
            #line hidden
            
            #line 482 "/pages/client_trace_follow_up_feedback.aspx"
            // Hidden input, so its width style and maxlength do not show on screen.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputHidden();
            
            #line default
            #line hidden
            
            #line 482 "/pages/client_trace_follow_up_feedback.aspx"
            // Stored in the inherited contact_code field.
            this.contact_code = @__ctrl;
            
            #line default
            #line hidden
            
            #line 482 "/pages/client_trace_follow_up_feedback.aspx"
            @__ctrl.Name = "contact_code";
            
            #line default
            #line hidden
            
            #line 482 "/pages/client_trace_follow_up_feedback.aspx"
            @__ctrl.ID = "contact_code";
            
            #line default
            #line hidden
            
            #line 482 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");

            #line default
            #line hidden
            
            #line 482 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");

            #line default
            #line hidden
            
            #line 482 "/pages/client_trace_follow_up_feedback.aspx"
            // Starts empty; nothing in this class fills it.
            @__ctrl.Value = "";
            
            #line default
            #line hidden
            
            #line 482 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:99%;");

            #line default
            #line hidden
            
            #line 482 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("maxlength", "100");
            return @__ctrl;
        }
        
        #line hidden
        #line 903 "/pages/client_trace_follow_up_feedback.aspx"
        /// <summary>
        /// Builds finish_button at Controls index 21, the last child of the form and the last
        /// control __Renderform1 writes, after the fourth resource slice in the centered button
        /// cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlInputButton @__BuildControlfinish_button() {
            System.Web.UI.HtmlControls.HtmlInputButton @__ctrl;
            #line default
            #line hidden
            
            #line 903 "/pages/client_trace_follow_up_feedback.aspx"
            // Its type attribute is set to button straight after creation. An input of type button
            // does not submit the form by itself, so any submission is left to the onclick script.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlInputButton();
            
            #line default
            #line hidden
            
            #line 903 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "button");
            
            #line default
            #line hidden
            
            #line 903 "/pages/client_trace_follow_up_feedback.aspx"
            // Stored in the inherited finish_button field after the type is set.
            this.finish_button = @__ctrl;
            
            #line default
            #line hidden
            
            #line 903 "/pages/client_trace_follow_up_feedback.aspx"
            @__ctrl.Name = "finish_button";
            
            #line default
            #line hidden
            
            #line 903 "/pages/client_trace_follow_up_feedback.aspx"
            // Name and ID both finish_button, following the pattern of the other inputs.
            @__ctrl.ID = "finish_button";
            
            #line default
            #line hidden
            
            #line 903 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "button_80px");

            #line default
            #line hidden
            
            #line 903 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onmouseout", "this.style.backgroundPosition = \'0 0\';");

            #line default
            #line hidden
            
            #line 903 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onmouseover", "this.style.backgroundPosition = \'0 -21px\';");

            #line default
            #line hidden
            
            #line 903 "/pages/client_trace_follow_up_feedback.aspx"
            // The caption reads 回复并结案 (reply and close case). It is set through Value because an
            // input button shows its value as its caption.
            @__ctrl.Value = "回复并结案";
            
            #line default
            #line hidden
            
            #line 903 "/pages/client_trace_follow_up_feedback.aspx"
            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("onclick", "javascript: if (window.confirm(\'你确定要结案本拜访计划吗？\')) {fn_Finish_Form();}");
            // The onclick script asks for confirmation through window.confirm and calls
            // fn_Finish_Form only when the user accepts; cancelling does nothing. The mouseover
            // and mouseout handlers move the background image to 0 -21px and back to 0 0.
            return @__ctrl;
        }
        
        #line hidden
        #line 553 "/pages/client_trace_follow_up_feedback.aspx"
        /// <summary>
        /// Builds form1 and adds its twenty-two children in a fixed order. That order defines the
        /// Controls indices 0 to 21 that __Renderform1 reads, so inserting, removing or reordering
        /// a builder call here shifts every later index and makes the renderer write the wrong
        /// control in each cell.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            System.Web.UI.HtmlControls.HtmlForm @__ctrl;
            #line default
            #line hidden
            
            #line 553 "/pages/client_trace_follow_up_feedback.aspx"
            // A single server form wraps every input, so all of them sit inside one form element.
            @__ctrl = new System.Web.UI.HtmlControls.HtmlForm();
            
            #line default
            #line hidden
            
            #line 553 "/pages/client_trace_follow_up_feedback.aspx"
            // form1 is assigned to the inherited field before its children are added, so once this
            // method returns the field refers to the complete form.
            this.form1 = @__ctrl;
            
            #line default
            #line hidden
            
            #line 553 "/pages/client_trace_follow_up_feedback.aspx"
            @__ctrl.ID = "form1";
            
            #line 553 "/pages/client_trace_follow_up_feedback.aspx"
            System.Web.UI.HtmlControls.HtmlInputText __ctrl1;
            
            #line default
            #line hidden
            // Children are added through IParserAccessor.AddParsedSubObject, which appends each
            // one to the form's Controls collection in call order.
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 554 "/pages/client_trace_follow_up_feedback.aspx"
            __ctrl1 = this.__BuildControlclient_flow_id();
            
            #line default
            #line hidden
            
            #line 554 "/pages/client_trace_follow_up_feedback.aspx"
            // After this call client_flow_id is Controls[0], and each following AddParsedSubObject
            // takes the next index.
            @__parser.AddParsedSubObject(__ctrl1);
            
            #line 595 "/pages/client_trace_follow_up_feedback.aspx"
            System.Web.UI.HtmlControls.HtmlInputHidden __ctrl2;
            
            #line default
            #line hidden
            
            #line 595 "/pages/client_trace_follow_up_feedback.aspx"
            __ctrl2 = this.__BuildControlrId();
            
            #line default
            #line hidden
            
            #line 595 "/pages/client_trace_follow_up_feedback.aspx"
            // rId becomes Controls[1], which is why the renderer writes it in the same cell as
            // client_flow_id.
            @__parser.AddParsedSubObject(__ctrl2);
            
            #line 559 "/pages/client_trace_follow_up_feedback.aspx"
            System.Web.UI.HtmlControls.HtmlInputText __ctrl3;
            
            #line default
            #line hidden
            
            #line 559 "/pages/client_trace_follow_up_feedback.aspx"
            __ctrl3 = this.__BuildControlclient_name();
            
            #line default
            #line hidden
            
            #line 559 "/pages/client_trace_follow_up_feedback.aspx"
            @__parser.AddParsedSubObject(__ctrl3);
            
            #line 571 "/pages/client_trace_follow_up_feedback.aspx"
            System.Web.UI.HtmlControls.HtmlInputText __ctrl4;
            
            #line default
            #line hidden
            
            #line 571 "/pages/client_trace_follow_up_feedback.aspx"
            __ctrl4 = this.__BuildControlcontact_name_list();
            
            #line default
            #line hidden
            
            #line 571 "/pages/client_trace_follow_up_feedback.aspx"
            // contact_name_list is Controls[3], and the two hidden contact inputs take 4 and 5.
            @__parser.AddParsedSubObject(__ctrl4);
            
            #line 563 "/pages/client_trace_follow_up_feedback.aspx"
            System.Web.UI.HtmlControls.HtmlInputHidden __ctrl5;
            
            #line default
            #line hidden
            
            #line 563 "/pages/client_trace_follow_up_feedback.aspx"
            __ctrl5 = this.__BuildControlcontact_flow_id_list();
            
            #line default
            #line hidden
            
            #line 563 "/pages/client_trace_follow_up_feedback.aspx"
            @__parser.AddParsedSubObject(__ctrl5);
            
            #line 567 "/pages/client_trace_follow_up_feedback.aspx"
            System.Web.UI.HtmlControls.HtmlInputHidden __ctrl6;
            
            #line default
            #line hidden
            
            #line 567 "/pages/client_trace_follow_up_feedback.aspx"
            __ctrl6 = this.__BuildControlcontact_count();
            
            #line default
            #line hidden
            
            #line 567 "/pages/client_trace_follow_up_feedback.aspx"
            @__parser.AddParsedSubObject(__ctrl6);
            
            #line 604 "/pages/client_trace_follow_up_feedback.aspx"
            System.Web.UI.HtmlControls.HtmlInputText __ctrl7;
            
            #line default
            #line hidden
            
            #line 604 "/pages/client_trace_follow_up_feedback.aspx"
            __ctrl7 = this.__BuildControlfollow_up_time();
            
            #line default
            #line hidden
            
            #line 604 "/pages/client_trace_follow_up_feedback.aspx"
            // follow_up_time becomes Controls[6], the first control of the visit-time row.
            @__parser.AddParsedSubObject(__ctrl7);
            
            #line 686 "/pages/client_trace_follow_up_feedback.aspx"
            System.Web.UI.HtmlControls.HtmlInputText __ctrl8;
            
            #line default
            #line hidden
            
            #line 686 "/pages/client_trace_follow_up_feedback.aspx"
            __ctrl8 = this.__BuildControlrKind();
            
            #line default
            #line hidden
            
            #line 686 "/pages/client_trace_follow_up_feedback.aspx"
            @__parser.AddParsedSubObject(__ctrl8);
            
            #line 681 "/pages/client_trace_follow_up_feedback.aspx"
            System.Web.UI.HtmlControls.HtmlInputText __ctrl9;
            
            #line default
            #line hidden
            
            #line 681 "/pages/client_trace_follow_up_feedback.aspx"
            __ctrl9 = this.__BuildControlrUser();
            
            #line default
            #line hidden
            
            #line 681 "/pages/client_trace_follow_up_feedback.aspx"
            @__parser.AddParsedSubObject(__ctrl9);
            
            #line 677 "/pages/client_trace_follow_up_feedback.aspx"
            System.Web.UI.HtmlControls.HtmlInputHidden __ctrl10;
            
            #line default
            #line hidden
            
            #line 677 "/pages/client_trace_follow_up_feedback.aspx"
            __ctrl10 = this.__BuildControlrUsername();
            
            #line default
            #line hidden
            
            #line 677 "/pages/client_trace_follow_up_feedback.aspx"
            // rUsername becomes Controls[9], the second control in the visitor cell.
            @__parser.AddParsedSubObject(__ctrl10);
            
            #line 673 "/pages/client_trace_follow_up_feedback.aspx"
            System.Web.UI.HtmlControls.HtmlInputText __ctrl11;
            
            #line default
            #line hidden
            
            #line 673 "/pages/client_trace_follow_up_feedback.aspx"
            __ctrl11 = this.__BuildControlrType();
            
            #line default
            #line hidden
            
            #line 673 "/pages/client_trace_follow_up_feedback.aspx"
            @__parser.AddParsedSubObject(__ctrl11);
            
            #line 668 "/pages/client_trace_follow_up_feedback.aspx"
            System.Web.UI.HtmlControls.HtmlInputHidden __ctrl12;
            
            #line default
            #line hidden
            
            #line 668 "/pages/client_trace_follow_up_feedback.aspx"
            __ctrl12 = this.__BuildControlchecked_rtype_list();
            
            #line default
            #line hidden
            
            #line 668 "/pages/client_trace_follow_up_feedback.aspx"
            @__parser.AddParsedSubObject(__ctrl12);
            
            #line 664 "/pages/client_trace_follow_up_feedback.aspx"
            System.Web.UI.HtmlControls.HtmlInputHidden __ctrl13;
            
            #line default
            #line hidden
            
            #line 664 "/pages/client_trace_follow_up_feedback.aspx"
            __ctrl13 = this.__BuildControlrtype_count();
            
            #line default
            #line hidden
            
            #line 664 "/pages/client_trace_follow_up_feedback.aspx"
            // rtype_count becomes Controls[12], closing the group of three in the visit-purpose
            // cell.
            @__parser.AddParsedSubObject(__ctrl13);
            
            #line 608 "/pages/client_trace_follow_up_feedback.aspx"
            System.Web.UI.HtmlControls.HtmlInputText __ctrl14;
            
            #line default
            #line hidden
            
            #line 608 "/pages/client_trace_follow_up_feedback.aspx"
            __ctrl14 = this.__BuildControlrResult();
            
            #line default
            #line hidden
            
            #line 608 "/pages/client_trace_follow_up_feedback.aspx"
            @__parser.AddParsedSubObject(__ctrl14);
            
            #line 621 "/pages/client_trace_follow_up_feedback.aspx"
            System.Web.UI.WebControls.Label __ctrl15;
            
            #line default
            #line hidden
            
            #line 621 "/pages/client_trace_follow_up_feedback.aspx"
            __ctrl15 = this.__BuildControlfollow_up_result();
            
            #line default
            #line hidden
            
            #line 621 "/pages/client_trace_follow_up_feedback.aspx"
            // follow_up_result becomes Controls[14], and the Label popedom_name_lable that follows
            // becomes Controls[15].
            @__parser.AddParsedSubObject(__ctrl15);
            
            #line 623 "/pages/client_trace_follow_up_feedback.aspx"
            System.Web.UI.WebControls.Label __ctrl16;
            
            #line default
            #line hidden
            
            #line 623 "/pages/client_trace_follow_up_feedback.aspx"
            __ctrl16 = this.__BuildControlpopedom_name_lable();
            
            #line default
            #line hidden
            
            #line 623 "/pages/client_trace_follow_up_feedback.aspx"
            @__parser.AddParsedSubObject(__ctrl16);
            
            #line 614 "/pages/client_trace_follow_up_feedback.aspx"
            System.Web.UI.HtmlControls.HtmlInputHidden __ctrl17;
            
            #line default
            #line hidden
            
            #line 614 "/pages/client_trace_follow_up_feedback.aspx"
            __ctrl17 = this.__BuildControlpopedom_username();
            
            #line default
            #line hidden
            
            #line 614 "/pages/client_trace_follow_up_feedback.aspx"
            @__parser.AddParsedSubObject(__ctrl17);
            
            #line 618 "/pages/client_trace_follow_up_feedback.aspx"
            System.Web.UI.HtmlControls.HtmlInputHidden __ctrl18;
            
            #line default
            #line hidden
            
            #line 618 "/pages/client_trace_follow_up_feedback.aspx"
            __ctrl18 = this.__BuildControlpopedom_name();
            
            #line default
            #line hidden
            
            #line 618 "/pages/client_trace_follow_up_feedback.aspx"
            @__parser.AddParsedSubObject(__ctrl18);
            
            #line 590 "/pages/client_trace_follow_up_feedback.aspx"
            System.Web.UI.HtmlControls.HtmlInputHidden __ctrl19;
            
            #line default
            #line hidden
            
            #line 590 "/pages/client_trace_follow_up_feedback.aspx"
            __ctrl19 = this.__BuildControlzf_username_old();
            
            #line default
            #line hidden
            
            #line 590 "/pages/client_trace_follow_up_feedback.aspx"
            // zf_username_old becomes Controls[18], inside the run of five written without
            // separators.
            @__parser.AddParsedSubObject(__ctrl19);
            
            #line 599 "/pages/client_trace_follow_up_feedback.aspx"
            System.Web.UI.HtmlControls.HtmlInputHidden __ctrl20;
            
            #line default
            #line hidden
            
            #line 599 "/pages/client_trace_follow_up_feedback.aspx"
            __ctrl20 = this.__BuildControlzf_name_old();
            
            #line default
            #line hidden
            
            #line 599 "/pages/client_trace_follow_up_feedback.aspx"
            @__parser.AddParsedSubObject(__ctrl20);
            
            #line 482 "/pages/client_trace_follow_up_feedback.aspx"
            System.Web.UI.HtmlControls.HtmlInputHidden __ctrl21;
            
            #line default
            #line hidden
            
            #line 482 "/pages/client_trace_follow_up_feedback.aspx"
            __ctrl21 = this.__BuildControlcontact_code();
            
            #line default
            #line hidden
            
            #line 482 "/pages/client_trace_follow_up_feedback.aspx"
            // contact_code becomes Controls[20]. It is rendered next to the button, not with the
            // other hidden fields.
            @__parser.AddParsedSubObject(__ctrl21);
            
            #line 903 "/pages/client_trace_follow_up_feedback.aspx"
            System.Web.UI.HtmlControls.HtmlInputButton __ctrl22;
            
            #line default
            #line hidden
            
            #line 903 "/pages/client_trace_follow_up_feedback.aspx"
            __ctrl22 = this.__BuildControlfinish_button();
            
            #line default
            #line hidden
            
            #line 903 "/pages/client_trace_follow_up_feedback.aspx"
            // finish_button becomes Controls[21], the highest index __Renderform1 reads, so a
            // twenty-third child added here would never be written by the delegate.
            @__parser.AddParsedSubObject(__ctrl22);
            
            #line 960 "/pages/client_trace_follow_up_feedback.aspx"
            // With a render delegate set, the form's children are written by __Renderform1 instead
            // of in collection order, which lets fixed markup sit between them. The delegate
            // receives this form as parameterContainer.
            @__ctrl.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderform1));
            return @__ctrl;
        }
        
        #line hidden
        /// <summary>
        /// Writes the form's inner markup: table markup and inherited string members, interleaved
        /// with form children picked by Controls index and four slices of the shared resource. The
        /// slices are contiguous: they start at 0, 318, 694 and 2791 with sizes 318, 376, 2097 and
        /// 497, so each begins where the previous one ended (0 + 318 = 318, 318 + 376 = 694, 694 +
        /// 2097 = 2791). The last ends at 2791 + 497 = 3288, where the page-level literal starts.
        /// </summary>
        private void __Renderform1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer) {

	#line default
	#line hidden
	
            #line 870 "/pages/client_trace_follow_up_feedback.aspx"
            __w.Write("\r\n");

	#line default
	#line hidden

            #line 871 "/pages/client_trace_follow_up_feedback.aspx"
            // index_top_content is written into the output with no HTML encoding, so any markup it
            // holds becomes part of the page.
            __w.Write(this.index_top_content);
            
	#line default
	#line hidden

            #line 872 "/pages/client_trace_follow_up_feedback.aspx"
            __w.Write("\r\n");
            
	#line default
	#line hidden

            #line 873 "/pages/client_trace_follow_up_feedback.aspx"
            // search_result_up_content is also written as-is, ahead of the first resource slice.
            __w.Write(this.search_result_up_content);
            
	#line default
	#line hidden
            // First resource slice, offset 0 and size 318, written before client_flow_id. The
            // final false leaves the library's ASCII-only flag off.
            this.WriteUTF8ResourceString(__w, 0, 318, false);

            #line 875 "/pages/client_trace_follow_up_feedback.aspx"
            // Controls[0] is client_flow_id. This index must stay in step with the order of
            // AddParsedSubObject calls in __BuildControlform1.
            parameterContainer.Controls[0].RenderControl(__w);
            
	#line default
	#line hidden
            
            #line 875 "/pages/client_trace_follow_up_feedback.aspx"
            __w.Write("\r\n            ");
            
	#line default
	#line hidden

            #line 876 "/pages/client_trace_follow_up_feedback.aspx"
            // Controls[1], rId, shares the first value cell with client_flow_id.
            parameterContainer.Controls[1].RenderControl(__w);
            
	#line default
	#line hidden

	#line 877 "/pages/client_trace_follow_up_feedback.aspx"
              // Closes the first value cell and opens the client-name label cell followed by a
              // value cell spanning three columns.
              __w.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\">客户名称：</td>\r\n        <td height=\"24px\" class=\"tdtext\" colspan=\"3\">\r\n             ");

	#line default
	#line hidden

            #line 880 "/pages/client_trace_follow_up_feedback.aspx"
            // Controls[2] is client_name, alone in its cell.
            parameterContainer.Controls[2].RenderControl(__w);
            
	#line default
	#line hidden

	#line 881 "/pages/client_trace_follow_up_feedback.aspx"
              // Ends the first row and starts the visit-target row, whose value cell spans five
              // columns and holds three controls.
              __w.Write("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td height=\"24px\" class=\"category\">拜访对象：</td>\r\n        <td height=\"24px\" class=\"tdtext\" colspan=\"5\">\r\n            ");

	#line default
	#line hidden

            #line 886 "/pages/client_trace_follow_up_feedback.aspx"
            // Controls[3], contact_name_list, is the visible part of this cell. Controls[4] and
            // [5] follow as hidden fields.
            parameterContainer.Controls[3].RenderControl(__w);
            
	#line default
	#line hidden
            
            #line 886 "/pages/client_trace_follow_up_feedback.aspx"
            __w.Write("\r\n            ");
            
	#line default
	#line hidden

            #line 887 "/pages/client_trace_follow_up_feedback.aspx"
            parameterContainer.Controls[4].RenderControl(__w);
            
	#line default
	#line hidden
            
            #line 887 "/pages/client_trace_follow_up_feedback.aspx"
            __w.Write("\r\n            ");
            
	#line default
	#line hidden

            #line 888 "/pages/client_trace_follow_up_feedback.aspx"
            // Controls[5], contact_count, is the last control in the visit-target cell.
            parameterContainer.Controls[5].RenderControl(__w);
            
	#line default
	#line hidden

	#line 889 "/pages/client_trace_follow_up_feedback.aspx"
              // Closes the visit-target cell and row and starts the visit-time row with three 15%
              // label cells and three 18% value cells.
              __w.Write("\r\n        </td>\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td height=\"24px\" width=\"15%\" class=\"category\">拜访时间：</td>\r\n        <td height=\"24px\" width=\"18%\" class=\"tdtext\">\r\n            ");

	#line default
	#line hidden

            #line 895 "/pages/client_trace_follow_up_feedback.aspx"
            // Controls[6], follow_up_time, fills the first value cell.
            parameterContainer.Controls[6].RenderControl(__w);
            
	#line default
	#line hidden

	#line 896 "/pages/client_trace_follow_up_feedback.aspx"
              __w.Write("\r\n        </td>\r\n        <td height=\"24px\" width=\"15%\" class=\"category\">拜访方式：</td>\r\n        <td height=\"24px\" width=\"18%\" class=\"tdtext\">\r\n            ");

	#line default
	#line hidden

            #line 899 "/pages/client_trace_follow_up_feedback.aspx"
            // Controls[7], rKind, sits in the visit-method cell.
            parameterContainer.Controls[7].RenderControl(__w);
            
	#line default
	#line hidden

	#line 900 "/pages/client_trace_follow_up_feedback.aspx"
              __w.Write("\r\n        </td>\r\n        <td height=\"24px\" width=\"15%\" class=\"category\">拜访人：</td>\r\n        <td height=\"24px\" width=\"18%\" class=\"tdtext\">\r\n            ");

	#line default
	#line hidden

            #line 903 "/pages/client_trace_follow_up_feedback.aspx"
            // Controls[8], rUser, is followed in the same cell by the hidden Controls[9],
            // rUsername.
            parameterContainer.Controls[8].RenderControl(__w);
            
	#line default
	#line hidden
            
            #line 903 "/pages/client_trace_follow_up_feedback.aspx"
            __w.Write("\r\n            ");
            
	#line default
	#line hidden

            #line 904 "/pages/client_trace_follow_up_feedback.aspx"
            parameterContainer.Controls[9].RenderControl(__w);
            
	#line default
	#line hidden

	#line 905 "/pages/client_trace_follow_up_feedback.aspx"
              // Starts the visit-purpose row. Its label cell, a three-column value cell, the
              // result label cell and one value cell make six columns, matching the six cells of
              // the visit-time row.
              __w.Write("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td height=\"24px\" class=\"category\">拜访目的：</td>\r\n        <td height=\"24px\" class=\"tdtext\" colspan=\"3\">\r\n            ");

	#line default
	#line hidden

            #line 910 "/pages/client_trace_follow_up_feedback.aspx"
            // Controls[10], rType, comes first, with the hidden [11] and [12] after it in the same
            // cell.
            parameterContainer.Controls[10].RenderControl(__w);
            
	#line default
	#line hidden
            
            #line 910 "/pages/client_trace_follow_up_feedback.aspx"
            __w.Write("\r\n            ");
            
	#line default
	#line hidden

            #line 911 "/pages/client_trace_follow_up_feedback.aspx"
            parameterContainer.Controls[11].RenderControl(__w);
            
	#line default
	#line hidden
            
            #line 911 "/pages/client_trace_follow_up_feedback.aspx"
            __w.Write("\r\n            ");
            
	#line default
	#line hidden

            #line 912 "/pages/client_trace_follow_up_feedback.aspx"
            parameterContainer.Controls[12].RenderControl(__w);
            
	#line default
	#line hidden

	#line 913 "/pages/client_trace_follow_up_feedback.aspx"
              __w.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\">拜访成效：</td>\r\n        <td height=\"24px\" class=\"tdtext\">\r\n            ");

	#line default
	#line hidden

            #line 916 "/pages/client_trace_follow_up_feedback.aspx"
            // Controls[13], rResult, fills the visit-result value cell.
            parameterContainer.Controls[13].RenderControl(__w);
            
	#line default
	#line hidden

	#line 917 "/pages/client_trace_follow_up_feedback.aspx"
              // Starts the visit-record row, whose value cell is 150px tall and spans five
              // columns.
              __w.Write("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td height=\"24px\" class=\"category\">拜访记录：</td>\r\n        <td height=\"150px\" class=\"tdtext\" colspan=\"5\">\r\n            ");

	#line default
	#line hidden

            #line 922 "/pages/client_trace_follow_up_feedback.aspx"
            // Controls[14] is the follow_up_result Label, not an input.
            parameterContainer.Controls[14].RenderControl(__w);
            
	#line default
	#line hidden

	#line 923 "/pages/client_trace_follow_up_feedback.aspx"
              __w.Write("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td height=\"24px\" class=\"category\">当日考勤信息：</td>\r\n        <td height=\"24px\" class=\"tdtext\" colspan=\"5\">\r\n            ");

	#line default
	#line hidden

            #line 928 "/pages/client_trace_follow_up_feedback.aspx"
            // kaoqin_info is written raw inside the attendance row. The &nbsp; written next gives
            // the cell content even when kaoqin_info is empty or null.
            __w.Write(this.kaoqin_info);
            
	#line default
	#line hidden

	#line 929 "/pages/client_trace_follow_up_feedback.aspx"
              __w.Write("&nbsp;\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td height=\"24px\" class=\"category\">图片信息：</td>\r\n        <td height=\"150px\" class=\"tdtext\" colspan=\"5\">\r\n            ");

	#line default
	#line hidden

            #line 934 "/pages/client_trace_follow_up_feedback.aspx"
            // The three upload_img members are written raw one after another, separated by &nbsp;,
            // inside the 150px image row.
            __w.Write(this.upload_img1);
            
	#line default
	#line hidden

	#line 935 "/pages/client_trace_follow_up_feedback.aspx"
              __w.Write("&nbsp;");
            
	#line default
	#line hidden

            #line 936 "/pages/client_trace_follow_up_feedback.aspx"
            __w.Write(this.upload_img2);
            
	#line default
	#line hidden

	#line 937 "/pages/client_trace_follow_up_feedback.aspx"
              __w.Write("&nbsp;");
            
	#line default
	#line hidden

            #line 938 "/pages/client_trace_follow_up_feedback.aspx"
            __w.Write(this.upload_img3);
            
	#line default
	#line hidden

	#line 939 "/pages/client_trace_follow_up_feedback.aspx"
              // Closes the image row and the whole details table.
              __w.Write("\r\n        </td>\r\n    </tr>\r\n</table>\r\n");
            
	#line default
	#line hidden

            #line 942 "/pages/client_trace_follow_up_feedback.aspx"
            // search_result_down_content follows the closed table and is written as-is.
            __w.Write(this.search_result_down_content);
            
	#line default
	#line hidden
            // Second slice, offset 318 and size 376. It is the only slice written with the
            // ASCII-only flag set to true.
            this.WriteUTF8ResourceString(__w, 318, 376, true);

            #line 945 "/pages/client_trace_follow_up_feedback.aspx"
            // feedback_list goes out raw between the second and third slices.
            __w.Write(this.feedback_list);
            
	#line default
	#line hidden
            // Third and largest slice, offset 694 and size 2097, ending at 2791. It comes right
            // before the run of Controls[15] to [19].
            this.WriteUTF8ResourceString(__w, 694, 2097, false);

            #line 954 "/pages/client_trace_follow_up_feedback.aspx"
            // Controls[15] to [19] (popedom_name_lable, popedom_username, popedom_name,
            // zf_username_old, zf_name_old) are written back-to-back with no markup between them.
            parameterContainer.Controls[15].RenderControl(__w);
            
	#line default
	#line hidden
            
            #line 954 "/pages/client_trace_follow_up_feedback.aspx"
            parameterContainer.Controls[16].RenderControl(__w);
            
	#line default
	#line hidden
            
            #line 954 "/pages/client_trace_follow_up_feedback.aspx"
            parameterContainer.Controls[17].RenderControl(__w);
            
	#line default
	#line hidden
            
            #line 954 "/pages/client_trace_follow_up_feedback.aspx"
            parameterContainer.Controls[18].RenderControl(__w);
            
	#line default
	#line hidden
            
            #line 954 "/pages/client_trace_follow_up_feedback.aspx"
            parameterContainer.Controls[19].RenderControl(__w);
            
	#line default
	#line hidden

	#line 955 "/pages/client_trace_follow_up_feedback.aspx"
              // Closes the cell holding those five controls and its table, adds a line break, and
              // opens a centered one-cell table for the action controls.
              __w.Write("</td>\r\n    </tr>\r\n</table>\r\n<br />\r\n<table border=\"0\" align=\"center\">\r\n\t<tr>\r\n\t\t<td align=\"center\">\r\n            ");

	#line default
	#line hidden

            #line 959 "/pages/client_trace_follow_up_feedback.aspx"
            // Controls[20], contact_code, opens the button cell.
            parameterContainer.Controls[20].RenderControl(__w);
            
	#line default
	#line hidden
            // Fourth slice, offset 2791 and size 497, sits between contact_code and finish_button
            // and ends at 3288.
            this.WriteUTF8ResourceString(__w, 2791, 497, false);

            #line 960 "/pages/client_trace_follow_up_feedback.aspx"
            // Controls[21], finish_button, is the last child the delegate writes.
            parameterContainer.Controls[21].RenderControl(__w);
            
	#line default
	#line hidden

	#line 961 "/pages/client_trace_follow_up_feedback.aspx"
              // Closes the button table. The closing literal added in __BuildControlTree follows
              // the form.
              __w.Write("\r\n\t\t</td>\r\n\t</tr>\r\n</table>\r\n<br />\r\n");

        }

	#line default
	#line hidden
        
        #line 548 "/pages/client_trace_follow_up_feedback.aspx"
        /// <summary>
        /// Fills the page's own Controls collection with three children in order: a literal read
        /// from the string resource, form1, and a literal that ends the body and html elements.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        private void @__BuildControlTree(ASP.mis_crm_client_trace_follow_up_feedback_aspx @__ctrl) {
            
            #line 548 "/pages/client_trace_follow_up_feedback.aspx"
            // Called before any control is built, so any culture it sets is already in place for
            // everything that follows.
            this.InitializeCulture();
            
            #line default
            #line hidden
            System.Web.UI.IParserAccessor @__parser = ((System.Web.UI.IParserAccessor)(@__ctrl));
            
            #line 548 "/pages/client_trace_follow_up_feedback.aspx"
            // Resource-based literal at offset 3288 with size 4429, ending at 7717. It starts
            // where the renderer's fourth slice ends, so the resource holds the four form slices
            // first and this leading page markup after them.
            @__parser.AddParsedSubObject(this.CreateResourceBasedLiteralControl(3288, 4429, false));

	#line default
	#line hidden
            
            #line 549 "/pages/client_trace_follow_up_feedback.aspx"
            System.Web.UI.HtmlControls.HtmlForm __ctrl1;
            
            #line default
            #line hidden
            
            #line 549 "/pages/client_trace_follow_up_feedback.aspx"
            __ctrl1 = this.__BuildControlform1();
            
            #line default
            #line hidden
            
            #line 549 "/pages/client_trace_follow_up_feedback.aspx"
            // form1 becomes the page's second child, after the leading literal.
            @__parser.AddParsedSubObject(__ctrl1);
            
            #line 962 "/pages/client_trace_follow_up_feedback.aspx"
            // A plain LiteralControl, not read from the resource, closing the document after the
            // form.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl("\r\n</body>\r\n</html>\r\n"));
            
        }
        
        #line hidden
        #region Framework Class Support
        
        /// <summary>
        /// Order matters here: the base runs first, then the shared string resource is attached,
        /// then the control tree is built, and only then are file dependencies added. Building the
        /// tree before SetStringResourcePointer would leave CreateResourceBasedLiteralControl and
        /// the WriteUTF8ResourceString slices without the resource they read from.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            #line 949 "/pages/client_trace_follow_up_feedback.aspx"
            // Every instance points at the same static resource read by the first constructor,
            // starting at offset 0.
            this.SetStringResourcePointer(ASP.mis_crm_client_trace_follow_up_feedback_aspx.@__stringResource, 0);

            #line default
            #line hidden
            #line 548 "/pages/client_trace_follow_up_feedback.aspx"
            // The page passes itself as the root, so the three top-level children land in its own
            // Controls collection.
            this.@__BuildControlTree(this);
            
            #line default
            #line hidden
            #line default
            #line hidden
            
            #line 962 "/pages/client_trace_follow_up_feedback.aspx"
            // Attaches the two-file dependency list built once in the constructor.
            this.AddWrappedFileDependencies(ASP.mis_crm_client_trace_follow_up_feedback_aspx.@__fileDependencies);
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Returns a fixed constant instead of computing one, so every instance of this page
        /// reports the same type hash.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override int GetTypeHashCode() {
            
            #line 962 "/pages/client_trace_follow_up_feedback.aspx"
            return 1695440799;
            
            #line default
            #line hidden
        }
        
        /// <summary>
        /// Overrides ProcessRequest only to call the base implementation, so request handling is
        /// the same as in the inherited page.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void ProcessRequest(System.Web.HttpContext context) {
            #line 962 "/pages/client_trace_follow_up_feedback.aspx"
            base.ProcessRequest(context);
            
            #line default
            #line hidden
        }
        #endregion
    }
}
