/*
 * Supports change logs. fileArr reads a table's column names and comments from the catalogs of
 * both the US and HT databases. fileWrite copies the listed fields from a record into a shared
 * object. RzObjWrite clones that shared object into one entry per changed field, adding the
 * field's caption and its old and new values.
 */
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
            if (ConfigSetting._providerName != "MySql.Data.MySqlClient")
            {
                // SQL Server:两库的 sys.columns,注释为 MS_Description 扩展属性
                string sqlServer = "";
                foreach (string dbname in new[] { ConfigSetting._US, ConfigSetting._HT })
                {
                    // Builds one select per database and joins them with union all; the outer
                    // query sorts by column_id. A database that lacks the table gets null from
                    // object_id and adds no rows.
                    sqlServer += (sqlServer == "" ? "" : " union all ") + "select c.column_id,c.name as field,cast(ep.value as nvarchar(max)) as caption from " + dbname + ".sys.columns c";
                    if (zj == "1")
                    {
                        // Inner joins to the primary-key index keep only the key columns.
                        sqlServer += " join " + dbname + ".sys.indexes i on i.object_id=c.object_id and i.is_primary_key=1 join " + dbname + ".sys.index_columns ic on ic.object_id=i.object_id and ic.index_id=i.index_id and ic.column_id=c.column_id";
                    }
                    sqlServer += " left join " + dbname + ".sys.extended_properties ep on ep.class=1 and ep.major_id=c.object_id and ep.minor_id=c.column_id and ep.name='MS_Description' where c.object_id=object_id('" + dbname + ".dbo.'+@p0)";
                }
                return DbHelper.QueryArr("select field,caption from (" + sqlServer + ") t order by column_id", tbname);
            }
            string sql = "select COLUMN_NAME as field,COLUMN_COMMENT as caption from information_schema.COLUMNS where TABLE_SCHEMA in (@p0,@p1) and TABLE_NAME=@p2";
            if (zj == "1")
            {
                sql += " and COLUMN_KEY='PRI'";
            }
            // The two schema names and the table name go in as @p0 to @p2.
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
                // A field that record lacks is set to null in pub.
                pub[field] = record[field];
            }
        }

        /// <summary>
        /// 一个字段的变更日志
        /// </summary>
        public static JObject RzObjWrite(string field, JArray files, object oldValue, object newValue, JObject pub, string dwid)
        {
            // Cloning keeps each entry separate from pub and from the other entries made from it.
            JObject rz = (JObject)pub.DeepClone();
            rz["field"] = field;
            // The caption is null when field is not in files.
            rz["caption"] = files.Where(f => (string)f["field"] == field).Select(f => (string)f["caption"]).FirstOrDefault();
            rz["oldvalue"] = new JValue(oldValue);
            rz["newvalue"] = new JValue(newValue);
            rz["dwid"] = dwid;
            return rz;
        }
    }
}
