/*
 * Builds and runs SQL text for the sj_yw_yhzcjl table in the database named by ConfigSetting._US,
 * and maps its rows to UserRegistrationRecord. Rows with zt = 0 are the live ones: the key lookup,
 * the filtered list, the existence check, the update's where clause and the insert-or-update check
 * all filter on it. Deletion sets zt to 1 through the update path and never issues a delete
 * statement. The two private builders make all insert and update text for the executing methods,
 * the string-returning methods and the insert-or-update helpers, so a column change belongs there
 * and in both GetModel mappers. The log helpers compare a record with its stored live row, so they
 * must run before that row is changed.
 */
using CoreModels; // 实体命名空间
using db; // 实体命名空间
using DBCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OtherHelper;
using System;
using System.Data;
using System.Data.Common;
using System.Collections;
using System.Collections.Generic;
using System.Text;
namespace DbSql
{
    // 此文件中包括了增删改查的公用函数及返回新增、更新sql语句的方法，批量更新数据库时可使用DbHelper.ExecuteSqlTran方法批量操作
    public class UserRegistrationRecordRepository
    {


        #region 内部方法不暴露，作为公用的程序ExecuteReader,ExecuteNonQuery,ExecuteDataSet,ExecuteScalar 中取sql语句的函数

        /// <summary>
        /// 转义拼入sql字符串中的值（单引号，MySql 下同时转义反斜杠）
        /// </summary>
        private static string SqlValue(string value)
        {
            // A null value becomes an empty string, so a null key is compared with '' in the
            // lookups rather than with SQL NULL.
            if (value == null)
            {
                return string.Empty;
            }
            string escaped = value;
            // Only the MySql provider treats a backslash as an escape character inside a string
            // literal, so backslashes are doubled for it alone; for example a\b becomes a\\b.
            if (ConfigSetting._providerName == "MySql.Data.MySqlClient")
            {
                escaped = escaped.Replace("\\", "\\\\");
            }
            // Every provider gets doubled single quotes, so O'Brien becomes O''Brien and stays
            // inside the surrounding quotes that the callers add.
            return escaped.Replace("'", "''");
        }

