/*
 * Builds and renders a Web Forms page for a client's legal-representative contacts: a repeater
 * table that lists contact rows, a "no data" message, and a hidden edit table of inputs, picture
 * holders and hidden fields. The first constructed instance loads a string resource and a
 * file-dependency list into static fields, and every instance then reads them in
 * FrameworkInitialize. FrameworkInitialize calls __BuildControlTree, which calls
 * __BuildControlform1, which calls one builder per control and stores each control in a base-class
 * field such as Repeater1 or contact_name. The repeater's header, item and footer builders run
 * when the repeater creates its items. Their DataBinding handlers fill in row values and choose
 * visibility from Repeater1.Items.Count.
 */
namespace ASP {
    
    
    /// <summary>
    /// mis_crm_client_info_edit_legal_aspx class.
    /// </summary>
    /// <remarks>
    /// Auto-generated class.
    /// </remarks>
    [global::System.Runtime.CompilerServices.CompilerGlobalScopeAttribute()]
    public class mis_crm_client_info_edit_legal_aspx : global::MIS_crm_client_info_edit_legal, global::System.Web.IHttpHandler {
        
        /// <summary>
        /// Static flag shared by every instance of this page type. The constructor sets it true
        /// after its one-time setup, so later instances skip that setup.
        /// </summary>
        private static bool @__initialized;
        
        /// <summary>
        /// String resource read by the first instance. FrameworkInitialize passes it to every
        /// instance through SetStringResourcePointer at offset 0.
        /// </summary>
        private static object @__stringResource;
        
        /// <summary>
        /// Wrapped dependency list for the markup file and its code file. FrameworkInitialize adds
        /// it to each instance, so both files are registered as dependencies of the page.
        /// </summary>
        private static object @__fileDependencies;


        /// <summary>
        /// Every instance sets its app-relative path. Only the first instance, while __initialized
        /// is false, fills the three static fields. The request script timeout is then raised on
        /// every construction.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public mis_crm_client_info_edit_legal_aspx() {
            string[] dependencies;
            this.AppRelativeVirtualPath = "~/MIS/crm/client_info_edit_legal.aspx";
            if ((global::ASP.mis_crm_client_info_edit_legal_aspx.@__initialized == false)) {
                global::ASP.mis_crm_client_info_edit_legal_aspx.@__stringResource = this.ReadStringResource();
                dependencies = new string[] {
                        "~/MIS/crm/client_info_edit_legal.aspx",
                        "~/MIS/crm/client_info_edit_legal.aspx.cs"};
                global::ASP.mis_crm_client_info_edit_legal_aspx.@__fileDependencies = this.GetWrappedFileDependencies(dependencies);
                global::ASP.mis_crm_client_info_edit_legal_aspx.@__initialized = true;
            }
            // ScriptTimeout is measured in seconds, so 30,000,000 seconds is about 347 days
            // (30,000,000 / 86,400 ≈ 347.2).
            this.Server.ScriptTimeout = 30000000;
        }

