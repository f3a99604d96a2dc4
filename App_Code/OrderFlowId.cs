/*
 * Hands out numeric ids made from the local clock to the millisecond, times 100. The last id
 * issued is kept in a static field under a lock, so ids within the process never repeat or go
 * down.
 */
using System;

namespace OrderFlowIdNameSpace
{
    /// <summary>
    /// 新记录编号：yyyyMMddHHmmssfff + 两位序号，共 19 位数字（不超过 20 位，也放得进 bigint），递增不重复
    /// </summary>
    public class OrderFlowId
    {
        private static readonly object locker = new object();
        private static long lastId = 0;

        private static long NextCandidate()
        {
            long id = long.Parse(DateTime.Now.ToString("yyyyMMddHHmmssfff")) * 100;
            // When the clock has not moved on, or has gone back, the id is last + 1, so two calls
            // in the same millisecond end in 00 and 01.
            if (id <= lastId) id = lastId + 1;
            return id;
        }

        /// <summary>
        /// 取得表 tableName 的新编号（已占用）
        /// </summary>
        public string Get_flow_id(string username, string tableName)
        {
            lock (locker)
            {
                lastId = NextCandidate();
                return lastId.ToString();
            }
        }

        /// <summary>
        /// 预览下一个编号（不占用）
        /// </summary>
        public string Get_max_flow_id(string tableName)
        {
            lock (locker)
            {
                // The candidate is not stored, so a following Get_flow_id can return the same
                // value.
                return NextCandidate().ToString();
            }
        }
    }
}
