/*
 * Reads one setting cell, column info_content_n of the all_around_information row whose interid
 * matches, and returns it as text or "" when nothing comes back.
 */
using System;
using System.Data;

namespace AllAroundinfoNameSpace
{
    /// <summary>
    /// 全局设置：读取 all_around_information 中 interid 行的 info_content_n，无记录返回 ""
    /// </summary>
    public class AllAroundinfo
    {
        public string Get_allaroundinfo(int interid, int n)
        {
            DbConnNameSpace.DbConn conn = new DbConnNameSpace.DbConn();
            // n picks the column by name, so Get_allaroundinfo(100, 2) reads info_content_2.
            DataSet ds = conn.GetDataSet("select info_content_" + n + " from all_around_information where interid='" + interid + "'", "infoTable");
            DataTable dt = ds.Tables["infoTable"];
            // GetDataSet gives no table when the query fails, so a column number that does not
            // exist also ends here with "".
            if (dt == null || dt.Rows.Count == 0) return "";
            return dt.Rows[0][0].ToString();
        }
    }
}
