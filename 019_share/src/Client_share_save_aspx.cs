/*
 * Builds and renders a read-only client record page whose only inputs are four access-grant
 * pickers: the users and positions allowed to view, and the users and positions allowed to edit.
 * The constructor loads a string resource and file dependencies into static fields once per
 * process and reuses them on later requests. FrameworkInitialize then adds three children to the
 * page in output order: a literal built from the resource, the form with 45 child controls, and a
 * closing literal. The form renders through __Renderform1, which writes HTML text between
 * Controls[0] and Controls[44]. Those indices depend on the order in which FrameworkInitialize
 * adds the children, so the two methods must change together.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace ASP
{
/// <summary>
///Client_share_save_aspx
/// </summary>
[System.Runtime.CompilerServices.CompilerGlobalScope]
public class mis_crm_client_share_save_aspx : global::MIS_crm_client_share_save, System.Web.IHttpHandler
{
    /// <summary>
    /// Static, so it is shared by every instance of the page class. The constructor sets it only
    /// after stringResource and fileDependencies are both assigned, and later constructions then
    /// skip loading them again.
    /// </summary>
    private static bool initialized;
    /// <summary>
    /// Holds the page's string resource block. FrameworkInitialize points the page at it before any
    /// resource-based literal is created or any WriteUTF8ResourceString call reads a slice from it.
    /// </summary>
    private static object stringResource;
    /// <summary>
    /// Wrapped dependencies on the .aspx markup and its code-behind file. They are attached to each
    /// new instance in FrameworkInitialize through AddWrappedFileDependencies.
    /// </summary>
    private static object fileDependencies;

    /// <summary>
    /// Runs on every request, because ASP.NET creates a new page instance for each request it
    /// handles.
    /// </summary>
    public mis_crm_client_share_save_aspx()
    {
        //构造函数
        this.AppRelativeVirtualPath = "~/MIS/crm/client_share_save.aspx";
        // Only the first construction in the process does the loading. Later instances read the
        // same static values.
        if (!initialized)
        {
            stringResource = this.ReadStringResource();
            // Both the markup path and the code-behind path are registered, so the page depends on
            // both files.
            fileDependencies = this.GetWrappedFileDependencies(new string[]{@"~/MIS/crm/client_share_save.aspx", "~/MIS/crm/client_share_save.aspx.cs"});
            initialized = true;
        }
        // ScriptTimeout is measured in seconds, so 30000000 lets a request run for about 347 days
        // (30000000 / 86400 ≈ 347.2). The value is assigned on every construction, not only the
        // first.
        Server.ScriptTimeout = 30000000;
    }

	/// <summary>
	/// The steps run in a fixed order: point the page at the resource, add the leading literal,
	/// build the form and its children, attach the render delegate, add the form and the closing
	/// literal, and finally register dependencies and input validation.
	/// </summary>
	protected override void FrameworkInitialize() 
    {
		base.FrameworkInitialize();

        // Must run before the resource-based literal below is created and before any rendering
        // happens. Both CreateResourceBasedLiteralControl and WriteUTF8ResourceString read their
        // text from the resource set here.
        this.SetStringResourcePointer(stringResource, 0);

		this.InitializeCulture();

        // Builds the leading markup from the resource slice at offset 1103 with length 3327. It is
        // added as the page's first child, so it renders before the form.
        this.AddParsedSubObject(this.CreateResourceBasedLiteralControl(1103, 3327, false));

        this.form1 = new HtmlForm();
        this.form1.ID = "form1";
        // Children are added through IParserAccessor so that each AddParsedSubObject call below
        // appends to form1's Controls. The append order fixes the indices that __Renderform1 uses,
        // from Controls[0] (c_flow_id) to Controls[44] (edit_button), so inserting, removing or
        // reordering a child shifts every later index.
        IParserAccessor formParser = this.form1;
        //--搜索区      
        c_flow_id = new HtmlInputText();
        c_flow_id.Name = "c_flow_id";
        c_flow_id.ID = "c_flow_id";
        c_flow_id.Attributes.Add("type", "text");
        c_flow_id.Attributes.Add("class", "Text");
        c_flow_id.Value = "";
        // The input is borderless, transparent and readonly, so its value shows like plain text
        // and cannot be typed into. The browser still posts a readonly input's value with the
        // form. Every display input in this group uses the same three settings.
        c_flow_id.Attributes.Add("style", @"border:0px;width:99%;background-color:transparent;");
        c_flow_id.Attributes.Add("readonly", @"readonly");
        // Becomes Controls[0] and is the first control rendered inside the record table.
        formParser.AddParsedSubObject(c_flow_id);
        //自定义编码
        c_own_id = new HtmlInputText();
        c_own_id.Name = "c_own_id";
        c_own_id.ID = "c_own_id";
        c_own_id.Attributes.Add("type", "text");
        c_own_id.Attributes.Add("class", "Text");
        c_own_id.Value = "";
        c_own_id.Attributes.Add("style", @"border:0px;width:99%;background-color:transparent;");
        c_own_id.Attributes.Add("readonly", @"readonly");
        formParser.AddParsedSubObject(c_own_id);
        //客户全称
        cCompany = new HtmlInputText();
        cCompany.Name = "cCompany";
        cCompany.ID = "cCompany";
        cCompany.Attributes.Add("type", "text");
        cCompany.Attributes.Add("class", "Text");
        cCompany.Value = "";
        cCompany.Attributes.Add("style", @"border:0px;width:99%;background-color:transparent;");
        cCompany.Attributes.Add("readonly", @"readonly");
        formParser.AddParsedSubObject(cCompany);
        //客户性质
        client_property = new Label();
        // The page's skin is applied before the ID and text are set. Each Label in this form
        // follows the same order.
        client_property.ApplyStyleSheetSkin(this.Page);
        client_property.ID = "client_property";
        client_property.Text = "";
        // Uses a Label rather than an input, so it renders as a span and its text is not posted
        // with the form. It becomes Controls[3].
        formParser.AddParsedSubObject(client_property);
        //所在行业
        cTrade = new HtmlInputText();
        cTrade.Name = "cTrade";
        cTrade.ID = "cTrade";
        cTrade.Attributes.Add("type", "text");
        cTrade.Attributes.Add("class", "Text");
        cTrade.Value = "";
        cTrade.Attributes.Add("style", @"border:0px;width:99%;background-color:transparent;");
        cTrade.Attributes.Add("readonly", @"readonly");
        formParser.AddParsedSubObject(cTrade);
        //客户来源
        client_source = new HtmlInputText();
        client_source.Name = "client_source";
        client_source.ID = "client_source";
        client_source.Attributes.Add("type", "text");
        client_source.Attributes.Add("class", "Text");
        client_source.Value = "";
        client_source.Attributes.Add("style", @"border:0px;width:99%;background-color:transparent;");
        client_source.Attributes.Add("readonly", @"readonly");
        formParser.AddParsedSubObject(client_source);
        //客户状态
        client_status = new Label();
        client_status.ApplyStyleSheetSkin(this.Page);
        client_status.ID = "client_status";
        client_status.Text = "";
        formParser.AddParsedSubObject(client_status);
        //客户等级
        cType = new HtmlInputText();
        cType.Name = "cType";
        cType.ID = "cType";
        cType.Attributes.Add("type", "text");
        cType.Attributes.Add("class", "Text");
        cType.Value = "";
        cType.Attributes.Add("style", @"border:0px;width:99%;background-color:transparent;");
        cType.Attributes.Add("readonly", @"readonly");
        formParser.AddParsedSubObject(cType);
        //客户群组
        client_group = new HtmlInputText();
        client_group.Name = "client_group";
        client_group.ID = "client_group";
        client_group.Attributes.Add("type", "text");
        client_group.Attributes.Add("class", "Text");
        client_group.Value = "";
        client_group.Attributes.Add("style", @"border:0px;width:99%;background-color:transparent;");
        client_group.Attributes.Add("readonly", @"readonly");
        formParser.AddParsedSubObject(client_group);
        //主业务员
        cUser = new HtmlInputText();
        cUser.Name = "cUser";
        cUser.ID = "cUser";
        cUser.Attributes.Add("type", "text");
        cUser.Attributes.Add("class", "Text");
        cUser.Value = "";
        cUser.Attributes.Add("style", @"border:0px;width:99%;background-color:transparent;");
        cUser.Attributes.Add("readonly", @"readonly");
        formParser.AddParsedSubObject(cUser);
        //主业务员USERNAME
        cUsername = new HtmlInputHidden();
        // Hidden companion of cUser. Both are rendered in the same cell, as Controls[9] and
        // Controls[10].
        cUsername.Attributes.Add("type", "hidden");
        cUsername.Name = "cUsername";
        cUsername.ID = "cUsername";
        formParser.AddParsedSubObject(cUsername);
        //是否客户保护
        client_protect_status = new Label();
        client_protect_status.ApplyStyleSheetSkin(this.Page);
        client_protect_status.ID = "client_protect_status";
        client_protect_status.Text = "";    
        // Becomes Controls[11], the last control of the third table row.
        formParser.AddParsedSubObject(client_protect_status);
        //单位电话
        cTel = new HtmlInputText();
        cTel.Name = "cTel";
        cTel.ID = "cTel";
        cTel.Attributes.Add("type", "text");
        cTel.Attributes.Add("class", "Text");
        cTel.Value = "";
        cTel.Attributes.Add("style", @"border:0px;width:99%;background-color:transparent;");
        cTel.Attributes.Add("readonly", @"readonly");
        formParser.AddParsedSubObject(cTel);
        //单位传真
        cFax = new HtmlInputText();
        cFax.Name = "cFax";
        cFax.ID = "cFax";
        cFax.Attributes.Add("type", "text");
        cFax.Attributes.Add("class", "Text");
        cFax.Value = "";
        cFax.Attributes.Add("style", @"border:0px;width:99%;background-color:transparent;");
        cFax.Attributes.Add("readonly", @"readonly");
        formParser.AddParsedSubObject(cFax);
        //单位邮编
        client_post = new HtmlInputText();
        client_post.Name = "client_post";
        client_post.ID = "client_post";
        client_post.Attributes.Add("type", "text");
        client_post.Attributes.Add("class", "Text");
        client_post.Value = "";
        client_post.Attributes.Add("style", @"border:0px;width:99%;background-color:transparent;");
        client_post.Attributes.Add("readonly", @"readonly");
        formParser.AddParsedSubObject(client_post);
        //单位网址
        cHomepage = new HtmlInputText();
        cHomepage.Name = "cHomepage";
        cHomepage.ID = "cHomepage";
        cHomepage.Attributes.Add("type", "text");
        cHomepage.Attributes.Add("class", "Text");
        cHomepage.Value = "";
        cHomepage.Attributes.Add("style", @"border:0px;width:99%;background-color:transparent;");
        cHomepage.Attributes.Add("readonly", @"readonly");
        formParser.AddParsedSubObject(cHomepage);
        //单位邮箱
        cEmail = new HtmlInputText();
        cEmail.Name = "cEmail";
        cEmail.ID = "cEmail";
        cEmail.Attributes.Add("type", "text");
        cEmail.Attributes.Add("class", "Text");
        cEmail.Value = "";
        cEmail.Attributes.Add("style", @"border:0px;width:99%;background-color:transparent;");
        cEmail.Attributes.Add("readonly", @"readonly");
        formParser.AddParsedSubObject(cEmail);
        //当前省份编码
        area_innerid = new HtmlInputHidden();
        // The province is held as two hidden codes (area_innerid, area_all_code) plus the visible
        // readonly name area_all_name. All three share one cell as Controls[17] to Controls[19].
        area_innerid.Attributes.Add("type", "hidden");
        area_innerid.Name = "area_innerid";
        area_innerid.ID = "area_innerid";
        formParser.AddParsedSubObject(area_innerid);
        //当前省份编码ALLCODE
        area_all_code = new HtmlInputHidden();
        area_all_code.Attributes.Add("type", "hidden");
        area_all_code.Name = "area_all_code";
        area_all_code.ID = "area_all_code";
        formParser.AddParsedSubObject(area_all_code);
        //当前省份名称ALLNAME
        area_all_name = new HtmlInputText();
        area_all_name.Name = "area_all_name";
        area_all_name.ID = "area_all_name";
        area_all_name.Attributes.Add("type", "text");
        area_all_name.Attributes.Add("class", "Text");
        area_all_name.Value = "";
        area_all_name.Attributes.Add("style", @"border:0px;width:99%;background-color:transparent;");
        area_all_name.Attributes.Add("readonly", @"readonly");
        formParser.AddParsedSubObject(area_all_name);
        //当前城市编码
        city_innerid = new HtmlInputHidden();
        // The city uses the same three-field pattern as the province and renders as Controls[20]
        // to Controls[22].
        city_innerid.Attributes.Add("type", "hidden");
        city_innerid.Name = "city_innerid";
        city_innerid.ID = "city_innerid";
        formParser.AddParsedSubObject(city_innerid);
        //当前城市编码ALLCODE
        city_all_code = new HtmlInputHidden();
        city_all_code.Attributes.Add("type", "hidden");
        city_all_code.Name = "city_all_code";
        city_all_code.ID = "city_all_code";
        formParser.AddParsedSubObject(city_all_code);
        //当前城市名称ALLNAME
        city_all_name = new HtmlInputText();
        city_all_name.Name = "city_all_name";
        city_all_name.ID = "city_all_name";
        city_all_name.Attributes.Add("type", "text");
        city_all_name.Attributes.Add("class", "Text");
        city_all_name.Value = "";
        city_all_name.Attributes.Add("style", @"border:0px;width:99%;background-color:transparent;");
        city_all_name.Attributes.Add("readonly", @"readonly");
        formParser.AddParsedSubObject(city_all_name);
        //单位地址
        cAddress = new HtmlInputText();
        cAddress.Name = "cAddress";
        cAddress.ID = "cAddress";
        cAddress.Attributes.Add("type", "text");
        cAddress.Attributes.Add("class", "Text");
        cAddress.Value = "";
        cAddress.Attributes.Add("style", @"border:0px;width:99%;background-color:transparent;");
        cAddress.Attributes.Add("readonly", @"readonly");
        formParser.AddParsedSubObject(cAddress);
        //备注
        cInfo = new Label();
        cInfo.ApplyStyleSheetSkin(this.Page);
        cInfo.ID = "cInfo";
        cInfo.Text = "";
        // The label is 80 px high and 99% wide, which gives the remark text a block-sized area in
        // its cell.
        cInfo.Height = Unit.Pixel(80);
        cInfo.Width = Unit.Percentage(99);
        formParser.AddParsedSubObject(cInfo);
        //自定义字段0
        span_custom_field_0 = new Label();
        span_custom_field_0.ApplyStyleSheetSkin(this.Page);
        span_custom_field_0.ID = "span_custom_field_0";
        // Each custom-field label is hidden by an inline display:none. The ten labels are rendered
        // after cInfo in the remark cell as Controls[25] to Controls[34], so showing one means
        // changing this style.
        span_custom_field_0.Attributes.Add("style", @"display:none;");
        span_custom_field_0.Text = "";    
        formParser.AddParsedSubObject(span_custom_field_0);
        //自定义字段1
        span_custom_field_1 = new Label();
        span_custom_field_1.ApplyStyleSheetSkin(this.Page);
        span_custom_field_1.ID = "span_custom_field_1";
        span_custom_field_1.Attributes.Add("style", @"display:none;");
        span_custom_field_1.Text = "";    
        formParser.AddParsedSubObject(span_custom_field_1);
        //自定义字段2
        span_custom_field_2 = new Label();
        span_custom_field_2.ApplyStyleSheetSkin(this.Page);
        span_custom_field_2.ID = "span_custom_field_2";
        span_custom_field_2.Attributes.Add("style", @"display:none;");
        span_custom_field_2.Text = "";    
        formParser.AddParsedSubObject(span_custom_field_2);
        //自定义字段3
        span_custom_field_3 = new Label();
        span_custom_field_3.ApplyStyleSheetSkin(this.Page);
        span_custom_field_3.ID = "span_custom_field_3";
        span_custom_field_3.Attributes.Add("style", @"display:none;");
        span_custom_field_3.Text = "";    
        formParser.AddParsedSubObject(span_custom_field_3);
        //自定义字段4
        span_custom_field_4 = new Label();
        span_custom_field_4.ApplyStyleSheetSkin(this.Page);
        span_custom_field_4.ID = "span_custom_field_4";
        span_custom_field_4.Attributes.Add("style", @"display:none;");
        span_custom_field_4.Text = "";    
        formParser.AddParsedSubObject(span_custom_field_4);
        //自定义字段5
        span_custom_field_5 = new Label();
        span_custom_field_5.ApplyStyleSheetSkin(this.Page);
        span_custom_field_5.ID = "span_custom_field_5";
        span_custom_field_5.Attributes.Add("style", @"display:none;");
        span_custom_field_5.Text = "";    
        formParser.AddParsedSubObject(span_custom_field_5);
        //自定义字段6
        span_custom_field_6 = new Label();
        span_custom_field_6.ApplyStyleSheetSkin(this.Page);
        span_custom_field_6.ID = "span_custom_field_6";
        span_custom_field_6.Attributes.Add("style", @"display:none;");
        span_custom_field_6.Text = "";    
        formParser.AddParsedSubObject(span_custom_field_6);
        //自定义字段7
        span_custom_field_7 = new Label();
        span_custom_field_7.ApplyStyleSheetSkin(this.Page);
        span_custom_field_7.ID = "span_custom_field_7";
        span_custom_field_7.Attributes.Add("style", @"display:none;");
        span_custom_field_7.Text = "";    
        formParser.AddParsedSubObject(span_custom_field_7);
        //自定义字段8
        span_custom_field_8 = new Label();
        span_custom_field_8.ApplyStyleSheetSkin(this.Page);
        span_custom_field_8.ID = "span_custom_field_8";
        span_custom_field_8.Attributes.Add("style", @"display:none;");
        span_custom_field_8.Text = "";    
        formParser.AddParsedSubObject(span_custom_field_8);
        //自定义字段9
        span_custom_field_9 = new Label();
        span_custom_field_9.ApplyStyleSheetSkin(this.Page);
        span_custom_field_9.ID = "span_custom_field_9";
        span_custom_field_9.Attributes.Add("style", @"display:none;");
        span_custom_field_9.Text = "";    
        formParser.AddParsedSubObject(span_custom_field_9);
        //搜索查看授权
        check_name = new HtmlInputText();
        check_name.Attributes.Add("type", "text");
        check_name.Name = "check_name";
        check_name.ID = "check_name";
        check_name.Value = "";
        // MaxLength limits what the browser accepts to 2000 characters. The CSS width:99% governs
        // the displayed width, so Size 10 has no visible effect.
        check_name.MaxLength = 2000;
        check_name.Size = 10;
        check_name.Attributes.Add("style", "width:99%;cursor:pointer;");
        check_name.Attributes.Add("readonly", "readonly");
        // Opens the user-picker popup and passes, in the query string, the names of this visible
        // field, its hidden companion check_username and the form form1. The field is readonly, so
        // its value changes only through this popup or through the clear icon written in
        // __Renderform1.
        check_name.Attributes.Add("onclick", "javascript:window.open('add_check_user.asp?object_name=check_name&object_username=check_username&form_name=form1','','toolbar=no,scrollbars=yes,resizable=1,menubar=no,width=500,height=350');");
        formParser.AddParsedSubObject(check_name);
        //搜索查看授权USERNAME
        check_username = new HtmlInputHidden();
        check_username.Attributes.Add("type", "hidden");
        check_username.Name = "check_username";
        check_username.ID = "check_username";
        check_username.Value = "";
        check_username.Attributes.Add("style", "width:99%;");
        formParser.AddParsedSubObject(check_username);
        //搜索授权查看岗位
        check_position_name = new HtmlInputText();
        check_position_name.Attributes.Add("type", "text");
        check_position_name.Name = "check_position_name";
        check_position_name.ID = "check_position_name";
        check_position_name.Value = "";
        check_position_name.MaxLength = 2000;
        check_position_name.Size = 10;
        check_position_name.Attributes.Add("style", "width:99%;cursor:pointer;");
        check_position_name.Attributes.Add("readonly", "readonly");
        // Same pattern for positions, but it opens the position picker and names the hidden
        // companion through object_code (check_position_code) instead of object_username.
        check_position_name.Attributes.Add("onclick", "javascript:window.open('add_check_position.asp?object_name=check_position_name&object_code=check_position_code&form_name=form1','','toolbar=no,scrollbars=yes,resizable=1,menubar=no,width=500,height=350');");
        formParser.AddParsedSubObject(check_position_name);
        //搜索查看岗位POSITIONCODE
        check_position_code = new HtmlInputHidden();
        check_position_code.Attributes.Add("type", "hidden");
        check_position_code.Name = "check_position_code";
        check_position_code.ID = "check_position_code";
        check_position_code.Value = "";
        check_position_code.Attributes.Add("style", "width:99%;");
        formParser.AddParsedSubObject(check_position_code);
        //搜索编辑授权
        edit_name = new HtmlInputText();
        edit_name.Attributes.Add("type", "text");
        edit_name.Name = "edit_name";
        edit_name.ID = "edit_name";
        edit_name.Value = "";
        edit_name.MaxLength = 2000;
        edit_name.Size = 10;
        edit_name.Attributes.Add("style", "width:99%;cursor:pointer;");
        edit_name.Attributes.Add("readonly", "readonly");
        // Opens the same user-picker page as check_name. The view grant and the edit grant are
        // told apart only by the field names sent in the query string.
        edit_name.Attributes.Add("onclick", "javascript:window.open('add_check_user.asp?object_name=edit_name&object_username=edit_username&form_name=form1','','toolbar=no,scrollbars=yes,resizable=1,menubar=no,width=500,height=350');");
        formParser.AddParsedSubObject(edit_name);
        //搜索编辑授权USERNAME
        edit_username = new HtmlInputHidden();
        edit_username.Attributes.Add("type", "hidden");
        edit_username.Name = "edit_username";
        edit_username.ID = "edit_username";
        edit_username.Value = "";
        edit_username.Attributes.Add("style", "width:99%;");
        formParser.AddParsedSubObject(edit_username);
        //搜索授权编辑岗位
        edit_position_name = new HtmlInputText();
        edit_position_name.Attributes.Add("type", "text");
        edit_position_name.Name = "edit_position_name";
        edit_position_name.ID = "edit_position_name";
        edit_position_name.Value = "";
        edit_position_name.MaxLength = 2000;
        edit_position_name.Size = 10;
        edit_position_name.Attributes.Add("style", "width:99%;cursor:pointer;");
        edit_position_name.Attributes.Add("readonly", "readonly");
        // Position picker for the edit grant. It fills edit_position_name and its hidden code
        // edit_position_code.
        edit_position_name.Attributes.Add("onclick", "javascript:window.open('add_check_position.asp?object_name=edit_position_name&object_code=edit_position_code&form_name=form1','','toolbar=no,scrollbars=yes,resizable=1,menubar=no,width=500,height=350');");
        formParser.AddParsedSubObject(edit_position_name);
        //搜索编辑岗位POSITIONCODE
        edit_position_code = new HtmlInputHidden();
        edit_position_code.Attributes.Add("type", "hidden");
        edit_position_code.Name = "edit_position_code";
        edit_position_code.ID = "edit_position_code";
        edit_position_code.Value = "";
        edit_position_code.Attributes.Add("style", "width:99%;");
        formParser.AddParsedSubObject(edit_position_code);
        // Starts empty and is rendered in the button row as Controls[43]. As a server-side hidden
        // input, its value is posted with the form.
        cid = new HtmlInputHidden();
        cid.Attributes.Add("type", "hidden");
        cid.Name = "cid";
        cid.ID = "cid";
        cid.Value = "";
        formParser.AddParsedSubObject(cid);
        //--按钮
        edit_button = new HtmlInputButton();
        edit_button.Attributes.Add("type", "button");
        edit_button.Name = "edit_button";
        edit_button.ID = "edit_button";
        edit_button.Attributes.Add("class", "button_60px");
        edit_button.Attributes.Add("onmouseout", "this.style.backgroundPosition = '0 0';");
        edit_button.Attributes.Add("onmouseover", "this.style.backgroundPosition = '0 -21px';");
        edit_button.Value = "编辑";
        // Calls fn_Edit_Form only if the user accepts the confirmation dialog. The input is
        // type=button, so clicking it does not submit the form by itself.
        edit_button.Attributes.Add("onclick", "javascript: if (window.confirm('你确定要编辑本客户信息吗？')) {fn_Edit_Form();}");
        formParser.AddParsedSubObject(edit_button);

		// Replaces the form's default child rendering with __Renderform1. A child added above
		// appears in the output only if that method renders its index.
		this.form1.SetRenderMethodDelegate(new System.Web.UI.RenderMethod(this.__Renderform1));

		// Added after the leading resource literal and before the closing literal, so the page
		// writes them in that order.
		this.AddParsedSubObject(this.form1);

		// The closing body and html tags follow the form as the page's last child.
		this.AddParsedSubObject(new LiteralControl("\r\n</body>\r\n</html>\r\n"));

		AddWrappedFileDependencies(fileDependencies);
		// Turns on request validation for this request. The form, query string and cookie values
		// are then checked when those collections are read.
		this.Request.ValidateInput();
	}

	/// <summary>
	/// parameterContainer is form1. The method interleaves fixed HTML, string members and resource
	/// slices with the form's children, and renders each child by its position in Controls rather
	/// than by name.
	/// </summary>
	private void __Renderform1(System.Web.UI.HtmlTextWriter __w, System.Web.UI.Control parameterContainer)
	{
__w.Write("\r\n");
// index_top_content and the other string members are written with Write, which outputs them
// verbatim with no HTML encoding.
__w.Write(index_top_content);
__w.Write("\r\n");
__w.Write(search_term_up_content);
// Writes the resource slice at offset 0 with length 318, ahead of the first control. The three
// slices used here are contiguous: 0 + 318 = 318 is where the second starts, and 318 + 393 = 711
// is where the third starts.
WriteUTF8ResourceString(__w,0,318,false);
parameterContainer.Controls[0].RenderControl(__w);
__w.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\">自定义编码：</td>\r\n        <td height=\"24px\" class=\"tdtext\">\r\n            ");
parameterContainer.Controls[1].RenderControl(__w);
__w.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\">客户全称：</td>\r\n        <td height=\"24px\" class=\"tdtext\" colspan=\"3\" >\r\n            ");
parameterContainer.Controls[2].RenderControl(__w);
__w.Write("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td height=\"24px\" width=\"9%\" class=\"category\">客户性质：</td>\r\n        <td height=\"24px\" width=\"16%\" class=\"tdtext\">\r\n            ");
parameterContainer.Controls[3].RenderControl(__w);
__w.Write("\r\n        </td>\r\n        <td height=\"24px\" width=\"9%\" class=\"category\">所在行业：</td>\r\n        <td height=\"24px\" width=\"16%\" class=\"tdtext\">\r\n            ");
parameterContainer.Controls[4].RenderControl(__w);
__w.Write("\r\n        </td>\r\n        <td height=\"24px\" width=\"9%\" class=\"category\">客户来源：</td>\r\n        <td height=\"24px\" width=\"16%\" class=\"tdtext\">\r\n            ");
parameterContainer.Controls[5].RenderControl(__w);
__w.Write("\r\n        </td>\r\n        <td height=\"24px\" width=\"9%\" class=\"category\">客户状态：</td>\r\n        <td height=\"24px\" width=\"16%\" class=\"tdtext\">\r\n            ");
parameterContainer.Controls[6].RenderControl(__w);
__w.Write("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td height=\"24px\" class=\"category\">客户等级：</td>\r\n        <td height=\"24px\" class=\"tdtext\">\r\n            ");
parameterContainer.Controls[7].RenderControl(__w);
__w.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\">客户群组：</td>\r\n        <td height=\"24px\" class=\"tdtext\">\r\n            ");
parameterContainer.Controls[8].RenderControl(__w);
__w.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\">主业务员：</td>\r\n        <td height=\"24px\" class=\"tdtext\">\r\n            ");
// The visible name cUser (Controls[9]) and the hidden cUsername (Controls[10]) share the cell
// under the 主业务员 heading.
parameterContainer.Controls[9].RenderControl(__w);
__w.Write("\r\n            ");
parameterContainer.Controls[10].RenderControl(__w);
__w.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\">是否保护：</td>\r\n        <td height=\"24px\" class=\"tdtext\">\r\n            ");
parameterContainer.Controls[11].RenderControl(__w);
__w.Write("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td height=\"24px\" width=\"8%\" class=\"category\">单位电话：</td>\r\n        <td height=\"24px\" width=\"17%\" class=\"tdtext\">\r\n            ");
parameterContainer.Controls[12].RenderControl(__w);
__w.Write("\r\n        </td>\r\n        <td height=\"24px\" width=\"8%\" class=\"category\">单位传真：</td>\r\n        <td height=\"24px\" width=\"17%\" class=\"tdtext\">\r\n            ");
parameterContainer.Controls[13].RenderControl(__w);
__w.Write("\r\n        </td>\r\n        <td height=\"24px\" width=\"8%\" class=\"category\">单位邮编：</td>\r\n        <td height=\"24px\" width=\"17%\" class=\"tdtext\">\r\n            ");
parameterContainer.Controls[14].RenderControl(__w);
__w.Write("\r\n        </td>\r\n        <td height=\"24px\" width=\"8%\" class=\"category\">单位网址：</td>\r\n        <td height=\"24px\" width=\"17%\" class=\"tdtext\">\r\n            ");
parameterContainer.Controls[15].RenderControl(__w);
__w.Write("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td height=\"24px\" class=\"category\">单位邮箱：</td>\r\n        <td height=\"24px\" class=\"tdtext\">\r\n            ");
parameterContainer.Controls[16].RenderControl(__w);
__w.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\">所属省份：</td>\r\n        <td height=\"24px\" class=\"tdtext\">\r\n            ");
// Province cell: area_innerid and area_all_code (hidden) are followed by area_all_name (visible).
parameterContainer.Controls[17].RenderControl(__w);
__w.Write("\r\n            ");
parameterContainer.Controls[18].RenderControl(__w);
__w.Write("\r\n            ");
parameterContainer.Controls[19].RenderControl(__w);
__w.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\">所属城市：</td>\r\n        <td height=\"24px\" class=\"tdtext\">\r\n            ");
parameterContainer.Controls[20].RenderControl(__w);
__w.Write("\r\n            ");
parameterContainer.Controls[21].RenderControl(__w);
__w.Write("\r\n            ");
parameterContainer.Controls[22].RenderControl(__w);
__w.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\">单位地址：</td>\r\n        <td height=\"24px\" class=\"tdtext\" >\r\n            ");
parameterContainer.Controls[23].RenderControl(__w);
__w.Write("\r\n        </td>\r\n    </tr>   \r\n    ");
// table_info is written verbatim between the address row and the remark row.
__w.Write(table_info);
__w.Write("  \r\n    <tr>\r\n        <td class=\"category\">客户备注：</td>\r\n\t\t<td align=\"left\" colspan=\"7\">\r\n            ");
// The remark cell holds cInfo (Controls[24]) followed by the ten hidden custom-field labels
// (Controls[25] to Controls[34]).
parameterContainer.Controls[24].RenderControl(__w);
__w.Write("\r\n            ");
parameterContainer.Controls[25].RenderControl(__w);
__w.Write("\r\n            ");
parameterContainer.Controls[26].RenderControl(__w);
__w.Write("\r\n            ");
parameterContainer.Controls[27].RenderControl(__w);
__w.Write("\r\n            ");
parameterContainer.Controls[28].RenderControl(__w);
__w.Write("\r\n            ");
parameterContainer.Controls[29].RenderControl(__w);
__w.Write("\r\n            ");
parameterContainer.Controls[30].RenderControl(__w);
__w.Write("\r\n            ");
parameterContainer.Controls[31].RenderControl(__w);
__w.Write("\r\n            ");
parameterContainer.Controls[32].RenderControl(__w);
__w.Write("\r\n            ");
parameterContainer.Controls[33].RenderControl(__w);
__w.Write("\r\n            ");
parameterContainer.Controls[34].RenderControl(__w);
__w.Write("\r\n        </td>\r\n    </tr>\r\n  \t\r\n</table>\r\n");
__w.Write(search_term_down_content);
__w.Write("\r\n");
// search_result_up_content opens the view-grant block here and opens the edit-grant block again
// below. Each block is closed by search_result_down_content.
__w.Write(search_result_up_content);
// The resource slice at offset 318 with length 393 comes right before the view-grant user field
// check_name (Controls[35]).
WriteUTF8ResourceString(__w,318,393,false);
parameterContainer.Controls[35].RenderControl(__w);
// The clear icon empties both the visible name and its hidden username on the client, so the two
// fields stay paired. Its negative left margin draws it over the right edge of the input.
__w.Write("<img src=\"../images/del_12.gif\" style=\"MARGIN-TOP: 0px; MARGIN-LEFT: -16px;cursor:pointer;\" align=\"absmiddle\" onclick=\"javascript:document.form1.check_name.value='';document.form1.check_username.value='';\" title=\"清除\" alt=\"\"/>\r\n    \t\t");
parameterContainer.Controls[36].RenderControl(__w);
__w.Write("\r\n\t\t\t</td>\r\n\t\t</tr>\r\n\t\t<tr align=\"center\" class=\"category_center\"> \r\n\t  \t<td height=\"24px\" class=\"category\" style=\"text-align:center;\">被授权访问岗位</td>\r\n\t\t\t<td class=\"category\" style=\"text-align:center;\">\r\n\t\t\t\t");
// check_position_name (Controls[37]) is followed by its clear icon and then the hidden
// check_position_code (Controls[38]).
parameterContainer.Controls[37].RenderControl(__w);
__w.Write("<img src=\"../images/del_12.gif\" style=\"MARGIN-TOP: 0px; MARGIN-LEFT: -16px;cursor:pointer;\" align=\"absmiddle\" onclick=\"javascript:document.form1.check_position_name.value='';document.form1.check_position_code.value='';\" title=\"清除\" alt=\"\" />\r\n\t  \t\t");
parameterContainer.Controls[38].RenderControl(__w);
__w.Write("\r\n\t\t\t</td>\r\n\t\t</tr>\r\n</table>\r\n");
__w.Write(search_result_down_content);
__w.Write("\r\n");
__w.Write(search_result_up_content);
// The slice at offset 711 with length 392 comes right before the edit-grant user field edit_name
// (Controls[39]).
WriteUTF8ResourceString(__w,711,392,false);
parameterContainer.Controls[39].RenderControl(__w);
__w.Write("<img src=\"../images/del_12.gif\" style=\"MARGIN-TOP: 0px; MARGIN-LEFT: -16px;cursor:pointer;\" align=\"absmiddle\" onclick=\"javascript:document.form1.edit_name.value='';document.form1.edit_username.value='';\" title=\"清除\" alt=\"\"/>\r\n    \t\t");
parameterContainer.Controls[40].RenderControl(__w);
__w.Write("\r\n\t\t\t</td>\r\n\t\t</tr>\r\n\t\t<tr align=\"center\" class=\"category_center\"> \r\n\t  \t<td height=\"24px\" class=\"category\" style=\"text-align:center;\">被授权可编辑岗位</td>\r\n\t\t\t<td class=\"category\" style=\"text-align:center;\">\r\n\t\t\t\t");
parameterContainer.Controls[41].RenderControl(__w);
// The clear icon for the edit-position pair empties edit_position_name and edit_position_code
// together.
__w.Write("<img src=\"../images/del_12.gif\" style=\"MARGIN-TOP: 0px; MARGIN-LEFT: -16px;cursor:pointer;\" align=\"absmiddle\" onclick=\"javascript:document.form1.edit_position_name.value='';document.form1.edit_position_code.value='';\" title=\"清除\" alt=\"\" />\r\n\t  \t\t");
parameterContainer.Controls[42].RenderControl(__w);
__w.Write("\r\n\t\t\t</td>\r\n\t\t</tr>\r\n</table>\r\n");
__w.Write(search_result_down_content);
__w.Write("\r\n<table border=\"0\" align=\"center\">\r\n\t<tr>\r\n\t\t<td align=\"center\">\r\n            ");
parameterContainer.Controls[43].RenderControl(__w);
// submit_str and checkform are written as plain HTML, not as server controls. They take no
// Controls index, and their values are reachable only through the raw posted form.
__w.Write("\r\n\t\t    <input type=\"hidden\" name=\"submit_str\" id=\"submit_str\" value=\"\"/>\r\n            <input type=\"hidden\" name=\"checkform\" id=\"checkform\" value=\"\"/>\r\n            ");
parameterContainer.Controls[44].RenderControl(__w);
__w.Write("\r\n\t\t</td>\r\n\t</tr>\r\n</table>\r\n");
	}

	/// <summary>
	/// Returns the same constant on every call, whatever the instance's state.
	/// </summary>
	public override int GetTypeHashCode() {
		return 1591373987;
	}

	/// <summary>
	/// Entry point for the IHttpHandler interface. It delegates to the base page, which runs the
	/// page lifecycle, including FrameworkInitialize and the rendering through __Renderform1.
	/// </summary>
	public override void ProcessRequest(System.Web.HttpContext context) {
		base.ProcessRequest(context);
	}
}
}
