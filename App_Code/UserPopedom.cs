/*
 * Finds the permission level a user holds for one function code. It first reads the user's
 * position and assist positions from userinf. It then scans every popedom_user row for that code
 * and keeps the highest popedom among rows granted to the user name, the position or one of the
 * assist positions. Get_userpopedom does the same for the name in the login cookie.
 */
using System;
using System.Data;
using System.Web;

namespace UserPopedomNameSpace
{
    /// <summary>
    /// 权限函数类：根据功能点编号获取用户权限
    /// popedom_user(username, position_inner_id, Y_InterID, popedom)：授权给用户本人或其岗位/协助岗位（userinf）
    /// 返回授予的 popedom 值（>=1 有权限），无则 0
    /// </summary>
    public class UserPopedom
    {
        /// <summary>
        /// 当前登录用户（cookie oabusyusername）的权限
        /// </summary>
        public int Get_userpopedom(string code)
        {
            HttpCookie cookie = HttpContext.Current.Request.Cookies["oabusyusername"];
            if (cookie == null || cookie.Value + "CS" == "CS") return 0;
            return AppGet_userpopedom(cookie.Value, code);
        }

        /// <summary>
        /// 指定用户的权限
        /// </summary>
        public int AppGet_userpopedom(string username, string code)
        {
            // A null or empty name or code gives 0 without a query.
            if (username + "CS" == "CS" || code + "CS" == "CS") return 0;
            string u = username.Replace("'", "''");
            string c = code.Replace("'", "''");
            DbConnNameSpace.DbConn conn = new DbConnNameSpace.DbConn();

            // 用户的岗位和协助岗位
            string position = "";
            string assist = "";
            DataSet dsUser = conn.GetDataSet("select position_inner_id, assist_position_inner_id from userinf where username='" + u + "'", "userTable");
            DataTable dtUser = dsUser.Tables["userTable"];
            // An unknown user keeps empty positions, so only rows naming the user directly can
            // match.
            if (dtUser != null && dtUser.Rows.Count > 0)
            {
                position = dtUser.Rows[0]["position_inner_id"].ToString().Trim();
                assist = dtUser.Rows[0]["assist_position_inner_id"].ToString().Trim();
            }

            int result = 0;
            DataSet ds = conn.GetDataSet("select username, position_inner_id, popedom from popedom_user where Y_InterID='" + c + "'", "popedomTable");
            DataTable dt = ds.Tables["popedomTable"];
            // A failed query gives no table and so 0; an empty table also ends at 0.
            if (dt == null) return 0;
            foreach (DataRow row in dt.Rows)
            {
                string rowUser = row["username"].ToString().Trim();
                string rowPosition = row["position_inner_id"].ToString().Trim();
                // Names compare ignoring case and surrounding spaces, positions exactly. A row
                // with an empty position never matches on position, so a user without a position
                // gains nothing from it.
                bool match = string.Equals(rowUser, username.Trim(), StringComparison.OrdinalIgnoreCase)
                    || (rowPosition != "" && rowPosition == position)
                    || (rowPosition != "" && IsInList(rowPosition, assist));
                if (!match) continue;
                int p;
                // Values that are not integers are skipped, and the highest value wins: matching
                // rows holding 1 and 3 give 3.
                if (int.TryParse(row["popedom"].ToString(), out p) && p > result) result = p;
            }
            return result;
        }

        // 协助岗位可能是逗号分隔的多个岗位
        private bool IsInList(string value, string list)
        {
            // With assist "12, 15", the value 15 matches because each item is trimmed.
            if (list == "") return false;
            foreach (string item in list.Split(','))
            {
                if (item.Trim() == value) return true;
            }
            return false;
        }
    }
}
