using System.Linq;
using Newtonsoft.Json.Linq;

namespace DBCore
{
    /// <summary>
    /// 数据变更日志
    /// </summary>
    public static class DbWrite
    {
        /// <summary>
        /// 表的字段 [{field, caption}],caption 为字段注释;zj 为 "1" 时只取主键字段
        /// </summary>
        public static JArray fileArr(string tbname, string zj = null)
        {
            string sql = "select COLUMN_NAME as field,COLUMN_COMMENT as caption from information_schema.COLUMNS where TABLE_SCHEMA in (@p0,@p1) and TABLE_NAME=@p2";
            if (zj == "1")
            {
                sql += " and COLUMN_KEY='PRI'";
            }
            return DbHelper.QueryArr(sql + " order by ORDINAL_POSITION", ConfigSetting._US, ConfigSetting._HT, tbname);
        }

        /// <summary>
        /// 把记录中所列字段的值写入日志公共部分
        /// </summary>
        public static void fileWrite(JObject pub, JObject record, JArray files)
        {
            foreach (JToken file in files)
            {
                string field = (string)file["field"];
                pub[field] = record[field];
            }
        }

        /// <summary>
        /// 一个字段的变更日志
        /// </summary>
        public static JObject RzObjWrite(string field, JArray files, object oldValue, object newValue, JObject pub, string dwid)
        {
            JObject rz = (JObject)pub.DeepClone();
            rz["field"] = field;
            rz["caption"] = files.Where(f => (string)f["field"] == field).Select(f => (string)f["caption"]).FirstOrDefault();
            rz["oldvalue"] = new JValue(oldValue);
            rz["newvalue"] = new JValue(newValue);
            rz["dwid"] = dwid;
            return rz;
        }
    }
}