        /// <summary>
        /// Header template builder: adds one literal table row with nine column headings. They are
        /// serial number, contact name, mobile, Email, office phone, QQ, WeChat, note and edit, and
        /// they line up with the nine cells written by the item template.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control2(global::System.Web.UI.Control @__ctrl) {
            global::System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));

            @__parser.AddParsedSubObject(new global::System.Web.UI.LiteralControl(@"
    
    <tr class=""thead"" height=""24px"">
        <td align=""center"" height=""24px"">
            序号
        </td>
        <td align=""center"">
            联系姓名
        </td>
        <td align=""center"" >
            手机号码
        </td> 
        <td align=""center"" >
            Email
        </td> 
        <td align=""center"">
            办公电话
        </td>
        <td align=""center"" >
            QQ
        </td> 
       <td align=""center"">
            微信
        </td>
        <td align=""center"" >
            备注
        </td> 
        <td align=""center"" width=""120px"">
            编辑
        </td>  
    </tr>
"));
        }

        /// <summary>
        /// Builds the literal for one repeater row. Markup is kept as fixed pieces, and the per-row
        /// values are filled in later by __DataBind__control4.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.DataBoundLiteralControl @__BuildControl__control4() {
            global::System.Web.UI.DataBoundLiteralControl @__ctrl;

            // The control holds 12 static slots and 11 bound slots and renders them interleaved as
            // static 0, bound 0, static 1, and so on to bound 10, then static 11. Bound slot k
            // therefore lands between static pieces k and k+1. For example, static 0 ends in
            // id="s, bound 0 writes 3, and static 1 begins with a quote, which gives id="s3".
            @__ctrl = new global::System.Web.UI.DataBoundLiteralControl(12, 11);

            // Ties the literal to this page as its template control, as the header and footer
            // controls are tied through the repeater.
            @__ctrl.TemplateControl = (global::MIS_crm_client_info_edit_legal)(this);

            // Opens the row. The row id and the onclick call to selectRow are split around bound
            // slots 0, 1 and 2.
            @__ctrl.SetStaticString(0, @"
    <tr id=""s");

            @__ctrl.SetStaticString(1, @""" bgcolor=""#ffffff"" style=""cursor:pointer;"" onclick=""selectRow('s");

            @__ctrl.SetStaticString(2, @"','");

            @__ctrl.SetStaticString(3, @"');"">
        <td align=""center"" height=""24px"">");

            @__ctrl.SetStaticString(4, @"</td>
        <td align=""center"" height=""24px"">");

            @__ctrl.SetStaticString(5, @"</td>
        <td align=""center"" height=""24px"">");

            @__ctrl.SetStaticString(6, @"</td>
        <td align=""center"" height=""24px"">");

            @__ctrl.SetStaticString(7, @"</td>
        <td align=""center"" height=""24px"">");

            @__ctrl.SetStaticString(8, @"</td>
        <td align=""center"" height=""24px"">");

            @__ctrl.SetStaticString(9, @"</td>
        <td align=""center"" height=""24px"">");

            @__ctrl.SetStaticString(10, @"</td>
        <td align=""center"" height=""24px"">");

            // The last static piece closes the note cell and adds a ninth cell with an edit
            // button. That button has no server-side handler here.
            @__ctrl.SetStaticString(11, @"</td>
        <td align=""center"" height=""24px""><input type=""button"" value=""编辑"" class=""button_40px"" /></td>
    </tr>
");

            // The bound slots stay unset until this handler runs during data binding. A row only
            // shows contact values after the repeater is data-bound.
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBind__control4);

            return @__ctrl;
        }
        
        /// <summary>
        /// Fills the 11 bound slots for the row being bound. Slots 0, 1 and 3 get the row number.
        /// Slot 2 gets contact_flow_id for the selectRow call. Slots 4 to 10 get seven contact
        /// fields, in the order of the header columns. Eval on the page reads from the data item
        /// currently being bound.
        /// </summary>
        public void @__DataBind__control4(object sender, System.EventArgs e) {
            System.Web.UI.DataBoundLiteralControl @__ctrl = ((System.Web.UI.DataBoundLiteralControl)(sender));
            System.Web.UI.WebControls.RepeaterItem Container = ((System.Web.UI.WebControls.RepeaterItem)(@__ctrl.BindingContainer));

            // The row number is Items.Count + 1, counting the rows already held in
            // Repeater1.Items. If two rows are already there, this row gets id s3, calls
            // selectRow('s3', …) and shows 3 in its first cell.
            @__ctrl.SetDataBoundString(0, System.Convert.ToString(Repeater1.Items.Count + 1, System.Globalization.CultureInfo.CurrentCulture));

            @__ctrl.SetDataBoundString(1, System.Convert.ToString(Repeater1.Items.Count + 1, System.Globalization.CultureInfo.CurrentCulture));

            @__ctrl.SetDataBoundString(2, System.Convert.ToString(this.Eval("contact_flow_id"), System.Globalization.CultureInfo.CurrentCulture));

            @__ctrl.SetDataBoundString(3, System.Convert.ToString(Repeater1.Items.Count + 1, System.Globalization.CultureInfo.CurrentCulture));

            // Appending "" turns a null value into an empty string before conversion. HtmlEncode
            // then escapes markup characters, so a name such as A&B renders as A&amp;B.
            @__ctrl.SetDataBoundString(4, System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(this.Eval("contact_name") + "", System.Globalization.CultureInfo.CurrentCulture)));

            @__ctrl.SetDataBoundString(5, System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(this.Eval("contact_mobile") + "", System.Globalization.CultureInfo.CurrentCulture)));

            @__ctrl.SetDataBoundString(6, System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(this.Eval("contact_email") + "", System.Globalization.CultureInfo.CurrentCulture)));

            @__ctrl.SetDataBoundString(7, System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(this.Eval("contact_tel") + "", System.Globalization.CultureInfo.CurrentCulture)));

            @__ctrl.SetDataBoundString(8, System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(this.Eval("contact_qq") + "", System.Globalization.CultureInfo.CurrentCulture)));

            @__ctrl.SetDataBoundString(9, System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(this.Eval("contact_weixin") + "", System.Globalization.CultureInfo.CurrentCulture)));

            @__ctrl.SetDataBoundString(10, System.Web.HttpUtility.HtmlEncode(System.Convert.ToString(this.Eval("contact_note") + "", System.Globalization.CultureInfo.CurrentCulture)));
        }

        /// <summary>
        /// Item template builder: for each repeater item it creates a fresh row literal and adds it
        /// under the item container. Each row therefore gets its own bound strings.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control3(global::System.Web.UI.Control @__ctrl) {
            global::System.Web.UI.DataBoundLiteralControl @__ctrl1 = this.@__BuildControl__control4();

            System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));

            @__parser.AddParsedSubObject(@__ctrl1);
        }

        /// <summary>
        /// Builds the lbmessage label, whose red, bold, medium text says that no related data was
        /// found.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.Label @__BuildControl__control9() {
            global::System.Web.UI.WebControls.Label @__ctrl;

            @__ctrl = new global::System.Web.UI.WebControls.Label();

            // The skin is applied before the explicit properties below, so those assignments
            // override any skin values for the same properties.
            @__ctrl.ApplyStyleSheetSkin(this.Page);

            @__ctrl.ID = "lbmessage";

            @__ctrl.Text = "未查到相关的数据！";

            @__ctrl.Height = new System.Web.UI.WebControls.Unit(24D, System.Web.UI.WebControls.UnitType.Pixel);

            @__ctrl.ForeColor = System.Drawing.Color.Red;

            @__ctrl.Font.Size = System.Web.UI.WebControls.FontUnit.Medium;

            @__ctrl.Font.Bold = true;

            // Visibility is decided on data binding and not at build time.
            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBinding__control9);

            return @__ctrl;
        }

        /// <summary>
        /// The footer is bound after the item rows, so Items.Count here is the total row count.
        /// With 0 rows the message shows, and with 5 rows it is hidden.
        /// </summary>
        public void @__DataBinding__control9(object sender, System.EventArgs e) {
            System.Web.UI.WebControls.Label @__ctrl =  ((System.Web.UI.WebControls.Label)(sender));
            System.Web.UI.WebControls.RepeaterItem Container =  ((System.Web.UI.WebControls.RepeaterItem)(@__ctrl.BindingContainer));

			// Parsing the ToString of the comparison gives back the same boolean as the comparison
			// itself.
			@__ctrl.Visible = bool.Parse((Repeater1.Items.Count == 0).ToString());
		}

        /// <summary>
        /// Builds the single centered cell of the empty-result row. It holds a line break, the
        /// lbmessage label and a trailing space, and spans 8 columns.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.HtmlControls.HtmlTableCell @__BuildControl__control8() {
            global::System.Web.UI.HtmlControls.HtmlTableCell @__ctrl;

            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlTableCell("td");
            @__ctrl.Align = "center";
            @__ctrl.ColSpan = 8;

            System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"<br/>"));

            global::System.Web.UI.WebControls.Label @__ctrl1;

            @__ctrl1 = this.@__BuildControl__control9();

            @__parser.AddParsedSubObject(@__ctrl1);

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@" "));

            return @__ctrl;
        }

        /// <summary>
        /// Adds the one cell built above to the row's cell collection.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control7(global::System.Web.UI.HtmlControls.HtmlTableCellCollection @__ctrl) {
            global::System.Web.UI.HtmlControls.HtmlTableCell @__ctrl1;

            @__ctrl1 = this.@__BuildControl__control8();

            @__ctrl.Add(@__ctrl1);
        }

        /// <summary>
        /// Builds the Tr1 row with a white background. Its only cell holds the empty-result label.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.HtmlControls.HtmlTableRow @__BuildControl__control6() {
            global::System.Web.UI.HtmlControls.HtmlTableRow @__ctrl;

            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlTableRow();

            @__ctrl.TemplateControl = (global::MIS_crm_client_info_edit_legal)(this);

            @__ctrl.ID = "Tr1";

            @__ctrl.BgColor = "#ffffff";

            this.@__BuildControl__control7(@__ctrl.Cells);

            @__ctrl.DataBinding += new System.EventHandler(this.@__DataBinding__control6);

            return @__ctrl;
        }
        
        /// <summary>
        /// Uses the same rule as the label. When Repeater1 has rows, the whole row is hidden along
        /// with the label inside it, and when it has no rows both are visible.
        /// </summary>
        public void @__DataBinding__control6(object sender, System.EventArgs e) {
            System.Web.UI.HtmlControls.HtmlTableRow @__ctrl = ((System.Web.UI.HtmlControls.HtmlTableRow)(sender));
            System.Web.UI.WebControls.RepeaterItem Container = ((System.Web.UI.WebControls.RepeaterItem)(@__ctrl.BindingContainer));

			@__ctrl.Visible = bool.Parse((Repeater1.Items.Count == 0).ToString());
		}

        /// <summary>
        /// Footer template builder: writes a plain hidden input named delete_id, then the Tr1 row,
        /// then a closing table tag. The footer always renders after the last item row.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControl__control5(global::System.Web.UI.Control @__ctrl) {
            System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));

            // delete_id is plain markup and not a server control, so no field on the page refers
            // to it. Its value only reaches the server as a posted form value under that name.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@" 

<input type=""hidden"" id=""delete_id"" name=""delete_id"" value="""">
"));

            global::System.Web.UI.HtmlControls.HtmlTableRow @__ctrl1;

            @__ctrl1 = this.@__BuildControl__control6();

            @__parser.AddParsedSubObject(@__ctrl1);

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
</table>
"));
        }

        /// <summary>
        /// Creates the repeater and assigns it to the Repeater1 field that all three DataBinding
        /// handlers read for Items.Count. The templates are only builder delegates, so nothing
        /// inside them is created until the repeater builds its items.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.WebControls.Repeater @__BuildControlRepeater1() {
            global::System.Web.UI.WebControls.Repeater @__ctrl;

            @__ctrl = new global::System.Web.UI.WebControls.Repeater();

            this.Repeater1 = @__ctrl;

            @__ctrl.HeaderTemplate = new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control2));

            @__ctrl.ItemTemplate = new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control3));

            @__ctrl.FooterTemplate = new global::System.Web.UI.CompiledTemplateBuilder(new global::System.Web.UI.BuildTemplateMethod(this.@__BuildControl__control5));

            @__ctrl.ID = "Repeater1";

            return @__ctrl;
        }

        /// <summary>
        /// Builds the name input. Of all the inputs, only this one carries the custom Need="1"
        /// attribute and a yellow background. Its maxlength of 100 limits typing in the browser
        /// only.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControlcontact_name() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;

            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();

            this.contact_name = @__ctrl;

            @__ctrl.Name = "contact_name";

            @__ctrl.ID = "contact_name";

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");

            // Every text input starts with an empty value. Any initial text has to be set after
            // the control tree is built.
            @__ctrl.Value = "";

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:99%;background-color:#FFFFAA;");

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("Need", "1");

            @__ctrl.MaxLength = 100;

            return @__ctrl;
        }

        /// <summary>
        /// Builds the office-phone input, limited to 100 characters in the browser.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControlcontact_tel() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;

            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();

            this.contact_tel = @__ctrl;

            @__ctrl.Name = "contact_tel";

            @__ctrl.ID = "contact_tel";

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");

            @__ctrl.Value = "";

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:99%;");

            @__ctrl.MaxLength = 100;

            return @__ctrl;
        }

        /// <summary>
        /// Builds the mobile input, limited to 100 characters in the browser.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControlcontact_mobile() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;

            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();

            this.contact_mobile = @__ctrl;

            @__ctrl.Name = "contact_mobile";

            @__ctrl.ID = "contact_mobile";

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");

            @__ctrl.Value = "";

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:99%;");

            @__ctrl.MaxLength = 100;

            return @__ctrl;
        }

        /// <summary>
        /// Builds the email input. Its browser limit of 255 characters is shared only with the note
        /// input.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControlcontact_email() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;

            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();

            this.contact_email = @__ctrl;

            @__ctrl.Name = "contact_email";

            @__ctrl.ID = "contact_email";

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");

            @__ctrl.Value = "";

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:99%;");

            @__ctrl.MaxLength = 255;

            return @__ctrl;
        }

        /// <summary>
        /// Builds the QQ input, limited to 50 characters in the browser.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControlcontact_qq() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;

            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();

            this.contact_qq = @__ctrl;

            @__ctrl.Name = "contact_qq";

            @__ctrl.ID = "contact_qq";

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");

            @__ctrl.Value = "";

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:99%;");

            @__ctrl.MaxLength = 50;

            return @__ctrl;
        }

        /// <summary>
        /// Builds the WeChat input, limited to 50 characters in the browser.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControlcontact_weixin() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;

            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();

            this.contact_weixin = @__ctrl;

            @__ctrl.Name = "contact_weixin";

            @__ctrl.ID = "contact_weixin";

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");

            @__ctrl.Value = "";

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:99%;");

            @__ctrl.MaxLength = 50;

            return @__ctrl;
        }

        /// <summary>
        /// Builds the ID-card-number input, limited to 50 characters in the browser.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControlcontact_card_no() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;

            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();

            this.contact_card_no = @__ctrl;

            @__ctrl.Name = "contact_card_no";

            @__ctrl.ID = "contact_card_no";

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");

            @__ctrl.Value = "";

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:99%;");

            @__ctrl.MaxLength = 50;

            return @__ctrl;
        }

        /// <summary>
        /// Builds the contact-address input, limited to 100 characters in the browser.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControlcontact_address() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;

            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();

            this.contact_address = @__ctrl;

            @__ctrl.Name = "contact_address";

            @__ctrl.ID = "contact_address";

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");

            @__ctrl.Value = "";

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:99%;");

            @__ctrl.MaxLength = 100;

            return @__ctrl;
        }

        /// <summary>
        /// Builds the note input, which fills a cell spanning seven columns and accepts up to 255
        /// characters in the browser.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.HtmlControls.HtmlInputText @__BuildControlcontact_note() {
            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl;

            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputText();

            this.contact_note = @__ctrl;

            @__ctrl.Name = "contact_note";

            @__ctrl.ID = "contact_note";

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "text");

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "Text");

            @__ctrl.Value = "";

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "width:99%;");

            @__ctrl.MaxLength = 255;

            return @__ctrl;
        }

        /// <summary>
        /// Builds a textarea hidden with display:none for the ID-card front row. In the markup it
        /// sits next to the button that calls loadpic_id(1), the iframe up_pic_1 and the image
        /// pic_show_1.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.HtmlControls.HtmlTextArea @__BuildControlcontact_pic_1() {
            global::System.Web.UI.HtmlControls.HtmlTextArea @__ctrl;

            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlTextArea();

            this.contact_pic_1 = @__ctrl;

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "textarea");

            @__ctrl.Name = "contact_pic_1";

            @__ctrl.ID = "contact_pic_1";

            // Cols and Rows are set to 0, and the page's textarea style also positions it
            // absolutely with z-index -1.
            @__ctrl.Cols = 0;

            @__ctrl.Rows = 0;

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "display:none;");

            return @__ctrl;
        }

        /// <summary>
        /// Builds the hidden textarea for the ID-card back row. It is paired by the number 2 with
        /// loadpic_id(2), the iframe up_pic_2 and the image pic_show_2.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.HtmlControls.HtmlTextArea @__BuildControlcontact_pic_2() {
            global::System.Web.UI.HtmlControls.HtmlTextArea @__ctrl;

            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlTextArea();

            this.contact_pic_2 = @__ctrl;

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("class", "textarea");

            @__ctrl.Name = "contact_pic_2";

            @__ctrl.ID = "contact_pic_2";

            @__ctrl.Cols = 0;

            @__ctrl.Rows = 0;

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("style", "display:none;");

            return @__ctrl;
        }

        /// <summary>
        /// Builds the hidden contact_code field with an empty starting value. It sits in the button
        /// cell below the edit table.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControlcontact_code() {
            global::System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;

            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputHidden();

            this.contact_code = @__ctrl;

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");

            @__ctrl.ID = "contact_code";

            @__ctrl.Name = "contact_code";

            @__ctrl.Value = "";

            return @__ctrl;
        }

        /// <summary>
        /// Builds the hidden tr_num field with an empty starting value.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControltr_num() {
            global::System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;

            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputHidden();

            this.tr_num = @__ctrl;

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");

            @__ctrl.ID = "tr_num";

            @__ctrl.Name = "tr_num";

            @__ctrl.Value = "";

            return @__ctrl;
        }

        /// <summary>
        /// Builds the hidden cid field with an empty starting value.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControlcid() {
            global::System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;

            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputHidden();

            this.cid = @__ctrl;

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");

            @__ctrl.Name = "cid";

            @__ctrl.ID = "cid";

            @__ctrl.Value = "";

            return @__ctrl;
        }

        /// <summary>
        /// Builds the hidden belong_client_flow_id field with an empty starting value.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.HtmlControls.HtmlInputHidden @__BuildControlbelong_client_flow_id() {
            global::System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl;

            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlInputHidden();

            this.belong_client_flow_id = @__ctrl;

            ((System.Web.UI.IAttributeAccessor)(@__ctrl)).SetAttribute("type", "hidden");

            @__ctrl.Name = "belong_client_flow_id";

            @__ctrl.ID = "belong_client_flow_id";

            @__ctrl.Value = "";

            return @__ctrl;
        }

        /// <summary>
        /// Builds the server form. Children are added in render order: the listing fieldset holding
        /// the repeater, the edit table with its inputs, a centered cell with the four hidden
        /// fields, and an iframe named hidden_iframe. Each builder call also stores its control in
        /// the matching page field.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private global::System.Web.UI.HtmlControls.HtmlForm @__BuildControlform1() {
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl;

            @__ctrl = new global::System.Web.UI.HtmlControls.HtmlForm();

            this.form1 = @__ctrl;

            @__ctrl.ID = "form1";

            System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));

            // Opens table ct300 inside the fieldset. The repeater's header, rows and footer are
            // written into it.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
    <table width=""100%"" border=""0"" cellPadding=""0"" cellSpacing=""0"">
    <tr>
        <td align=""left"" valign=""top"" height=""10px"">
        </td>
    </tr>
	<tr>
		<td>   
            <fieldset>
                <legend>法人代表信息</legend>
                <table width=""98%"" border=""0"" align=""center"" cellpadding=""1"" cellspacing=""0"" id=""ct300"" class=""table"">