        /// <summary>
        /// 返回新增的sql语句
        /// </summary>
        private static string AddSqlForValue(UserRegistrationRecord model)
        {
            StringBuilder strSql = new StringBuilder();
            // Column order here must match the order of the values appended below, because the
            // insert lists them by position.
            strSql.Append("insert into " + ConfigSetting._US + ".dbo.sj_yw_yhzcjl(");
            strSql.Append("yhid,zcid,zcrq,zcr,zcrid,zcyhid,y_xlh,x_xlh,bz,dwid,zt,last_modified");
            strSql.Append(")");
            strSql.Append(" values(");
            // Unlike the lookups, the values here are not passed through SqlValue; their quoting
            // and formatting come from SetFieldValue.GetStringFieldValue.
            strSql.Append(SetFieldValue.GetStringFieldValue(model.yhid)); //带引号“”
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.zcid)); //带引号“”
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.zcrq)); //日期
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.zcr)); //带引号“”
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.zcrid)); //带引号“”
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.zcyhid)); //带引号“”
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.y_xlh)); //带引号“”
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.x_xlh)); //带引号“”
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.bz)); //带引号“”
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.dwid)); //带引号“”
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.zt)); //带引号“”
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.last_modified)); //日期
            strSql.Append(")");
            return strSql.ToString();
        }

        /// <summary>
        /// 返回更新的sql语句
        /// </summary>
        private static string UpdateSqlForValue(UserRegistrationRecord model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update " + ConfigSetting._US + ".dbo.sj_yw_yhzcjl set ");
            // Only the non-key columns are set; yhid and zcid appear only in the where clause, so
            // an update can never change a record's key.
            strSql.Append("zcrq = " + SetFieldValue.GetStringFieldValue(model.zcrq) + "");
            strSql.Append(",zcr = " + SetFieldValue.GetStringFieldValue(model.zcr) + "");
            strSql.Append(",zcrid = " + SetFieldValue.GetStringFieldValue(model.zcrid) + "");
            strSql.Append(",zcyhid = " + SetFieldValue.GetStringFieldValue(model.zcyhid) + "");
            strSql.Append(",y_xlh = " + SetFieldValue.GetStringFieldValue(model.y_xlh) + "");
            strSql.Append(",x_xlh = " + SetFieldValue.GetStringFieldValue(model.x_xlh) + "");
            strSql.Append(",bz = " + SetFieldValue.GetStringFieldValue(model.bz) + "");
            strSql.Append(",dwid = " + SetFieldValue.GetStringFieldValue(model.dwid) + "");
            strSql.Append(",zt = " + SetFieldValue.GetStringFieldValue(model.zt) + "");
            strSql.Append(",last_modified = " + SetFieldValue.GetStringFieldValue(model.last_modified) + "");
            // The zt = 0 condition means a row already marked deleted is matched by no update.
            // Delete still works because the new zt = 1 sits in the set list while the stored row
            // still has zt = 0 when the where clause is evaluated.
            strSql.Append(" where 1=1 and zt= 0 and yhid=" + SetFieldValue.GetStringFieldValue(model.yhid) + " and zcid=" + SetFieldValue.GetStringFieldValue(model.zcid) + "");
            return strSql.ToString();
        }

        /// <summary>
        /// 将DbDataReader转换成实体
        /// </summary>
        private static UserRegistrationRecord GetModel(DbDataReader reader)
        {
            // Callers must have called Read() first, because the values come from the current row;
            // a null or closed reader gives null instead of a record.
            if (reader != null && !reader.IsClosed)
            {
                UserRegistrationRecord model = new UserRegistrationRecord();
                // Columns are read by name, so extra columns in the result are ignored, and a
                // DBNull column leaves that property at its default value.
                if (!(reader["yhid"] is DBNull)) model.yhid = Convert.ToString(reader["yhid"]);
                if (!(reader["zcid"] is DBNull)) model.zcid = Convert.ToString(reader["zcid"]);
                if (!(reader["zcrq"] is DBNull)) model.zcrq = Convert.ToDateTime(reader["zcrq"]);
                if (!(reader["zcr"] is DBNull)) model.zcr = Convert.ToString(reader["zcr"]);
                if (!(reader["zcrid"] is DBNull)) model.zcrid = Convert.ToString(reader["zcrid"]);
                if (!(reader["zcyhid"] is DBNull)) model.zcyhid = Convert.ToString(reader["zcyhid"]);
                if (!(reader["y_xlh"] is DBNull)) model.y_xlh = Convert.ToString(reader["y_xlh"]);
                if (!(reader["x_xlh"] is DBNull)) model.x_xlh = Convert.ToString(reader["x_xlh"]);
                if (!(reader["bz"] is DBNull)) model.bz = Convert.ToString(reader["bz"]);
                if (!(reader["dwid"] is DBNull)) model.dwid = Convert.ToString(reader["dwid"]);
                // zt is converted with Convert.ToByte, so a stored value outside 0 to 255 throws
                // OverflowException here.
                if (!(reader["zt"] is DBNull)) model.zt = Convert.ToByte(reader["zt"]);
                if (!(reader["last_modified"] is DBNull)) model.last_modified = Convert.ToDateTime(reader["last_modified"]);
                return model;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 将 DataTable  转换成 List<UserRegistrationRecord>
        /// </summary>
        public static List<UserRegistrationRecord> GetModel(DataTable dt)
        {
            // An empty table gives an empty list, not null; the table itself must not be null,
            // because its Rows are read directly.
            List<UserRegistrationRecord> Models = new List<UserRegistrationRecord>();
            foreach (DataRow row in dt.Rows)
            {
                UserRegistrationRecord model = new UserRegistrationRecord();
                if (!(row["yhid"] is DBNull)) model.yhid = Convert.ToString(row["yhid"]);
                if (!(row["zcid"] is DBNull)) model.zcid = Convert.ToString(row["zcid"]);
                if (!(row["zcrq"] is DBNull)) model.zcrq = Convert.ToDateTime(row["zcrq"]);
                if (!(row["zcr"] is DBNull)) model.zcr = Convert.ToString(row["zcr"]);
                if (!(row["zcrid"] is DBNull)) model.zcrid = Convert.ToString(row["zcrid"]);
                if (!(row["zcyhid"] is DBNull)) model.zcyhid = Convert.ToString(row["zcyhid"]);
                if (!(row["y_xlh"] is DBNull)) model.y_xlh = Convert.ToString(row["y_xlh"]);
                if (!(row["x_xlh"] is DBNull)) model.x_xlh = Convert.ToString(row["x_xlh"]);
                if (!(row["bz"] is DBNull)) model.bz = Convert.ToString(row["bz"]);
                if (!(row["dwid"] is DBNull)) model.dwid = Convert.ToString(row["dwid"]);
                if (!(row["zt"] is DBNull)) model.zt = Convert.ToByte(row["zt"]);
                if (!(row["last_modified"] is DBNull)) model.last_modified = Convert.ToDateTime(row["last_modified"]);
                Models.Add(model);
            }
            return Models;
        }
        #endregion
        #region 查询函数，主键查询，获取列表，条件查询等

        /// <summary>
        /// 重新数据库查询并返回当前实体
        /// </summary>
        public static UserRegistrationRecord GetModel(string yhid, string zcid)
        {
            // Only live rows (zt = 0) are found, so a record marked deleted reads back as null,
            // just like a missing one.
            string sql = "select * from " + ConfigSetting._US + ".dbo.sj_yw_yhzcjl where 1 = 1 and zt = 0 and yhid='" + SqlValue(yhid) + "' and zcid='" + SqlValue(zcid) + "'";
            UserRegistrationRecord model;
            using DbDataReader reader = DbHelper.ExecuteReader(sql);
            // Only the first matching row is mapped; if more than one live row shares the key, the
            // rest are ignored.
            if (reader.Read())
            {
                model = GetModel(reader);
            }
            else
            {
                model = null;
            }
            reader.Close();
            reader.Dispose();
            return model;
        }

        /// <summary>
        /// 根据条件获取列表模型数据，外放调用函数
        /// strWhere: 条件语句 and...
        /// </summary>
        public static List<UserRegistrationRecord> GetModelFilter(string yhid, string strWhere)
        {
            List<UserRegistrationRecord> Models = new List<UserRegistrationRecord>();
            // strWhere is appended as is after the yhid condition, so it must be empty or start
            // with a leading " and ...". The extra column aliased as key is ignored by the
            // DataTable mapper, which reads only named columns.
            string sql = "select *,zcid as 'key' from " + ConfigSetting._US + ".dbo.sj_yw_yhzcjl where 1 = 1 and zt = 0 and yhid='" + SqlValue(yhid) + "' " + strWhere;
            using DataTable dt = DbHelper.Query(sql).Tables[0];
            // When nothing matches, the empty list created above is returned rather than null.
            if (dt.Rows.Count > 0)
            {
                Models = GetModel(dt);
            }
            return Models;
        }

        /// <summary>
        /// 判断当前行是否存在
        ///  1 假定 yhid zcid 不为空
        /// </summary>
        public static bool Exists(string yhid, string zcid)
        {
            // count(1) counts only live rows, so a key whose only row has zt = 1 reports false.
            string sql = "select count(1) from " + ConfigSetting._US + ".dbo.sj_yw_yhzcjl where 1 = 1 and zt = 0 and yhid='" + SqlValue(yhid) + "' and zcid='" + SqlValue(zcid) + "'";
            object intstatus = DbHelper.GetSingle(sql);
            // A null scalar is treated as no row; any other result is converted to an integer and
            // compared with zero.
            if (intstatus == null)
            {
                return false;
            }
            else
            {
                return Convert.ToInt32(intstatus) > 0;
            }
        }
        #endregion
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public static void Add(UserRegistrationRecord model)
        {
            // 返回Sql语句
            StringBuilder strSql = new StringBuilder();
            // 拼接sql
            strSql.Append(AddSqlForValue(model));
            // 执行返回实体
            DbHelper.ExecuteSql(strSql.ToString());
        }
        /// <summary>
        /// 增加多条数据
        /// </summary>
        public static void Add(List<UserRegistrationRecord> List)
        {
            // All statements are built before anything runs, so if building one throws, none of
            // the list reaches the database.
            ArrayList strSqlList = new ArrayList();
            try
            {
                foreach (UserRegistrationRecord model in List)
                {
                    strSqlList.Add(AddSqlForValue(model));
                }
                // The whole list goes to DbHelper.ExecuteSqlTran in one call instead of one
                // ExecuteSql call per record; an empty list still makes that call.
                DbHelper.ExecuteSqlTran(strSqlList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public static void Update(UserRegistrationRecord model)
        {
            // A single record runs through DbHelper.ExecuteSql on its own; if no live row matches
            // its key, the statement changes nothing and no error is raised here.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(UpdateSqlForValue(model));
            DbHelper.ExecuteSql(strSql.ToString());
        }
        /// <summary>
        /// 更新多条数据
        /// </summary>
        public static void Update(List<UserRegistrationRecord> List)
        {
            ArrayList strSqlList = new ArrayList();
            try
            {
                foreach (UserRegistrationRecord model in List)
                {
                    strSqlList.Add(UpdateSqlForValue(model));
                }
                DbHelper.ExecuteSqlTran(strSqlList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #region 新增或者更新 用于更新数据库
        /// <summary>
        /// 返回新增的sql语句
        /// </summary>
        public static string AddSql(UserRegistrationRecord model)
        {
            // Returns the text without running it, so a caller can gather several statements,
            // possibly for other tables, and pass them together to DbHelper.ExecuteSqlTran.
            return AddSqlForValue(model);
        }
        /// <summary>
        /// 返回新增的sql语句
        /// </summary>
        public static ArrayList AddSql(List<UserRegistrationRecord> List)
        {
            // Builds one insert per record in list order and runs none of them; an empty input
            // list gives an empty ArrayList.
            ArrayList strSqlList = new ArrayList();
            try
            {
                foreach (UserRegistrationRecord model in List)
                {
                    strSqlList.Add(AddSqlForValue(model));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return strSqlList;
        }
        /// <summary>
        /// 返回更新的sql语句
        /// </summary>
        public static string UpdateSql(UserRegistrationRecord model)
        {
            // Returns the update text without running it, for the same batching use as AddSql.
            return UpdateSqlForValue(model);
        }
        /// <summary>
        /// 返回更新的sql语句
        /// </summary>
        public static ArrayList UpdateSql(List<UserRegistrationRecord> List)
        {
            ArrayList strSqlList = new ArrayList();
            try
            {
                foreach (UserRegistrationRecord model in List)
                {
                    strSqlList.Add(UpdateSqlForValue(model));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return strSqlList;
        }


        /// <summary>
        /// 新增或者更新sqlserver和mysql的语句 且支持同时返回
        /// </summary>
        public static string InsertUpdateSqlForValue(UserRegistrationRecord model)
        {
            // A null model gives an empty string, which callers must skip before executing.
            if (model == null)
            {
                return string.Empty; // 实体为空返回空内容
            }
            StringBuilder sb = new StringBuilder();
            // The two providers decide between insert and update at different times. For MySql the
            // decision is made now by querying the database. For SQL Server it is written into the
            // statement and made when the statement runs.
            if (ConfigSetting._providerName == "MySql.Data.MySqlClient")
            {
                // mysql 新增或者更新语句
                UserRegistrationRecord ret = GetModel(model.yhid, model.zcid);
                // GetModel sees only live rows, so for MySql a key that exists only with zt = 1
                // produces an insert statement here.
                if (ret == null)
                {
                    sb.Append(AddSqlForValue(model));
                }
                else
                {
                    sb.Append(UpdateSqlForValue(model));
                }
            }
            else
            {
                // sqlserver 新增或者更新语句
                sb.Append("IF EXISTS(SELECT yhid FROM " + ConfigSetting._US + ".dbo.sj_yw_yhzcjl where 1=1 and zt=0 and yhid='" + SqlValue(model.yhid) + "' and zcid='" + SqlValue(model.zcid) + "')");
                // 存在更新 update条件 ；
                sb.Append(" BEGIN ");
                // The resulting text has the form IF EXISTS(...) BEGIN update END ELSE BEGIN
                // insert END, which runs as a single statement and needs no round trip while it is
                // being built.
                sb.Append(UpdateSqlForValue(model));
                sb.Append(" END");
                sb.Append(" ELSE");
                // 不存在新增insert
                sb.Append(" BEGIN ");
                sb.Append(AddSqlForValue(model));
                sb.Append(" END");
            }
            return sb.ToString();
        }
        /// <summary>
        /// 新增或者更新sqlserver和mysql的语句 且支持同时返回
        /// </summary>
        public static ArrayList InsertUpdateSqlForValue(List<UserRegistrationRecord> List)
        {
            // Unlike the single-model overload, no element is checked for null, so a null element
            // throws NullReferenceException when its yhid is read.
            ArrayList strSqlList = new ArrayList();

            foreach (UserRegistrationRecord model in List)
            {
                StringBuilder sb = new StringBuilder();
                // The provider check and, for MySql, one GetModel query run for every element, so
                // a list of n records costs n lookups while the list is being built.
                if (ConfigSetting._providerName == "MySql.Data.MySqlClient")
                {
                    // mysql 新增或者更新语句
                    UserRegistrationRecord ret = GetModel(model.yhid, model.zcid);
                    if (ret == null)
                    {
                        sb.Append(AddSqlForValue(model));
                    }
                    else
                    {
                        sb.Append(UpdateSqlForValue(model));
                    }
                }
                else
                {
                    // sqlserver 新增或者更新语句
                    sb.Append("IF EXISTS(SELECT yhid FROM " + ConfigSetting._US + ".dbo.sj_yw_yhzcjl where 1=1 and zt=0 and yhid='" + SqlValue(model.yhid) + "' and zcid='" + SqlValue(model.zcid) + "')");
                    // 存在更新 update条件 ；
                    sb.Append(" BEGIN ");
                    sb.Append(UpdateSqlForValue(model));
                    sb.Append(" END");
                    sb.Append(" ELSE");
                    // 不存在新增insert
                    sb.Append(" BEGIN ");
                    sb.Append(AddSqlForValue(model));
                    // This closing " END;" differs from the single-model version only by the
                    // semicolon, which the Trim below removes.
                    sb.Append(" END;");
                }
                // Trim(';') strips semicolons from both ends, so "... END;" is stored as "...
                // END", the same text as the single-model overload. MySql statements carry no
                // semicolon and are unchanged.
                strSqlList.Add(sb.ToString().Trim(';'));

            }
            return strSqlList;
        }
        #endregion
        /// <summary>
        /// 删除一条数据,虚拟删除
        /// </summary>
        public static void Delete(string yhid, string zcid)
        {
            // The live row is reloaded, so every column written back comes from the database
            // rather than from the caller. A missing row, or one already at zt = 1, makes this
            // call do nothing.
            UserRegistrationRecord model = GetModel(yhid, zcid);
            if (model != null)
            {
                // zt = 1 marks the record as deleted; after this, every lookup in this class
                // treats the key as absent.
                model.zt = 1;
                model.last_modified = DateTime.Now;
                Update(model);
            }
        }
        /// <summary>
        /// 删除多条数据,虚拟删除
        /// </summary>
        public static void Delete(List<UserRegistrationRecord> List)
        {
            // The statements are collected first and then passed together to
            // DbHelper.ExecuteSqlTran.
            ArrayList strSqlList = new ArrayList();
            try
            {
                foreach (UserRegistrationRecord model in List)
                {
                    // The caller's own objects are changed in place, and their other field values
                    // are what gets written, since nothing is reloaded from the database.
                    model.zt = 1;
                    model.last_modified = DateTime.Now;
                    // UpdateSql builds the same text as the private update builder, so each record
                    // is matched on yhid, zcid and zt = 0.
                    strSqlList.Add(UpdateSql(model));
                }
                DbHelper.ExecuteSqlTran(strSqlList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #region 操作日志记录

        /// <summary>
        /// 记录单个实体的操作日志
        /// </summary>
        public static JArray RzWrite(UserRegistrationRecord model, string status, string rzbz, loginCzy Czy)
        {
            // Returns one entry for each changed field, or an empty array when no live row exists
            // for the key, as for a new record.
            JArray rzArr = new JArray();
            // The comparison is against the row as stored now, so this must run before the
            // matching Update or Delete is executed; afterwards the fields would already be equal
            // and nothing would be logged.
            UserRegistrationRecord curmodel = GetModel(model.yhid, model.zcid);
            if (curmodel != null)
            {
                // Zds is passed unchanged to every DbWrite.RzObjWrite call below.
                JArray Zds = DbWrite.fileArr("sj_yw_yhzcjl");
                // RzPubModel runs once per call even when no field turns out to differ, so its
                // DbWrite.fileWrite call happens for every existing record. All field entries of
                // this call are built from the same Rz object.
                JObject Rz = RzPubModel(model, status, rzbz, Czy); // 操作日志的公共数据
                // Strings are compared with ==, which compares their text, so a null on one side
                // and an empty string on the other count as a change.
                if (model.yhid != curmodel.yhid)
                {
                    rzArr.Add(DbWrite.RzObjWrite("yhid", Zds, curmodel.yhid, model.yhid, Rz, Czy.dwid));
                }
                if (model.zcid != curmodel.zcid)
                {
                    rzArr.Add(DbWrite.RzObjWrite("zcid", Zds, curmodel.zcid, model.zcid, Rz, Czy.dwid));
                }
                if (model.zcrq != curmodel.zcrq)
                {
                    rzArr.Add(DbWrite.RzObjWrite("zcrq", Zds, curmodel.zcrq, model.zcrq, Rz, Czy.dwid));
                }
                if (model.zcr != curmodel.zcr)
                {
                    rzArr.Add(DbWrite.RzObjWrite("zcr", Zds, curmodel.zcr, model.zcr, Rz, Czy.dwid));
                }
                if (model.zcrid != curmodel.zcrid)
                {
                    rzArr.Add(DbWrite.RzObjWrite("zcrid", Zds, curmodel.zcrid, model.zcrid, Rz, Czy.dwid));
                }
                if (model.zcyhid != curmodel.zcyhid)
                {
                    rzArr.Add(DbWrite.RzObjWrite("zcyhid", Zds, curmodel.zcyhid, model.zcyhid, Rz, Czy.dwid));
                }
                if (model.y_xlh != curmodel.y_xlh)
                {
                    rzArr.Add(DbWrite.RzObjWrite("y_xlh", Zds, curmodel.y_xlh, model.y_xlh, Rz, Czy.dwid));
                }
                if (model.x_xlh != curmodel.x_xlh)
                {
                    rzArr.Add(DbWrite.RzObjWrite("x_xlh", Zds, curmodel.x_xlh, model.x_xlh, Rz, Czy.dwid));
                }
                if (model.bz != curmodel.bz)
                {
                    rzArr.Add(DbWrite.RzObjWrite("bz", Zds, curmodel.bz, model.bz, Rz, Czy.dwid));
                }
                if (model.dwid != curmodel.dwid)
                {
                    rzArr.Add(DbWrite.RzObjWrite("dwid", Zds, curmodel.dwid, model.dwid, Rz, Czy.dwid));
                }
                if (model.zt != curmodel.zt)
                {
                    rzArr.Add(DbWrite.RzObjWrite("zt", Zds, curmodel.zt, model.zt, Rz, Czy.dwid));
                }
                // DateTime equality compares values down to the tick, so a time that lost
                // precision in storage can show up as a change even when it was not edited.
                if (model.last_modified != curmodel.last_modified)
                {
                    rzArr.Add(DbWrite.RzObjWrite("last_modified", Zds, curmodel.last_modified, model.last_modified, Rz, Czy.dwid));
                }
            }
            // Each entry is whatever DbWrite.RzObjWrite returns for one field, given the stored
            // value first and the new value second.
            return rzArr;
        }
        /// <summary>
        /// 记录多个实体的操作日志
        /// </summary>
        public static JArray RzWriteList(List<UserRegistrationRecord> models, string status, string rzbz, loginCzy Czy)
        {
            // Each record is looked up and compared on its own through RzWrite, so n records cost
            // n database reads and n RzPubModel calls.
            JArray rzArr = new JArray();
            foreach (UserRegistrationRecord model in models)
            {
                JArray modelRzArr = RzWrite(model, status, rzbz, Czy);
                // With Json.NET's default merge settings, array items are appended, so the result
                // lists every record's entries in input order.
                rzArr.Merge(modelRzArr);
            }
            return rzArr;
        }
        // 操作日志的公共数据
        private static JObject RzPubModel(UserRegistrationRecord model, string status, string rzbz, loginCzy Czy)
        {
            // The second argument differs from the one RzWrite passes to DbWrite.fileArr, and only
            // this list is passed to DbWrite.fileWrite.
            JArray ZdsRz = DbWrite.fileArr("sj_yw_yhzcjl", "1");
            // 将数据对象序列化为Json对象
            JObject modelObj = JObject.Parse(JsonConvert.SerializeObject(model));

            // The keys of Rz must match the names of the log table's columns.
            JObject Rz = new JObject();
            // 拼装操作日志的公共数据部分,注意字段名称要与数据库保存一致
            Rz.Add("yhid", Czy.yhid); // 操作用户id
            // Format "N" gives 32 hex digits without hyphens; RzWrite calls this method once, so
            // all field entries from that call come from this one Rz.
            Rz.Add("rzid", Guid.NewGuid().ToString("N"));// 日志id
            Rz.Add("czyid", Czy.czyid); // 操作人员id   
            Rz.Add("czyxm", Czy.xm); // 操作人姓名
            Rz.Add("rq", DateTime.Now); // 操作日期
            // A null or empty status defaults to "edit".
            Rz.Add("status", string.IsNullOrEmpty(status) ? "edit" : status); // 操作方式 new add edit delete
            // A null or empty note defaults to the fixed text "数据变更".
            Rz.Add("rzbz", string.IsNullOrEmpty(rzbz) ? "数据变更" : rzbz); // 操作备注,可用于描述详细的操作变更
            Rz.Add("tbname", "sj_yw_yhzcjl"); // 表名称,用于多表批量操作时的日志区分
            // Rz, the record serialized to JSON, and the field list from above go to
            // DbWrite.fileWrite before Rz is returned to RzWrite.
            DbWrite.fileWrite(Rz, modelObj, ZdsRz);
            //返回公共 rz部分，输入自动日志记录中；
            return Rz;
        }
        #endregion
    }
}
