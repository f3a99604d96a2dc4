/*
 * Normalizes a date or date-time string to yyyy-MM-dd, trying three cultures in turn and dropping
 * the time of day.
 */
using System;
using System.Globalization;

namespace DateFormatNameSpace
{
    /// <summary>
    /// 时间格式：去掉多余的时分秒，返回 yyyy-MM-dd；无法识别的返回 ""
    /// </summary>
    public class DateFormat
    {
        public string GetDateFormat(string value)
        {
            if (value == null) return "";
            DateTime d;
            string v = value.Trim();
            // Tries the server culture, then the invariant one, then zh-CN, and the first that
            // parses wins, so for an ambiguous string the server culture decides.
            if (DateTime.TryParse(v, CultureInfo.CurrentCulture, DateTimeStyles.None, out d)
                || DateTime.TryParse(v, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)
                || DateTime.TryParse(v, new CultureInfo("zh-CN"), DateTimeStyles.None, out d))
            {
                // The invariant culture keeps ASCII digits and hyphen separators whatever the
                // server culture is.
                return d.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
            }
            return "";
        }
    }
}