"));

            global::System.Web.UI.WebControls.Repeater @__ctrl1;

            @__ctrl1 = this.@__BuildControlRepeater1();

            @__parser.AddParsedSubObject(@__ctrl1);

            // Closes the listing and opens edit table ct270. Its inline style is display:none, so
            // the edit inputs start hidden until something changes that style.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
                </table>
            </fieldset>
       </td> 
   </tr>
</table >
<table border=""0"" cellspacing=""1"" cellpadding=""2"" width=""98%"" align=""center"" bgcolor=""#e6e6e6"" id=""ct270"" style=""border-top:none;border-left:none;display:none;"">
    <tr height=""10%"">
        <td colspan=""6"" height=""15px"" bgcolor=""#C1DBFF"" class=""category"">　法人代表信息</td>
    </tr>
    <tr>
        <td height=""24px"" width=""9%"" class=""category""  >姓名：</td>
        <td height=""24px"" width=""16%"" class=""tdtext"">
            "));

            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl2;

            @__ctrl2 = this.@__BuildControlcontact_name();

            @__parser.AddParsedSubObject(@__ctrl2);

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
        </td>
        
        <td height=""24px"" width=""9%"" class=""category"">办公电话：</td>
        <td height=""24px"" width=""16%"" class=""tdtext"">
            "));

            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl3;

            @__ctrl3 = this.@__BuildControlcontact_tel();

            @__parser.AddParsedSubObject(@__ctrl3);

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
        </td>
        <td height=""24px"" width=""9%"" class=""category"">手机：</td>
        <td height=""24px"" width=""16%"" class=""tdtext"">
            "));

            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl4;

            @__ctrl4 = this.@__BuildControlcontact_mobile();

            @__parser.AddParsedSubObject(@__ctrl4);

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
        </td>
        <td height=""24px"" width=""9%"" class=""category"">Email：</td>
        <td height=""24px"" width=""16%"" class=""tdtext"">
            "));

            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl5;

            @__ctrl5 = this.@__BuildControlcontact_email();

            @__parser.AddParsedSubObject(@__ctrl5);

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
        </td>
    </tr>
    <tr>
        <td height=""24px"" class=""category"">QQ：</td>
        <td height=""24px"" class=""tdtext"">
            "));

            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl6;

            @__ctrl6 = this.@__BuildControlcontact_qq();

            @__parser.AddParsedSubObject(@__ctrl6);

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
        </td>
        <td height=""24px"" class=""category"">微信：</td>
        <td height=""24px"" class=""tdtext"">
            "));

            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl7;

            @__ctrl7 = this.@__BuildControlcontact_weixin();

            @__parser.AddParsedSubObject(@__ctrl7);

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
        </td>
        <td height=""24px"" class=""category"">身份证号：</td>
        <td height=""24px"" class=""tdtext"">
            "));

            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl8;

            @__ctrl8 = this.@__BuildControlcontact_card_no();

            @__parser.AddParsedSubObject(@__ctrl8);

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
        </td>
        <td height=""24px"" class=""category"">联系地址：</td>
        <td height=""24px"" class=""tdtext"">
            "));

            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl9;

            @__ctrl9 = this.@__BuildControlcontact_address();

            @__parser.AddParsedSubObject(@__ctrl9);

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
        </td>
        
    </tr>
    <tr>
    <td height=""24px"" class=""category"">备注信息：</td>
        <td height=""24px"" class=""tdtext"" colspan=""7"">
            "));

            global::System.Web.UI.HtmlControls.HtmlInputText @__ctrl10;

            @__ctrl10 = this.@__BuildControlcontact_note();

            @__parser.AddParsedSubObject(@__ctrl10);

            // Starts the ID-card front row. The hidden textarea is placed before its file button,
            // upload iframe and preview image.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
        </td>
     </tr>
    <tr>
        <td height=""24px"" width=""9%"" class=""category"">身份证正面：</td>
        <td height=""24px"" width=""16%"" class=""tdtext"" colspan=""7"">
			"));

            global::System.Web.UI.HtmlControls.HtmlTextArea @__ctrl11;

            @__ctrl11 = this.@__BuildControlcontact_pic_1();

            @__parser.AddParsedSubObject(@__ctrl11);

            // The red text tells the user to click upload after choosing a file and gives an 800K
            // size limit. The limit is only shown to the user and is not checked here.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
            <input type=""button"" value=""选择文件"" onclick=""loadpic_id(1);"">        
            <iframe id=""up_pic_1"" name=""up_pic_1"" scrolling=""no"" frameborder=""0"" marginheight=""0"" marginwidth=""0"" width=""300px"" height=""100%""></iframe>
            <div style=""width:55%;height:290px"" id=""pic_show_div_1"">                
            <img id=""pic_show_1"" width=""100%"" height=""100%"" /></div>
            <br /><span style=""color:#ff0000"">选择文件后，请点击“上传文件”附件才能上传成功!（文件最大不能超过800K）</span>
        </td>
    </tr>
    <tr>
        <td height=""24px"" width=""9%"" class=""category"">身份证反面：</td>
        <td height=""24px"" width=""16%"" class=""tdtext"" colspan=""7"">
            "));

            global::System.Web.UI.HtmlControls.HtmlTextArea @__ctrl12;

            @__ctrl12 = this.@__BuildControlcontact_pic_2();

            @__parser.AddParsedSubObject(@__ctrl12);

            // This is the same layout as the front row, with every id suffixed 2 instead of 1.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
            <input type=""button"" value=""选择文件"" onclick=""loadpic_id(2);"">
            <iframe id=""up_pic_2"" name=""up_pic_2"" scrolling=""no"" frameborder=""0"" marginheight=""0"" marginwidth=""0"" width=""300px"" height=""100%""></iframe>
            <div style=""width:55%;height:290px"" id=""pic_show_div_2"">
            <img id=""pic_show_2"" width=""100%"" height=""100%"" /></div>
            <br /><span style=""color:#ff0000"">选择文件后，请点击“上传文件”附件才能上传成功!（文件最大不能超过800K）</span>
        </td>
    </tr>
