/*
 * Normalizes numeric text for display and gives "0" for anything that does not parse.
 */
using System;
using System.Globalization;

namespace ZeroFormatNamespace
{
    /// <summary>
    /// 字符转成数字（数据格式化）；如果非数字，则显示 0；去掉小数末尾多余的 0（12.5000 → 12.5）
    /// </summary>
    public class ZeroFormat
    {
        public string GetZeroFormat(string value)
        {
            if (value == null) return "0";
            string v = value.Trim();
            if (v == "") return "0";
            decimal d;
            if (!decimal.TryParse(v, NumberStyles.Number, CultureInfo.InvariantCulture, out d)) return "0";
            // Up to 28 optional decimals drop trailing zeros: "12.5000" gives "12.5", "3.00" gives
            // "3", and "1,200" gives "1200".
            return d.ToString("0.############################", CultureInfo.InvariantCulture);
        }
    }
}
