/*
 * Builds and renders a client-management search page: a form with twenty-one filter and input
 * controls, a Repeater that lists results, a pager, and a loading span after the form.
 * FrameworkInitialize drives setup: it points the page at its string resource block, builds the
 * control tree, registers file dependencies and turns on request validation. Render delegates then
 * write static HTML, string fields from the base class, resource slices and child controls in a
 * fixed order, addressing children by position. Because of that, the order of AddParsedSubObject
 * calls in BuildForm1 and BuildControlTree must stay in step with the Controls[n] indices in
 * RenderForm1 and RenderPage.
 */
using System;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace ASP
{
    public partial class mis_crm_client_management_aspx : global::MIS_crm_client_management, IHttpHandler
    {
        //无数据时显示提示行
        public void __DataBinding__control248(object sender, EventArgs e)
        {
            // The cast assumes this handler is attached only to an HtmlTableRow. The row shows
            // only when the Repeater bound no items. With 0 items it appears; with 5 it is hidden.
            HtmlTableRow row = (HtmlTableRow)sender;
            row.Visible = Repeater1.Items.Count == 0;
        }

        //表尾记录数
        private DataBoundLiteralControl BuildRowCountLiteral()
        {
            // Two static strings and one data-bound slot render as static 0, bound 0, static 1.
            // The output is the closing table tag, then a hidden tr_num input whose value is the
            // count. With 12 bound items it writes value="12".
            DataBoundLiteralControl literal = new DataBoundLiteralControl(2, 1);
            literal.TemplateControl = this;
            literal.SetStaticString(0, "\r\n</table>\r\n<input type=\"hidden\" id=\"tr_num\" name=\"tr_num\" value=\"");
            literal.SetStaticString(1, "\">\r\n");
            // The count is filled in only when the footer is data-bound, so the literal is empty
            // until DataBind runs.
            literal.DataBinding += new EventHandler(BindRowCountLiteral);
            return literal;
        }

        public void BindRowCountLiteral(object sender, EventArgs e)
        {
            DataBoundLiteralControl literal = (DataBoundLiteralControl)sender;
            // The item count is formatted with the current culture. For counts below 1000 this is
            // plain digits.
            literal.SetDataBoundString(0, Convert.ToString(Repeater1.Items.Count, CultureInfo.CurrentCulture));
        }

        //表尾模板
        private void BuildFooterTemplate(Control container)
        {
            // Children go in order: whitespace, the empty-data row, then the count literal. The
            // literal must come last because it closes the table after the row.
            IParserAccessor parser = container;
            parser.AddParsedSubObject(new LiteralControl("\r\n    "));
            HtmlTableRow emptyRow = __BuildControl__control248();
            parser.AddParsedSubObject(emptyRow);
            DataBoundLiteralControl rowCount = BuildRowCountLiteral();
            parser.AddParsedSubObject(rowCount);
        }

        //数据列表
        private Repeater BuildRepeater1()
        {
            Repeater repeater = new Repeater();
            // The field is assigned before any template is instantiated. Handlers that read
            // Repeater1.Items.Count therefore see this instance.
            Repeater1 = repeater;
            repeater.HeaderTemplate = new CompiledTemplateBuilder(new BuildTemplateMethod(__BuildControl__control14));
            repeater.ItemTemplate = new CompiledTemplateBuilder(new BuildTemplateMethod(__BuildControl__control15));
            // The Repeater calls BuildFooterTemplate each time it creates its footer, which yields
            // a fresh empty-data row and count literal per binding.
            repeater.FooterTemplate = new CompiledTemplateBuilder(new BuildTemplateMethod(BuildFooterTemplate));
            repeater.ID = "Repeater1";
            return repeater;
        }

        //分页控件
        private Wuqi.Webdiyer.AspNetPager BuildAspNetPager1()
        {
            Wuqi.Webdiyer.AspNetPager pager = new Wuqi.Webdiyer.AspNetPager();
            AspNetPager1 = pager;
            // The skin is applied before the explicit settings below, so those settings override
            // anything the skin sets.
            pager.ApplyStyleSheetSkin(this);
            pager.ID = "AspNetPager1";
            pager.CssClass = "paginator";
            pager.CurrentPageButtonClass = "cpb";
            pager.AlwaysShow = true;
            pager.FirstPageText = "首页";
            pager.LastPageText = "尾页";
            pager.NextPageText = "下一页";
            // Each page holds 12 rows. For example, 30 records give 3 pages of 12, 12 and 6.
            pager.PageSize = 12;
            pager.PrevPageText = "上一页";
            pager.ShowCustomInfoSection = Wuqi.Webdiyer.ShowCustomInfoSection.Left;
            pager.CustomInfoTextAlign = HorizontalAlign.Left;
            pager.Width = new Unit(100d, UnitType.Percentage);
            pager.SubmitButtonText = "Go";
            pager.SubmitButtonClass = "submitBtn";
            pager.ShowPageIndexBox = Wuqi.Webdiyer.ShowPageIndexBox.Always;
            // Numbered page links are turned off. With ShowPageIndexBox set to Always, navigation
            // is by first/previous/next/last and the page-number box with its Go button.
            pager.ShowPageIndex = false;
            pager.LayoutType = Wuqi.Webdiyer.LayoutType.Div;
            pager.LoadJs = "jalnevik_funtion()";
            IParserAccessor parser = pager;
            parser.AddParsedSubObject(new LiteralControl(" "));
            // Page changes post back and reach AspNetPager1_PageChanged. Without this
            // subscription, clicking a page would not change the listed data.
            pager.PageChanged += new EventHandler(AspNetPager1_PageChanged);
            return pager;
        }

        //表单
        private HtmlForm BuildForm1()
        {
            HtmlForm form = new HtmlForm();
            form1 = form;
            form.ID = "form1";
            IParserAccessor parser = form;
            // These calls fix the child indices RenderForm1 uses: 0 to 20 are the filter fields,
            // 21 is the Repeater and 22 is the pager. Inserting or removing a call shifts every
            // later index and misplaces the rendered controls.
            parser.AddParsedSubObject(__BuildControlc_flow_id());
            parser.AddParsedSubObject(__BuildControlcCompany());
            parser.AddParsedSubObject(__BuildControlcTrade());
            parser.AddParsedSubObject(__BuildControlclient_status());
            parser.AddParsedSubObject(__BuildControlcType());
            parser.AddParsedSubObject(__BuildControlclient_property());
            parser.AddParsedSubObject(__BuildControlcUser());
            parser.AddParsedSubObject(__BuildControlcUsername());
            parser.AddParsedSubObject(__BuildControlclient_source());
            parser.AddParsedSubObject(__BuildControlarea_innerid());
            parser.AddParsedSubObject(__BuildControlarea_all_code());
            parser.AddParsedSubObject(__BuildControlarea_all_name());
            parser.AddParsedSubObject(__BuildControlcity_all_name());
            parser.AddParsedSubObject(__BuildControlproduct_info());
            parser.AddParsedSubObject(__BuildControlcHomepage());
            parser.AddParsedSubObject(__BuildControlcAddress());
            parser.AddParsedSubObject(__BuildControlhistory_time_start());
            parser.AddParsedSubObject(__BuildControlhistory_time_end());
            parser.AddParsedSubObject(__BuildControlshow_product_info());
            parser.AddParsedSubObject(__BuildControlshow_row());
            parser.AddParsedSubObject(__BuildControlword());
            parser.AddParsedSubObject(BuildRepeater1());
            parser.AddParsedSubObject(BuildAspNetPager1());
            // With a render delegate set, the children appear only where RenderForm1 explicitly
            // renders them.
            form.SetRenderMethodDelegate(new RenderMethod(RenderForm1));
            return form;
        }

        /// <summary>
        /// Base-class string fields are written raw, without encoding. For example,
        /// main_table_display lands inside a style attribute, so it must hold valid CSS text such
        /// as a display rule.
        /// </summary>
        private void RenderForm1(HtmlTextWriter writer, Control container)
        {
            writer.Write("\r\n");
            writer.Write(index_top_content);
            writer.Write("\r\n");
            writer.Write(search_term_up_content);
            writer.Write("\r\n<div id=\"page_content_div\">");
            writer.Write(page_content);
            writer.Write("</div>\r\n<table border=\"1\" width=\"100%\" cellspacing=\"0\" cellpadding=\"0\" bordercolorlight=\"#AAAAAA\" bordercolordark=\"#AAAAAA\" style=\"border-collapse: collapse;");
            writer.Write(main_table_display);
            writer.Write("\" align=\"center\" bgcolor=\"#FFFFFF\">\r\n    <tr>\r\n        <td height=\"24px\" class=\"category\" width=\"9%\" nowrap=\"nowrap\">客户编号：</td>\r\n        <td height=\"24px\" class=\"tdtext\" width=\"16%\" id=\"c_flow_id_td\">\r\n            ");
            // Index 0 is the control built by __BuildControlc_flow_id; each later index follows
            // the order in BuildForm1.
            container.Controls[0].RenderControl(writer);
            writer.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\" width=\"9%\" nowrap=\"nowrap\">客户名称：</td>\r\n        <td height=\"24px\" class=\"tdtext\" width=\"16%\" id=\"cCompany_td\">\r\n            ");
            container.Controls[1].RenderControl(writer);
            writer.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\" width=\"9%\" nowrap=\"nowrap\">所属行业：</td>\r\n        <td height=\"24px\" class=\"tdtext\" width=\"16%\" id=\"cTrade_td\">\r\n            ");
            container.Controls[2].RenderControl(writer);
            writer.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\" width=\"9%\" nowrap=\"nowrap\">客户状态：</td>\r\n        <td height=\"24px\" class=\"tdtext\" width=\"16%\" id=\"client_status_td\">\r\n            ");
            container.Controls[3].RenderControl(writer);
            writer.Write("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td height=\"24px\" class=\"category\" nowrap=\"nowrap\">客户等级：</td>\r\n        <td height=\"24px\" class=\"tdtext\" id=\"cType_td\">\r\n            ");
            container.Controls[4].RenderControl(writer);
            writer.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\" nowrap=\"nowrap\">客户性质：</td>\r\n        <td height=\"24px\" class=\"tdtext\" id=\"client_property_td\">\r\n            ");
            container.Controls[5].RenderControl(writer);
            writer.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\" width=\"9%\" nowrap=\"nowrap\">主业务员：</td>\r\n        <td height=\"24px\" class=\"tdtext\" width=\"16%\" id=\"cUser_td\">\r\n            ");
            container.Controls[6].RenderControl(writer);
            // The clear icon empties both cUsername and cUser, the controls at indices 7 and 6, so
            // the visible name and the stored value are cleared together.
            writer.Write("<img src=\"../images/del_12.gif\" style=\"MARGIN-TOP: 0px; MARGIN-LEFT: -16px;cursor:pointer;\" align=\"absmiddle\" onclick=\"document.form1.cUsername.value='';document.form1.cUser.value='';\" title=\"清除\" alt=\"\" />\r\n            ");
            container.Controls[7].RenderControl(writer);
            writer.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\" nowrap=\"nowrap\">客户来源：</td>\r\n        <td height=\"24px\" class=\"tdtext\" id=\"client_source_td\">\r\n            ");
            container.Controls[8].RenderControl(writer);
            writer.Write("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td height=\"24px\" class=\"category\" nowrap=\"nowrap\">客户区域：</td>\r\n        <td height=\"24px\" class=\"tdtext\" id=\"area_innerid_td\">\r\n            ");
            container.Controls[9].RenderControl(writer);
            writer.Write("\r\n            ");
            container.Controls[10].RenderControl(writer);
            writer.Write("\r\n\t\t\t");
            container.Controls[11].RenderControl(writer);
            // Writes a slice of the page's UTF-8 resource block, given by offset and length,
            // between the area controls at indices 11 and 12.
            WriteUTF8ResourceString(writer, 318, 433, false);
            container.Controls[12].RenderControl(writer);
            writer.Write("\r\n        </td>\r\n        \r\n        <td height=\"24px\" class=\"category\" nowrap=\"nowrap\">所需产品：</td>\r\n        <td height=\"24px\" class=\"tdtext\" id=\"product_info_td\">\r\n            ");
            container.Controls[13].RenderControl(writer);
            writer.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\" nowrap=\"nowrap\">客户网站：</td>\r\n        <td height=\"24px\" class=\"tdtext\" id=\"cHomepage_td\">\r\n            ");
            container.Controls[14].RenderControl(writer);
            writer.Write("\r\n        </td>\r\n    </tr>\r\n    <tr>\r\n        <td height=\"24px\" class=\"category\" nowrap=\"nowrap\">客户地址：</td>\r\n        <td height=\"24px\" class=\"tdtext\" colspan=\"3\" id=\"cAddress_td\">\r\n            ");
            container.Controls[15].RenderControl(writer);
            writer.Write("\r\n        </td>\r\n        <td height=\"24px\" class=\"category\" nowrap=\"nowrap\">最近操作时间：</td>\r\n        <td height=\"24px\" class=\"tdtext\" colspan=\"3\" id=\"history_time_td\">\r\n            ");
            container.Controls[16].RenderControl(writer);
            // The date icon opens the date picker for history_time_start only. The end field at
            // index 17 follows the 至 separator.
            writer.Write("<img src=\"../images/date_16.gif\" style=\"MARGIN-TOP: 0px; MARGIN-LEFT: -18px;cursor:pointer;\" align=\"absmiddle\" onclick=\"SelectDate(document.getElementById('history_time_start'));\" alt=\"\" />至");
            container.Controls[17].RenderControl(writer);
            WriteUTF8ResourceString(writer, 751, 451, false);
            container.Controls[18].RenderControl(writer);
            writer.Write("按产品查询\r\n        </td>\r\n        <td nowrap=\"nowrap\" align=\"right\" style=\"padding-right:10px;\">\r\n            显示");
            container.Controls[19].RenderControl(writer);
            WriteUTF8ResourceString(writer, 1202, 511, false);
            // The two button strings come from the base class and are written as-is into the
            // right-hand cell.
            writer.Write(button_client_management_weixin_group);
            writer.Write("\r\n            ");
            writer.Write(button_batch_change_cUsername);
            writer.Write("\r\n            <input type=\"hidden\" id=\"client_id\" name=\"client_id\" value=\"\" />  \r\n            <input type=\"hidden\" id=\"client_code\" name=\"client_code\" value=\"\" />  \r\n            ");
            // Index 20 is the control built by __BuildControlword, placed after the two empty
            // hidden inputs client_id and client_code.
            container.Controls[20].RenderControl(writer);
            writer.Write("\r\n        </td>\r\n    </tr>\r\n</table>\r\n");
            writer.Write(search_term_down_content);
            writer.Write("\r\n");
            writer.Write(search_result_up_content);
            writer.Write("\r\n\r\n");
            // Index 21 is the results Repeater. Its footer closes the results table and emits the
            // tr_num hidden input.
            container.Controls[21].RenderControl(writer);
            writer.Write("\r\n<table cellpadding=\"0\" cellspacing=\"0\" align=\"right\" width=\"100%\" class=\"border\"> <tr> <td align=\"left\"> ");
            // Index 22 is the pager, wrapped in its own full-width table.
            container.Controls[22].RenderControl(writer);
            writer.Write(" </td> </tr> </table>\r\n");
            writer.Write(search_result_down_content);
            writer.Write("\r\n");
        }

        //加载提示
        private HtmlGenericControl BuildSpanCloseLoading()
        {
            HtmlGenericControl span = new HtmlGenericControl("span");
            // The span is kept in the span_close_loading field so code in the base class can reach
            // it by reference.
            span_close_loading = span;
            span.ID = "span_close_loading";
            return span;
        }

        private void BuildControlTree(mis_crm_client_management_aspx page)
        {
            // Culture is initialized before any child is built, so controls created below see the
            // page culture.
            InitializeCulture();
            IParserAccessor parser = page;
            // The form becomes child 0 and the span child 1. RenderPage relies on these two
            // indices.
            parser.AddParsedSubObject(BuildForm1());
            parser.AddParsedSubObject(BuildSpanCloseLoading());
            page.SetRenderMethodDelegate(new RenderMethod(RenderPage));
        }

        /// <summary>
        /// Writes the page shell and scripts around the form. javascript_submit is emitted twice,
        /// each time after a different resource slice, so both script positions receive the same
        /// text.
        /// </summary>
        private void RenderPage(HtmlTextWriter writer, Control container)
        {
            WriteUTF8ResourceString(writer, 1713, 991, false);
            writer.Write(javascript_submit);
            WriteUTF8ResourceString(writer, 2704, 794, false);
            writer.Write(javascript_submit);
            WriteUTF8ResourceString(writer, 3498, 2685, false);
            // The form, with all filters, results and the pager, renders here, between resource
            // slices of page markup.
            container.Controls[0].RenderControl(writer);
            WriteUTF8ResourceString(writer, 6183, 308, false);
            writer.Write(replace_default_control);
            // The // text is emitted inside the script block as JavaScript comments. The field
            // that follows it is written into the script unchanged.
            writer.Write("\r\n\t//循环数据源字段 \r\n\t");
            writer.Write(repeat_data_soruce_filed);
            writer.Write("\r\n    //替换自定义时间字段\r\n\t");
            writer.Write(JS_load_custum_filed_value);
            writer.Write("\r\n\t//执行自动执行JS\r\n\ttry{");
            // javascript_auto runs inside try with an empty catch, so an error in it does not stop
            // the script that follows.
            writer.Write(javascript_auto);
            writer.Write("}catch(err){};\r\n    //执行表体JS\r\n    try{");
            writer.Write(javascript_text);
            WriteUTF8ResourceString(writer, 6491, 571, false);
            writer.Write(JS_load_col_js_function);
            writer.Write("\r\n</script>\r\n");
            container.Controls[1].RenderControl(writer);
            // The hidden iframe loads out_excel.aspx as soon as the page is displayed.
            writer.Write("\r\n<iframe width=\"0\" height=\"0\" src=\"out_excel.aspx\" id=\"hidden_iframe2\" name=\"hidden_iframe2\" style=\"display:none;\" border=\"0\"></iframe>\r\n</body>\r\n</html>");
        }

        protected override void FrameworkInitialize()
        {
            base.FrameworkInitialize();
            // Sets the resource block that every WriteUTF8ResourceString offset and length refers
            // to. It has to be set before the page renders.
            SetStringResourcePointer(__stringResource, 0);
            BuildControlTree(this);
            // Registers the listed files as dependencies of this page.
            AddWrappedFileDependencies(__fileDependencies);
            // Turns on validation of form, query string and cookie values. Reading a value that
            // contains markup-like input then throws HttpRequestValidationException.
            Request.ValidateInput();
        }

        public override int GetTypeHashCode()
        {
            // Returns a fixed number, the same for every instance of this page type.
            return 1016417740;
        }
    }
}