</table>
<table width=""98%"" cellpadding=""0"" cellspacing=""0"" align=""center"">
    <tr>
        <td height=""40"" align=""center"">
            "));

            // The four hidden fields are added one after another inside a single centered cell,
            // separated by whitespace literals.
            global::System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl13;

            @__ctrl13 = this.@__BuildControlcontact_code();

            @__parser.AddParsedSubObject(@__ctrl13);

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"  
            "));

            global::System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl14;

            @__ctrl14 = this.@__BuildControltr_num();

            @__parser.AddParsedSubObject(@__ctrl14);

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"  
            "));

            global::System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl15;

            @__ctrl15 = this.@__BuildControlcid();

            @__parser.AddParsedSubObject(@__ctrl15);

            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
            "));

            global::System.Web.UI.HtmlControls.HtmlInputHidden @__ctrl16;

            @__ctrl16 = this.@__BuildControlbelong_client_flow_id();

            @__parser.AddParsedSubObject(@__ctrl16);

            // Closes the hidden-field table and adds hidden_iframe inside the form.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
        </td>
     </tr> 
</table>
<iframe width=""0"" height=""0"" id=""hidden_iframe"" name=""hidden_iframe"" style=""display:none;""></iframe>
"));

            return @__ctrl;
        }
        
        /// <summary>
        /// Builds the page's full tree. InitializeCulture runs before any control is created. Then
        /// come the document head literal, the form, and the closing literal.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private void @__BuildControlTree(global::ASP.mis_crm_client_info_edit_legal_aspx @__ctrl) {
            this.InitializeCulture();
            System.Web.UI.IParserAccessor @__parser = ((global::System.Web.UI.IParserAccessor)(@__ctrl));

            // The head literal carries the page title, a style block that pins textareas behind
            // other content, two script references and a stylesheet link.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"

