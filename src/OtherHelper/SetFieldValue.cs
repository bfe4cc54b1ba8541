/*
 * Turns a value into SQL literal text. null becomes null, strings are quoted with inner quotes
 * doubled (O'Neil becomes 'O''Neil'), and dates become quoted invariant timestamps. Booleans
 * become 1 or 0, and anything else goes through invariant Convert.ToString.
 */
using System;
using System.Globalization;

namespace OtherHelper
{
    /// <summary>
    /// 把实体的值写成可直接拼入sql的字面量
    /// </summary>
    public static class SetFieldValue
    {
        public static string GetStringFieldValue(object value)
        {
            switch (value)
            {
                case null:
                    return "null";
                case string text:
                    text = text.Replace("'", "''");
                    if (DBCore.ConfigSetting._providerName == "MySql.Data.MySqlClient")
                    {
                        // MySql reads a backslash in a string as an escape, so it is doubled: a\b
                        // becomes 'a\\b'.
                        text = text.Replace("\\", "\\\\");
                    }
                    return "'" + text + "'";
                case DateTime date:
                    return "'" + date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "'";
                case bool flag:
                    return flag ? "1" : "0";
                default:
                    return Convert.ToString(value, CultureInfo.InvariantCulture);
            }
        }
    }
}
