/*
 * Reads dbsettings.json from the application base directory once, in the static constructor. Its
 * four strings become public static fields, which DbHelper, DbWrite and SetFieldValue read.
 */
using System;
using System.IO;
using Newtonsoft.Json.Linq;

namespace DBCore
{
    /// <summary>
    /// 数据库设置:读取与类库一同发布的 dbsettings.json
    /// </summary>
    public static class ConfigSetting
    {
        /// <summary>
        /// 数据提供程序:MySql.Data.MySqlClient 或 System.Data.SqlClient
        /// </summary>
        public static string _providerName;
        public static string _connectionString;
        /// <summary>
        /// 用户库名
        /// </summary>
        public static string _US;
        /// <summary>
        /// 后台库名
        /// </summary>
        public static string _HT;

        static ConfigSetting()
        {
            // A missing file or bad JSON throws here, and the caller sees it as a
            // TypeInitializationException on first use. A missing key leaves its field null.
            JObject settings = JObject.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "dbsettings.json")));
            _providerName = (string)settings["providerName"];
            _connectionString = (string)settings["connectionString"];
            _US = (string)settings["US"];
            _HT = (string)settings["HT"];
        }
    }
}