<!DOCTYPE html PUBLIC ""-//W3C//DTD XHTML 1.0 Transitional//EN"" ""http://www.w3.org/TR/xhtml1/DTD/xhtml1-transitional.dtd"">

<html xmlns=""http://www.w3.org/1999/xhtml"" >
<head><title>
	客户信息--法人代表
</title>
<style type=""text/css"">
    *{margin:0;padding:0}
    textarea {
    position: absolute;
    top: 0;
    left: 0;
    z-index: -1;
    background: white;
    border: 0; /*这样可以去掉滚动动态条，使得ie7/ff2下也同ie6一样*/
}
    </style>
    <script src=""/VAM/_Public/Scripts/jquery-1.4.2.min.js"" type=""text/javascript""></script>
<script src=""../_Public/Scripts/legalInfo.js?v=2015-04-06"" type=""text/javascript""></script>
<link href=""/VAM/_Public/Css/css.css"" rel=""stylesheet"" type=""text/css"" /><style type=""text/css"">

</style></head>
<body>
"));

            // The form sits between the body's opening and closing literals, so every server
            // control renders inside body.
            global::System.Web.UI.HtmlControls.HtmlForm @__ctrl1;

            @__ctrl1 = this.@__BuildControlform1();

            @__parser.AddParsedSubObject(@__ctrl1);

            // A second iframe named hidden_iframe follows the form, outside it.
            @__parser.AddParsedSubObject(new System.Web.UI.LiteralControl(@"
<iframe width=""0"" height=""0"" id=""hidden_iframe"" name=""hidden_iframe"" style=""display:none;""></iframe>
</body>
</html>
"));

        }
        
        /// <summary>
        /// Hooks page setup in order: the base setup, then the shared string resource, then the
        /// control tree, then the file dependencies. All of these read the static fields that the
        /// constructor fills on its first run.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        protected override void FrameworkInitialize() {
            base.FrameworkInitialize();
            this.SetStringResourcePointer(global::ASP.mis_crm_client_info_edit_legal_aspx.@__stringResource, 0);
            this.@__BuildControlTree(this);
            this.AddWrappedFileDependencies(global::ASP.mis_crm_client_info_edit_legal_aspx.@__fileDependencies);
        }
        
        /// <summary>
        /// Returns a fixed constant rather than a value computed at run time, so every instance of
        /// this page type reports the same hash.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override int GetTypeHashCode() {
            return -1044450398;
        }
        
        /// <summary>
        /// Passes request handling straight to the base page, which drives the page lifecycle,
        /// including FrameworkInitialize.
        /// </summary>
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public override void ProcessRequest(global::System.Web.HttpContext context) {
            base.ProcessRequest(context);
        }
    }
}
namespace __ASP {
    
    
    /// <summary>
    /// Holder class whose private constructor means no instance of it is made; its only other
    /// member is a static creation method.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal class @FastObjectFactory_app_web_client_info_edit_legal_aspx_97403754 {
        
        [global::System.Diagnostics.DebuggerNonUserCode()]
        private FastObjectFactory_app_web_client_info_edit_legal_aspx_97403754() {
        }
        
        /// <summary>
        /// Returns a new page instance on each call. That instance's constructor runs the one-time
        /// static setup if it has not run yet.
        /// </summary>
        private static object Create_ASP_mis_crm_client_info_edit_legal_aspx() {
            return new global::ASP.mis_crm_client_info_edit_legal_aspx();
        }
    }
}
