// 代替商业分页控件 AspNetPager（Wuqi.Webdiyer.AspNetPager，程序集 AspNetPager）：
// NuGet 上没有该控件，这里只实现页面用到的属性、枚举和 PageChanged 事件。
// 页码链接和“Go”跳页框都通过页面的 __doPostBack 回发，回发后设置 CurrentPageIndex 并引发 PageChanged。
using System;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace Wuqi.Webdiyer
{
    public enum ShowCustomInfoSection
    {
        Never,
        Left,
        Right
    }

    public enum ShowPageIndexBox
    {
        Never,
        Auto,
        Always
    }

    public enum LayoutType
    {
        Div,
        Table
    }

    public class PageChangingEventArgs : CancelEventArgs
    {
        private readonly int newPageIndex;

        public PageChangingEventArgs(int newPageIndex)
        {
            this.newPageIndex = newPageIndex;
        }

        public int NewPageIndex
        {
            get { return newPageIndex; }
        }
    }

    public delegate void PageChangingEventHandler(object src, PageChangingEventArgs e);

    [ToolboxData("<{0}:AspNetPager runat=server></{0}:AspNetPager>")]
    public class AspNetPager : WebControl, IPostBackEventHandler, INamingContainer
    {
        public event EventHandler PageChanged;
        public event PageChangingEventHandler PageChanging;

        public AspNetPager() : base(HtmlTextWriterTag.Div)
        {
        }

        // ---- 保存在 ViewState 中的分页状态 ----

        public int CurrentPageIndex
        {
            get
            {
                object o = ViewState["CurrentPageIndex"];
                int index = o == null ? 1 : (int)o;
                if (index > PageCount) index = PageCount;
                if (index < 1) index = 1;
                return index;
            }
            set { ViewState["CurrentPageIndex"] = value; }
        }

        public int RecordCount
        {
            get { object o = ViewState["RecordCount"]; return o == null ? 0 : (int)o; }
            set { ViewState["RecordCount"] = value < 0 ? 0 : value; }
        }

        public int PageSize
        {
            get { object o = ViewState["PageSize"]; return o == null ? 10 : (int)o; }
            set { ViewState["PageSize"] = value < 1 ? 1 : value; }
        }

        public int PageCount
        {
            get
            {
                if (RecordCount == 0) return 1;
                return (RecordCount + PageSize - 1) / PageSize;
            }
        }

        // ---- 外观 ----

        public bool AlwaysShow
        {
            get { object o = ViewState["AlwaysShow"]; return o != null && (bool)o; }
            set { ViewState["AlwaysShow"] = value; }
        }

        public string CustomInfoHTML
        {
            get { object o = ViewState["CustomInfoHTML"]; return o == null ? "" : (string)o; }
            set { ViewState["CustomInfoHTML"] = value; }
        }

        public string CurrentPageButtonClass { get; set; }
        public string FirstPageText { get; set; } = "&lt;&lt;";
        public string LastPageText { get; set; } = "&gt;&gt;";
        public string NextPageText { get; set; } = "&gt;";
        public string PrevPageText { get; set; } = "&lt;";
        public ShowCustomInfoSection ShowCustomInfoSection { get; set; } = ShowCustomInfoSection.Never;
        public HorizontalAlign CustomInfoTextAlign { get; set; } = HorizontalAlign.NotSet;
        public string SubmitButtonText { get; set; } = "Go";
        public string SubmitButtonClass { get; set; }
        public ShowPageIndexBox ShowPageIndexBox { get; set; } = ShowPageIndexBox.Auto;
        public bool ShowPageIndex { get; set; } = true;
        public LayoutType LayoutType { get; set; } = LayoutType.Div;
        public int NumericButtonCount { get; set; } = 10;
        /// <summary>页面设置的附加脚本（原控件外的属性，079 用到），原样输出</summary>
        public string LoadJs { get; set; }

        // ---- 回发处理 ----

        public void RaisePostBackEvent(string eventArgument)
        {
            int index;
            if (!int.TryParse(eventArgument, NumberStyles.Integer, CultureInfo.InvariantCulture, out index))
            {
                // Go 框：从表单取输入的页码
                string box = Page != null ? Page.Request.Form[UniqueID + "_input"] : null;
                if (!int.TryParse(box, out index)) return;
            }
            if (index > PageCount) index = PageCount;
            if (index < 1) index = 1;

            PageChangingEventArgs args = new PageChangingEventArgs(index);
            if (PageChanging != null)
            {
                PageChanging(this, args);
                if (args.Cancel) return;
            }
            CurrentPageIndex = index;
            if (PageChanged != null) PageChanged(this, EventArgs.Empty);
        }

        // ---- 输出 ----

        protected override void OnPreRender(EventArgs e)
        {
            base.OnPreRender(e);
            // 确保页面输出 __doPostBack 脚本
            if (Page != null) Page.ClientScript.GetPostBackEventReference(this, "");
        }

        /// <summary>
        /// Only id, class and width are written here, and base is not called, so Height, Style,
        /// ToolTip, disabled state and entries of Attributes set on the control are not rendered,
        /// unlike WebControl's own AddAttributesToRender.
        /// </summary>
        protected override void AddAttributesToRender(HtmlTextWriter writer)
        {
            writer.AddAttribute(HtmlTextWriterAttribute.Id, ClientID);
            if (!string.IsNullOrEmpty(CssClass)) writer.AddAttribute(HtmlTextWriterAttribute.Class, CssClass);
            if (!Width.IsEmpty) writer.AddStyleAttribute(HtmlTextWriterStyle.Width, Width.ToString(CultureInfo.InvariantCulture));
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (Page != null) Page.VerifyRenderingInServerForm(this);
            if (PageCount <= 1 && !AlwaysShow) return;
            base.Render(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            int pageCount = PageCount;
            int current = CurrentPageIndex;

            StringBuilder sb = new StringBuilder();
            if (ShowCustomInfoSection == ShowCustomInfoSection.Left) sb.Append(CustomInfo());

            sb.Append("<div class=\"pager_links\">");
            sb.Append(PageLink(1, FirstPageText, current > 1));
            sb.Append(PageLink(current - 1, PrevPageText, current > 1));
            if (ShowPageIndex)
            {
                int count = NumericButtonCount < 1 ? 10 : NumericButtonCount;
                int start = Math.Max(1, current - count / 2);
                int end = Math.Min(pageCount, start + count - 1);
                start = Math.Max(1, end - count + 1);
                for (int i = start; i <= end; i++)
                {
                    if (i == current)
                    {
                        sb.Append("<span");
                        if (!string.IsNullOrEmpty(CurrentPageButtonClass)) sb.Append(" class=\"" + HttpUtility.HtmlAttributeEncode(CurrentPageButtonClass) + "\"");
                        sb.Append(">" + i + "</span> ");
                    }
                    else
                    {
                        sb.Append(PageLink(i, i.ToString(CultureInfo.InvariantCulture), true));
                    }
                }
            }
            sb.Append(PageLink(current + 1, NextPageText, current < pageCount));
            sb.Append(PageLink(pageCount, LastPageText, current < pageCount));
            sb.Append("</div>");

            if (ShowPageIndexBox == ShowPageIndexBox.Always || (ShowPageIndexBox == ShowPageIndexBox.Auto && pageCount > NumericButtonCount))
            {
                string inputName = UniqueID + "_input";
                sb.Append("<span class=\"pager_box\"><input type=\"text\" name=\"" + HttpUtility.HtmlAttributeEncode(inputName)
                    + "\" id=\"" + ClientID + "_input\" value=\"" + current + "\" size=\"3\" /> ");
                sb.Append("<input type=\"button\" value=\"" + HttpUtility.HtmlAttributeEncode(SubmitButtonText ?? "Go") + "\"");
                if (!string.IsNullOrEmpty(SubmitButtonClass)) sb.Append(" class=\"" + HttpUtility.HtmlAttributeEncode(SubmitButtonClass) + "\"");
                sb.Append(" onclick=\"" + HttpUtility.HtmlAttributeEncode(Page.ClientScript.GetPostBackEventReference(this, "go")) + "\" /></span>");
            }

            if (ShowCustomInfoSection == ShowCustomInfoSection.Right) sb.Append(CustomInfo());
            if (!string.IsNullOrEmpty(LoadJs)) sb.Append("<script type=\"text/javascript\">" + LoadJs + "</script>");
            writer.Write(sb.ToString());
        }

        private string CustomInfo()
        {
            string align = CustomInfoTextAlign == HorizontalAlign.NotSet ? "" : " style=\"text-align:" + CustomInfoTextAlign.ToString().ToLowerInvariant() + "\"";
            return "<div class=\"pager_info\"" + align + ">" + CustomInfoHTML + "</div>";
        }

        // 可点击的页码链接（不可用时只输出文字）
        private string PageLink(int index, string text, bool enabled)
        {
            if (!enabled || index < 1) return "<span class=\"disabled\">" + text + "</span> ";
            string href = Page.ClientScript.GetPostBackClientHyperlink(this, index.ToString(CultureInfo.InvariantCulture));
            return "<a href=\"" + HttpUtility.HtmlAttributeEncode(href) + "\">" + text + "</a> ";
        }
    }
}
