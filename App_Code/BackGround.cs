/*
 * Builds the HTML pieces of a back-office page: a title bar, then a search box and a result box.
 * Each box comes as an opening part and a closing part, and the page writes its own markup between
 * them. Arguments are inserted as given, so they may carry markup.
 */
using System;

namespace BackGroundNameSpace
{
    /// <summary>
    /// 桌面类：后台页面的标题栏、查询条件框、查询结果框的 HTML 片段
    /// </summary>
    public class BackGround
    {
        /// <summary>
        /// 页面标题和当前位置（position 已含 HTML 实体，原样输出）
        /// </summary>
        public string Index_top(string title, string position, string code, string a4, string a5)
        {
            return "<div class=\"index_top\"><span class=\"index_top_title\">" + title + "</span>&nbsp;&nbsp;<span class=\"index_top_position\">" + position + "</span></div>";
        }

        /// <summary>
        /// 查询条件上部
        /// </summary>
        public string Search_term_up(string title)
        {
            // Opens two divs that Search_term_down closes, so the two calls must be made as a pair
            // with the search controls written between them.
            return "<div class=\"search_term\"><div class=\"search_term_title\">" + title + "</div><div class=\"search_term_content\">";
        }

        /// <summary>
        /// 查询条件下部
        /// </summary>
        public string Search_term_down()
        {
            return "</div></div>";
        }

        /// <summary>
        /// 查询结果上部（rightHtml：标题右侧的按钮）
        /// </summary>
        public string Search_result_up(string title, string rightHtml)
        {
            // rightHtml goes before the title span inside the title div, so buttons come first in
            // source order; Search_result_down closes the two divs still open.
            return "<div class=\"search_result\"><div class=\"search_result_title\">" + rightHtml + "<span>" + title + "</span></div><div class=\"search_result_content\">";
        }

        /// <summary>
        /// 查询结果下部
        /// </summary>
        public string Search_result_down()
        {
            return "</div></div>";
        }
    }
}
