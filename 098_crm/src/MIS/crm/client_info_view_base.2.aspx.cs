/*
 * Builds a read-only client detail page entirely in code rather than from markup.
 * FrameworkInitialize builds a form of borderless read-only text boxes, hidden inputs and labels
 * and adds it to the page. It then registers RenderPage as the page's render delegate. RenderPage
 * renders the form through RenderForm, which lays the controls out in a hard-coded table between
 * raw strings such as page_content and table_info, then writes a script block from two more string
 * members. The controls start empty and are given values elsewhere; this class fixes only their
 * ids, styles and placement.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

public partial class MIS_crm_client_info_view_base : System.Web.UI.Page
{
    /// <summary>
    /// Removes the border and background and stretches the box to its cell, so a read-only input
    /// reads like plain table text.
    /// </summary>
    private const string ReadOnlyFieldStyle = "border:0px;width:99%;background-color:transparent;";

    /// <summary>
    /// Set by FrameworkInitialize through BuildForm, and rendered only by RenderPage.
    /// </summary>
    protected HtmlForm form1;
    protected HtmlInputText c_flow_id;
    protected HtmlInputText c_own_id;
    protected HtmlInputText cCompany;
    protected Label client_property;
    protected HtmlInputText cTrade;
    protected HtmlInputText client_size;
    protected Label client_status;
    protected HtmlInputText cType;
    protected HtmlInputText client_group;
    protected HtmlInputText cUser;
    /// <summary>
    /// Hidden inputs such as this one travel beside a visible field in the same cell and post a
    /// value the user cannot see.
    /// </summary>
    protected HtmlInputHidden cUsername;
    protected Label client_protect_status;
    protected HtmlInputText cTel;
    protected HtmlInputText cFax;
    protected HtmlInputText client_post;
    protected HtmlInputText cHomepage;
    protected HtmlInputText client_source;
    protected HtmlInputText cEmail;
    /// <summary>
    /// The area and city fields come in groups of three: two hidden inputs and one visible name
    /// box, all written into a single cell.
    /// </summary>
    protected HtmlInputHidden area_innerid;
    protected HtmlInputHidden area_all_code;
    protected HtmlInputText area_all_name;
    protected HtmlInputHidden city_innerid;
    protected HtmlInputHidden city_all_code;
    protected HtmlInputText city_all_name;
    protected HtmlInputText client_operation;
    protected HtmlInputText client_finances;
    protected HtmlInputText cAddress;
    protected HtmlInputText registration_no;
    protected HtmlInputText registration_capital;
    protected HtmlInputText registration_address;
    protected HtmlInputText registration_time;
    protected HtmlInputText registration_term;
    protected HtmlInputText registration_authority;
    protected HtmlInputText registration_scope;
    protected Label cInfo;
    /// <summary>
    /// Ten labels numbered 0 to 9, created hidden and written after cInfo in the remarks cell.
    /// </summary>
    protected Label span_custom_field_0;
    protected Label span_custom_field_1;
    protected Label span_custom_field_2;
    protected Label span_custom_field_3;
    protected Label span_custom_field_4;
    protected Label span_custom_field_5;
    protected Label span_custom_field_6;
    protected Label span_custom_field_7;
    protected Label span_custom_field_8;
    protected Label span_custom_field_9;

    /// <summary>
    /// Runs before Init, so every field is built and in the control tree before any later page
    /// stage uses it.
    /// </summary>
    protected override void FrameworkInitialize()
    {
        base.FrameworkInitialize();
        // BuildForm assigns all the protected fields as a side effect, so it must run before
        // anything reads them.
        form1 = BuildForm();
        ((IParserAccessor)this).AddParsedSubObject(form1);
        // Once a delegate is set, the page's children are written by RenderPage instead of the
        // default child rendering. They still remain in Controls for the rest of the page life
        // cycle.
        SetRenderMethodDelegate(new RenderMethod(RenderPage));
    }

    /// <summary>
    /// Makes a text input that starts empty and is styled as plain text; the id doubles as the
    /// posted name.
    /// </summary>
    private static HtmlInputText CreateReadOnlyText(string id)
    {
        HtmlInputText text = new HtmlInputText();
        text.Name = id;
        text.ID = id;
        text.Attributes["class"] = "Text";
        text.Value = "";
        text.Attributes["style"] = ReadOnlyFieldStyle;
        // A readonly input still posts its value on submit, unlike a disabled one, while the user
        // cannot edit it.
        text.Attributes["readonly"] = "readonly";
        return text;
    }

    /// <summary>
    /// Creates an unstyled hidden input whose value is filled in elsewhere; the id is also used as
    /// its name.
    /// </summary>
    private static HtmlInputHidden CreateHidden(string id)
    {
        HtmlInputHidden hidden = new HtmlInputHidden();
        hidden.Name = id;
        hidden.ID = id;
        return hidden;
    }

    /// <summary>
    /// Creates an empty label, which renders as a span carrying this id.
    /// </summary>
    private static Label CreateLabel(string id)
    {
        Label label = new Label();
        label.ID = id;
        label.Text = "";
        return label;
    }

    /// <summary>
    /// Hides the span through an inline display:none style; client script can show it by changing
    /// that style.
    /// </summary>
    private static Label CreateHiddenLabel(string id)
    {
        Label label = CreateLabel(id);
        label.Attributes["style"] = "display:none;";
        return label;
    }

    /// <summary>
    /// Creates every field, adds them all under the form and hooks RenderForm to the form. IDs must
    /// stay unique within the page, or adding a duplicate fails.
    /// </summary>
    private HtmlForm BuildForm()
    {
        HtmlForm form = new HtmlForm();
        form.ID = "form1";

        c_flow_id = CreateReadOnlyText("c_flow_id");
        c_own_id = CreateReadOnlyText("c_own_id");
        cCompany = CreateReadOnlyText("cCompany");
        client_property = CreateLabel("client_property");
        cTrade = CreateReadOnlyText("cTrade");
        client_size = CreateReadOnlyText("client_size");
        client_status = CreateLabel("client_status");
        cType = CreateReadOnlyText("cType");
        client_group = CreateReadOnlyText("client_group");
        cUser = CreateReadOnlyText("cUser");
        cUsername = CreateHidden("cUsername");
        client_protect_status = CreateLabel("client_protect_status");
        cTel = CreateReadOnlyText("cTel");
        cFax = CreateReadOnlyText("cFax");
        client_post = CreateReadOnlyText("client_post");
        cHomepage = CreateReadOnlyText("cHomepage");
        client_source = CreateReadOnlyText("client_source");
        cEmail = CreateReadOnlyText("cEmail");
        area_innerid = CreateHidden("area_innerid");
        area_all_code = CreateHidden("area_all_code");
        area_all_name = CreateReadOnlyText("area_all_name");
        city_innerid = CreateHidden("city_innerid");
        city_all_code = CreateHidden("city_all_code");
        city_all_name = CreateReadOnlyText("city_all_name");
        client_operation = CreateReadOnlyText("client_operation");
        client_finances = CreateReadOnlyText("client_finances");
        cAddress = CreateReadOnlyText("cAddress");
        registration_no = CreateReadOnlyText("registration_no");
        registration_capital = CreateReadOnlyText("registration_capital");
        registration_address = CreateReadOnlyText("registration_address");
        registration_time = CreateReadOnlyText("registration_time");
        // Renders as a maxlength attribute on the input.
        registration_time.MaxLength = 50;
        registration_term = CreateReadOnlyText("registration_term");
        registration_authority = CreateReadOnlyText("registration_authority");
        registration_scope = CreateReadOnlyText("registration_scope");
        cInfo = CreateLabel("cInfo");
        // Sized through the label's style: 80 pixels high and 99 percent of the cell wide.
        cInfo.Height = new Unit(80d, UnitType.Pixel);
        cInfo.Width = new Unit(99d, UnitType.Percentage);
        span_custom_field_0 = CreateHiddenLabel("span_custom_field_0");
        span_custom_field_1 = CreateHiddenLabel("span_custom_field_1");
        span_custom_field_2 = CreateHiddenLabel("span_custom_field_2");
        span_custom_field_3 = CreateHiddenLabel("span_custom_field_3");
        span_custom_field_4 = CreateHiddenLabel("span_custom_field_4");
        span_custom_field_5 = CreateHiddenLabel("span_custom_field_5");
        span_custom_field_6 = CreateHiddenLabel("span_custom_field_6");
        span_custom_field_7 = CreateHiddenLabel("span_custom_field_7");
        span_custom_field_8 = CreateHiddenLabel("span_custom_field_8");
        span_custom_field_9 = CreateHiddenLabel("span_custom_field_9");

        // This order only sets the order in the form's Controls collection; RenderForm decides
        // where each one appears in the HTML.
        Control[] fields =
        {
            c_flow_id, c_own_id, cCompany, client_property, cTrade, client_size, client_status,
            cType, client_group, cUser, cUsername, client_protect_status,
            cTel, cFax, client_post, cHomepage,
            client_source, cEmail, area_innerid, area_all_code, area_all_name, city_innerid, city_all_code, city_all_name,
            client_operation, client_finances, cAddress,
            registration_no, registration_capital, registration_address,
            registration_time, registration_term, registration_authority,
            registration_scope,
            cInfo,
            span_custom_field_0, span_custom_field_1, span_custom_field_2, span_custom_field_3, span_custom_field_4,
            span_custom_field_5, span_custom_field_6, span_custom_field_7, span_custom_field_8, span_custom_field_9
        };
        // Uses the same entry point as the markup parser; on a plain HtmlForm this adds the field
        // as a child control.
        IParserAccessor parser = form;
        foreach (Control field in fields)
        {
            parser.AddParsedSubObject(field);
        }

        // Without this delegate the form would write its children one after another, with no table
        // around them.
        form.SetRenderMethodDelegate(new RenderMethod(RenderForm));
        return form;
    }

    /// <summary>
    /// Puts a line break and twelve spaces of indentation before the control's own HTML, so the
    /// output lines up with the literal table markup.
    /// </summary>
    private static void WriteField(HtmlTextWriter writer, Control field)
    {
        writer.Write("\r\n            ");
        field.RenderControl(writer);
    }

    /// <summary>
    /// Writes page_content in a div, then an eight-column table of label and value cells. Each
    /// field is rendered at a fixed spot by WriteField. A field present in the form but never
    /// passed to WriteField here would not appear in the output.
    /// </summary>
    private void RenderForm(HtmlTextWriter writer, Control container)
    {
        writer.Write("\r\n<div id=\"page_content_div\">");
        // Written as-is with no encoding, so the string must already be valid HTML.
        writer.Write(page_content);
        writer.Write("</div>\r\n<table border=\"1\" width=\"100%\" cellspacing=\"0\" cellpadding=\"0\" bordercolorlight=\"#AAAAAA\" bordercolordark=\"#AAAAAA\" style=\"border-collapse: collapse;");
        // Lands inside the table's style attribute after the border-collapse declaration, so the
        // value must be CSS declarations that can follow it.
        writer.Write(main_table_display);
        writer.Write("\" align=\"center\" bgcolor=\"#FFFFFF\">\r\n    <tr>\r\n        <td height=\"24px\" class=\"category\">客户编码：</td>\r\n        <td height=\"24px\" class=\"tdtext\" id=\"c_flow_id_td\">");
        WriteField(writer, c_flow_id);
        writer.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\">自定义编码：</td>\r\n        <td height=\"24px\" class=\"tdtext\" id=\"c_own_id_td\">");
        WriteField(writer, c_own_id);
        writer.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\">客户全称：</td>\r\n        <td height=\"24px\" class=\"tdtext\" colspan=\"3\" id=\"cCompany_td\">");
        WriteField(writer, cCompany);
        writer.Write("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td height=\"24px\" width=\"9%\" class=\"category\">客户性质：</td>\r\n        <td height=\"24px\" width=\"16%\" class=\"tdtext\" id=\"client_property_td\">");
        WriteField(writer, client_property);
        // The cell id here does not match its field: cTrade sits in the cell named
        // industry_innerid_td, and scripts that look up the cell must use that id.
        writer.Write("\r\n        </td>\r\n        <td height=\"24px\" width=\"9%\" class=\"category\">所在行业：</td>\r\n        <td height=\"24px\" width=\"16%\" class=\"tdtext\" id=\"industry_innerid_td\">");
        WriteField(writer, cTrade);
        writer.Write("\r\n        </td>\r\n        <td height=\"24px\" width=\"9%\" class=\"category\">公司规模：</td>\r\n        <td height=\"24px\" width=\"16%\" class=\"tdtext\" id=\"client_size_td\">");
        WriteField(writer, client_size);
        writer.Write("\r\n        </td>\r\n        <td height=\"24px\" width=\"9%\" class=\"category\">客户状态：</td>\r\n        <td height=\"24px\" width=\"16%\" class=\"tdtext\" id=\"client_status_td\">");
        WriteField(writer, client_status);
        writer.Write("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td height=\"24px\" class=\"category\">客户等级：</td>\r\n        <td height=\"24px\" class=\"tdtext\" id=\"cType_td\">");
        WriteField(writer, cType);
        writer.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\">客户群组：</td>\r\n        <td height=\"24px\" class=\"tdtext\" id=\"client_group_td\">");
        WriteField(writer, client_group);
        writer.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\">主业务员：</td>\r\n        <td height=\"24px\" class=\"tdtext\" id=\"cUser_td\">");
        WriteField(writer, cUser);
        // The visible name box and its hidden companion share one cell, so they render one after
        // the other.
        WriteField(writer, cUsername);
        writer.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\">是否保护：</td>\r\n        <td height=\"24px\" class=\"tdtext\" id=\"client_protect_status_td\">");
        WriteField(writer, client_protect_status);
        writer.Write("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td height=\"24px\" class=\"category\">单位电话：</td>\r\n        <td height=\"24px\" class=\"tdtext\" id=\"cTel_td\">");
        WriteField(writer, cTel);
        writer.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\">单位传真：</td>\r\n        <td height=\"24px\" class=\"tdtext\" id=\"cFax_td\">");
        WriteField(writer, cFax);
        writer.Write("\r\n        </td>\r\n        <td height=\"24px\" width=\"8%\" class=\"category\">单位邮编：</td>\r\n        <td height=\"24px\" width=\"17%\" class=\"tdtext\" id=\"client_post_td\">");
        WriteField(writer, client_post);
        writer.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\">单位网址：</td>\r\n        <td height=\"24px\" class=\"tdtext\" id=\"cHomepage_td\">");
        WriteField(writer, cHomepage);
        writer.Write("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td height=\"24px\" class=\"category\">客户来源：</td>\r\n        <td height=\"24px\" class=\"tdtext\" id=\"client_source_td\">");
        WriteField(writer, client_source);
        writer.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\" id=\"cEmail_td\">单位邮箱：</td>\r\n        <td height=\"24px\" class=\"tdtext\">");
        WriteField(writer, cEmail);
        writer.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\">客户区域：</td>\r\n        <td height=\"24px\" class=\"tdtext\" id=\"area_innerid_td\">");
        // The two hidden area inputs come before the visible name in the markup; the city cell
        // below follows the same order.
        WriteField(writer, area_innerid);
        WriteField(writer, area_all_code);
        WriteField(writer, area_all_name);
        writer.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\">所属省份：</td>\r\n        <td height=\"24px\" class=\"tdtext\" id=\"city_innerid_td\">");
        WriteField(writer, city_innerid);
        WriteField(writer, city_all_code);
        WriteField(writer, city_all_name);
        writer.Write("\r\n        </td>\r\n        \r\n    </tr>   \r\n    <tr>  \r\n        <td height=\"24px\" class=\"category\">经营状况：</td>\r\n        <td height=\"24px\" class=\"tdtext\" id=\"client_operation_td\">");
        WriteField(writer, client_operation);
        writer.Write("\r\n        <td height=\"24px\" class=\"category\">财务状况：</td>\r\n        <td height=\"24px\" class=\"tdtext\" id=\"client_finances_td\">");
        WriteField(writer, client_finances);
        writer.Write("\r\n        <td height=\"24px\" class=\"category\">单位地址：</td>\r\n        <td height=\"24px\" class=\"tdtext\" colspan=\"3\" id=\"cAddress_td\">");
        WriteField(writer, cAddress);
        writer.Write("\r\n        </td>\r\n     </tr>  \r\n     <tr>\r\n        <td height=\"24px\" class=\"category\">注册号：</td>\r\n        <td height=\"24px\" class=\"tdtext\" id=\"registration_no_td\">");
        WriteField(writer, registration_no);
        writer.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\">注册资本：</td>\r\n        <td height=\"24px\" class=\"tdtext\" id=\"registration_capital_td\">");
        WriteField(writer, registration_capital);
        writer.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\">注册地址：</td>\r\n        <td height=\"24px\" class=\"tdtext\" colspan=\"3\" id=\"registration_address_td\">");
        WriteField(writer, registration_address);
        writer.Write("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td height=\"24px\" class=\"category\">成立时间：</td>\r\n        <td height=\"24px\" class=\"tdtext\" id=\"registration_time_td\">");
        WriteField(writer, registration_time);
        writer.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\">营业期限：</td>\r\n        <td height=\"24px\" class=\"tdtext\" id=\"registration_term_td\">");
        WriteField(writer, registration_term);
        writer.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\">登记机关：</td>\r\n        <td height=\"24px\" class=\"tdtext\" colspan=\"3\" id=\"registration_authority_td\">");
        WriteField(writer, registration_authority);
        writer.Write("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td height=\"24px\" class=\"category\">营业范围：</td>\r\n        <td height=\"24px\" class=\"tdtext\" colspan=\"7\" id=\"registration_scope_td\">");
        WriteField(writer, registration_scope);
        writer.Write("\r\n        </td>\r\n    </tr>\r\n    ");
        // Written raw between the business scope row and the remarks row, so it must be complete
        // table row markup.
        writer.Write(table_info);
        writer.Write("  \r\n    <tr>\r\n        <td class=\"category\">客户备注：</td>\r\n\t\t<td align=\"left\" colspan=\"7\" id=\"cInfo_td\">");
        // The hidden custom field spans follow the remarks label inside the same cell, in number
        // order from 0 to 9.
        WriteField(writer, cInfo);
        WriteField(writer, span_custom_field_0);
        WriteField(writer, span_custom_field_1);
        WriteField(writer, span_custom_field_2);
        WriteField(writer, span_custom_field_3);
        WriteField(writer, span_custom_field_4);
        WriteField(writer, span_custom_field_5);
        WriteField(writer, span_custom_field_6);
        WriteField(writer, span_custom_field_7);
        WriteField(writer, span_custom_field_8);
        WriteField(writer, span_custom_field_9);
        writer.Write("\r\n        </td>\r\n    </tr>\r\n</table>\r\n");
    }

    /// <summary>
    /// Renders the form first, so the script that follows can reach every field by id once it runs.
    /// </summary>
    private void RenderPage(HtmlTextWriter writer, Control container)
    {
        form1.RenderControl(writer);
        writer.Write("\r\n<script type=\"text/javascript\" language=\"javascript\">\r\n");
        // Both strings go into the same script block, one after the other and separated by a line
        // break, so each must be valid script on its own.
        writer.Write(replace_default_control);
        writer.Write("\r\n");
        writer.Write(JS_load_custum_filed_value);
        // The output ends with the closing body and html tags, so nothing may be written after
        // this delegate.
        writer.Write("\r\n</script>\r\n</body>\r\n</html>");
    }
}
