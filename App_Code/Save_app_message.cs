/*
 * Records one notice per user name in crm_file_brower_log and sends all the rows as one batch
 * through DbConn.ExecSQL.
 */
using System;

namespace Save_app_messageNamespace
{
    /// <summary>
    /// 数据写进 app 消息：每个用户一条未读提醒，写入 crm_file_brower_log
    /// </summary>
    public class Save_app_message
    {
        public void Insert_crm_file_brower_log(string type, string fileId, string usernames)
        {
            // null + "CS" is also "CS", so this returns on null as well as on empty input.
            if (usernames + "CS" == "CS") return;
            string t = (type ?? "").Replace("'", "''");
            string f = (fileId ?? "").Replace("'", "''");
            string sql = "";
            foreach (string name in usernames.Split(','))
            {
                string u = name.Trim();
                // Blank entries are skipped, so " a,,b " yields two rows.
                if (u == "") continue;
                // Single quotes are doubled so each value stays one SQL string literal.
                sql += "insert into crm_file_brower_log (file_type, file_id, username, brower_status, add_time) values ('" + t + "','" + f + "','" + u.Replace("'", "''") + "',0,getdate());";
            }
            if (sql != "") new DbConnNameSpace.DbConn().ExecSQL(sql);
        }
    }
}
