/*
 * Turns a global setting, read through AllAroundinfo, into a show/hide flag for a module.
 */
using System;

namespace CellPopedomNameSpace
{
    /// <summary>
    /// 模块开关：读取全局设置 all_around_information(cellId).info_content_n，
    /// 设为“否”或 0 时返回 1（不显示该模块），否则返回 0（显示）
    /// </summary>
    public class CellPopedom
    {
        public int GetCell(string cellId, string n)
        {
            int id;
            int column;
            // Arguments that are not numbers give 0, the same as showing the module; GetCell("x",
            // "3") gives 0.
            if (!int.TryParse(cellId, out id) || !int.TryParse(n, out column)) return 0;
            string value = new AllAroundinfoNameSpace.AllAroundinfo().Get_allaroundinfo(id, column).Trim();
            // Only an exact "否" or "0" after trimming hides the module; a missing row reads "" and
            // so shows it.
            if (value == "否" || value == "0") return 1;
            return 0;
        }
    }
}
