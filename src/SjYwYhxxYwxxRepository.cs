/*
 * Maps rows of the sj_yw_yhxx_ywxx table to db.YhxxRecord objects and builds or runs the SQL text
 * that reads, inserts, updates, soft-deletes and audits them, all through static methods. Every
 * statement is assembled by string concatenation under the ConfigSetting._US prefix and handed to
 * DbHelper. The private AddSqlForValue and UpdateSqlForValue builders produce the insert and
 * update text that the Add, Update, Delete, *Sql and InsertUpdateSqlForValue methods reuse. Reads,
 * existence checks and updates all filter on zt = 0, so a row whose zt has been written as 1 by
 * Delete drops out of every later lookup. The RzWrite methods compare a record with the stored row
 * and must run before the change is written, because the database supplies the old values.
 */
using DBCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OtherHelper;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;

namespace DbSql
{
    /// <summary>
    /// 数据层
    /// </summary>
    public class SjYwYhxxYwxxRepository
    {
        /// <summary>
        /// Every member is static, so an instance carries no state and is never needed to call
        /// them.
        /// </summary>
        public SjYwYhxxYwxxRepository()
        { }

        /// <summary>
        /// 转义sql字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so a value can sit inside a '...' literal, e.g. O'Neil
            // becomes O''Neil; null stays null, and string concatenation then turns it into
            // nothing between the quotes.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 返回指定model的增加sql语句
        /// <para>食用示例:</para>
        /// <para>db.YhxxRecord model = DbSql.SjYwYhxxYwxxRepository.GetModel(yhid, sjid);</para>
        /// <para>DbSql.SjYwYhxxYwxxRepository.AddSql(model);</para>
        /// <para>List=DbSql.SjYwYhxxYwxxRepository.AddSql(List);</para>
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private static string AddSqlForValue(db.YhxxRecord model)
        {
            StringBuilder strSql = new StringBuilder();
            // The column list and the value list below must stay in the same order, sixteen
            // entries each; adding a column to one side only shifts every later value into the
            // wrong column.
            strSql.Append("insert into " + ConfigSetting._US + ".dbo.sj_yw_yhxx_ywxx(");
            strSql.Append("yhid,sjid,xh,sjlb,v1,v2,v3,ty,bz,sm,dwid,zt,cjr,cjrid,cjrq,last_modified");
            strSql.Append(")");
            strSql.Append(" values(");
            // Every value, including the key pair yhid and sjid, goes through
            // SetFieldValue.GetStringFieldValue, so whatever literal text it produces for strings,
            // numbers, booleans and dates is exactly what the database receives.
            strSql.Append(SetFieldValue.GetStringFieldValue(model.yhid));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.sjid));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.xh));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.sjlb));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.v1));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.v2));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.v3));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.ty));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.bz));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.sm));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.dwid));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.zt));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.cjr));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.cjrid));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.cjrq));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.last_modified));
            strSql.Append(")");
            return strSql.ToString();
        }

        /// <summary>
        /// 返回指定model的更新sql语句
        /// <para>食用示例:</para>
        /// <para>db.YhxxRecord model = DbSql.SjYwYhxxYwxxRepository.GetModel(yhid, sjid);</para>
        /// <para>DbSql.SjYwYhxxYwxxRepository.UpdateSql(model);</para>
        /// <para>List=DbSql.SjYwYhxxYwxxRepository.UpdateSql(List);</para>
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private static string UpdateSqlForValue(db.YhxxRecord model)
        {
            StringBuilder strSql = new StringBuilder();
            // Writes every non-key column from the model, so any field left at its default
            // overwrites the stored value; Delete(yhid, sjid) therefore loads the full row before
            // changing zt.
            strSql.Append("update " + ConfigSetting._US + ".dbo.sj_yw_yhxx_ywxx set ");
            strSql.Append("xh = " + SetFieldValue.GetStringFieldValue(model.xh));
            strSql.Append(",sjlb = " + SetFieldValue.GetStringFieldValue(model.sjlb));
            strSql.Append(",v1 = " + SetFieldValue.GetStringFieldValue(model.v1));
            strSql.Append(",v2 = " + SetFieldValue.GetStringFieldValue(model.v2));
            strSql.Append(",v3 = " + SetFieldValue.GetStringFieldValue(model.v3));
            strSql.Append(",ty = " + SetFieldValue.GetStringFieldValue(model.ty));
            strSql.Append(",bz = " + SetFieldValue.GetStringFieldValue(model.bz));
            strSql.Append(",sm = " + SetFieldValue.GetStringFieldValue(model.sm));
            strSql.Append(",dwid = " + SetFieldValue.GetStringFieldValue(model.dwid));
            strSql.Append(",zt = " + SetFieldValue.GetStringFieldValue(model.zt));
            strSql.Append(",cjr = " + SetFieldValue.GetStringFieldValue(model.cjr));
            strSql.Append(",cjrid = " + SetFieldValue.GetStringFieldValue(model.cjrid));
            strSql.Append(",cjrq = " + SetFieldValue.GetStringFieldValue(model.cjrq));
            strSql.Append(",last_modified = " + SetFieldValue.GetStringFieldValue(model.last_modified));
            // The row is addressed by yhid plus sjid and only while its stored zt is 0; once zt
            // has been written as 1 this statement matches no row, so a soft-deleted record cannot
            // be changed again through Update.
            strSql.Append(" where 1=1 and zt= 0 and yhid=" + SetFieldValue.GetStringFieldValue(model.yhid) + " and sjid=" + SetFieldValue.GetStringFieldValue(model.sjid));
            return strSql.ToString();
        }
        #region  获取model方法

        /// <summary>
        /// Copies the current row of an open reader into a new record; a DBNull column is skipped
        /// and leaves that property at its default. Returns null when the reader is null or closed,
        /// and the caller must already have called Read.
        /// </summary>
        private static db.YhxxRecord GetModel(DbDataReader reader)
        {
            if (reader != null && !reader.IsClosed)
            {
                db.YhxxRecord model = new db.YhxxRecord();
                if (!(reader["yhid"] is DBNull)) { model.yhid = Convert.ToString(reader["yhid"]); }
                if (!(reader["sjid"] is DBNull)) { model.sjid = Convert.ToString(reader["sjid"]); }
                // xh, ty and zt are converted to int, bool and byte; a stored value outside the
                // target range, such as a zt of 300, makes Convert throw an OverflowException
                // instead of wrapping.
                if (!(reader["xh"] is DBNull)) { model.xh = Convert.ToInt32(reader["xh"]); }
                if (!(reader["sjlb"] is DBNull)) { model.sjlb = Convert.ToString(reader["sjlb"]); }
                if (!(reader["v1"] is DBNull)) { model.v1 = Convert.ToString(reader["v1"]); }
                if (!(reader["v2"] is DBNull)) { model.v2 = Convert.ToString(reader["v2"]); }
                if (!(reader["v3"] is DBNull)) { model.v3 = Convert.ToString(reader["v3"]); }
                if (!(reader["ty"] is DBNull)) { model.ty = Convert.ToBoolean(reader["ty"]); }
                if (!(reader["bz"] is DBNull)) { model.bz = Convert.ToString(reader["bz"]); }
                if (!(reader["sm"] is DBNull)) { model.sm = Convert.ToString(reader["sm"]); }
                if (!(reader["dwid"] is DBNull)) { model.dwid = Convert.ToString(reader["dwid"]); }
                if (!(reader["zt"] is DBNull)) { model.zt = Convert.ToByte(reader["zt"]); }
                if (!(reader["cjr"] is DBNull)) { model.cjr = Convert.ToString(reader["cjr"]); }
                if (!(reader["cjrid"] is DBNull)) { model.cjrid = Convert.ToString(reader["cjrid"]); }
                if (!(reader["cjrq"] is DBNull)) { model.cjrq = Convert.ToDateTime(reader["cjrq"]); }
                if (!(reader["last_modified"] is DBNull)) { model.last_modified = Convert.ToDateTime(reader["last_modified"]); }
                return model;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 根据datatable,获取list列表,
        /// 数据model类
        /// <para>食用示例:</para>
        /// <para>var List=DbSql.SjYwYhxxYwxxRepository.GetModel(dt);</para>
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static List<db.YhxxRecord> GetModel(DataTable dt)
        {
            // Applies the same column mapping as the reader overload to each row in table order; a
            // missing column makes the row indexer throw, and an empty table yields an empty list,
            // never null.
            List<db.YhxxRecord> dataList = new List<db.YhxxRecord>();
            foreach (DataRow row in dt.Rows)
            {
                db.YhxxRecord model = new db.YhxxRecord();
                if (!(row["yhid"] is DBNull)) { model.yhid = Convert.ToString(row["yhid"]); }
                if (!(row["sjid"] is DBNull)) { model.sjid = Convert.ToString(row["sjid"]); }
                if (!(row["xh"] is DBNull)) { model.xh = Convert.ToInt32(row["xh"]); }
                if (!(row["sjlb"] is DBNull)) { model.sjlb = Convert.ToString(row["sjlb"]); }
                if (!(row["v1"] is DBNull)) { model.v1 = Convert.ToString(row["v1"]); }
                if (!(row["v2"] is DBNull)) { model.v2 = Convert.ToString(row["v2"]); }
                if (!(row["v3"] is DBNull)) { model.v3 = Convert.ToString(row["v3"]); }
                if (!(row["ty"] is DBNull)) { model.ty = Convert.ToBoolean(row["ty"]); }
                if (!(row["bz"] is DBNull)) { model.bz = Convert.ToString(row["bz"]); }
                if (!(row["sm"] is DBNull)) { model.sm = Convert.ToString(row["sm"]); }
                if (!(row["dwid"] is DBNull)) { model.dwid = Convert.ToString(row["dwid"]); }
                if (!(row["zt"] is DBNull)) { model.zt = Convert.ToByte(row["zt"]); }
                if (!(row["cjr"] is DBNull)) { model.cjr = Convert.ToString(row["cjr"]); }
                if (!(row["cjrid"] is DBNull)) { model.cjrid = Convert.ToString(row["cjrid"]); }
                if (!(row["cjrq"] is DBNull)) { model.cjrq = Convert.ToDateTime(row["cjrq"]); }
                if (!(row["last_modified"] is DBNull)) { model.last_modified = Convert.ToDateTime(row["last_modified"]); }
                dataList.Add(model);
            }
            return dataList;
        }


        /// <summary>
        /// 根据key,获取单个model
        /// 数据model类
        /// <para>食用示例:</para>
        /// <para>db.YhxxRecord model=DbSql.SjYwYhxxYwxxRepository.GetModel(yhid, sjid);</para>
        /// </summary>
        /// <returns></returns>
        public static db.YhxxRecord GetModel(string yhid, string sjid)
        {
            // Looks up the live row by its key pair; both values are quote-escaped and wrapped in
            // single quotes, so they are compared as strings.
            string strSql = "select * from " + ConfigSetting._US + ".dbo.sj_yw_yhxx_ywxx where 1 = 1 and zt = 0 and yhid='" + EscapeSql(yhid) + "' and sjid='" + EscapeSql(sjid) + "'";
            db.YhxxRecord model;
            DbDataReader reader = DbHelper.ExecuteReader(strSql);
            // Only the first row is read; if several live rows share the key pair, the rest are
            // ignored. No row at all gives null.
            if (reader.Read())
            {
                model = GetModel(reader);
            }
            else
            {
                model = null;
            }
            // The reader is closed and disposed on both the found and not-found paths before the
            // model is returned.
            reader.Close();
            reader.Dispose();
            return model;
        }


        /// <summary>
        /// 根据filter条件,获取数据列表
        /// </summary>
        /// <returns></returns>

        public static List<db.YhxxRecord> GetModelFilter(string yhid, string strWhere)
        {
            List<db.YhxxRecord> List = new List<db.YhxxRecord>();
            // strWhere is appended verbatim after the yhid clause, so it must begin with its own
            // connective, e.g. " and sjlb='A' order by xh", or be empty. The extra key column is
            // an alias of sjid that the DataTable mapper does not read.
            string strSql = "select *,sjid as 'key' from " + ConfigSetting._US + ".dbo.sj_yw_yhxx_ywxx where 1 = 1 and zt = 0 and yhid='" + EscapeSql(yhid) + "' " + strWhere;
            DataTable dt = DbHelper.Query(strSql).Tables[0];
            dt.Dispose();
            // When no rows match, the empty list created above is returned rather than null.
            if (dt.Rows.Count > 0)
            {
                List = GetModel(dt);
            }
            return List;
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public static bool Exists(string yhid, string sjid)
        {
            // Counts live rows for the key pair; a null scalar is treated as no match, and any
            // count of one or more gives true.
            string strSql = "select count(1) from " + ConfigSetting._US + ".dbo.sj_yw_yhxx_ywxx where 1 = 1 and zt = 0 and yhid='" + EscapeSql(yhid) + "' and sjid='" + EscapeSql(sjid) + "'";
            object obj = DbHelper.GetSingle(strSql);
            if (obj == null)
            {
                return false;
            }
            else
            {
                return Convert.ToInt32(obj) > 0;
            }
        }
        #endregion  Method

        #region   执行sql方法

        /// <summary>
        /// 执行sql增加语句
        /// <para>食用示例:</para>
        /// <para>DbSql.SjYwYhxxYwxxRepository.Add(model);</para>
        /// </summary>
        /// <returns></returns>
        public static void Add(db.YhxxRecord model)
        {
            // Runs the single insert from AddSqlForValue with no existence check first, so whether
            // a key pair that already exists is accepted depends on the database.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(AddSqlForValue(model));
            DbHelper.ExecuteSql(strSql.ToString());
        }


        /// <summary>
        /// 执行sql增加List语句
        /// <para>食用示例:</para>
        /// <para>DbSql.SjYwYhxxYwxxRepository.Add(List);</para>
        /// </summary>
        /// <returns></returns>
        public static void Add(List<db.YhxxRecord> List)
        {
            // Builds one insert string per record, in list order, and passes the whole batch to
            // DbHelper.ExecuteSqlTran in a single call; an empty list passes an empty batch.
            ArrayList arraylist = new ArrayList();
            try
            {
                foreach (var item in List)
                {
                    arraylist.Add(AddSqlForValue(item));
                }
                DbHelper.ExecuteSqlTran(arraylist);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }



        /// <summary>
        /// 执行sql修改语句
        /// <para>食用示例:</para>
        /// <para>DbSql.SjYwYhxxYwxxRepository.Update(model);</para>
        /// </summary>
        /// <returns></returns>
        public static void Update(db.YhxxRecord model)
        {
            // Executes the statement from UpdateSqlForValue; if the row is missing or its zt is
            // not 0 the where clause matches nothing, and this method does not look at the
            // affected count.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(UpdateSqlForValue(model));
            DbHelper.ExecuteSql(strSql.ToString());
        }


        /// <summary>
        /// 执行sqlList修改语句
        /// <para>食用示例:</para>
        /// <para>DbSql.SjYwYhxxYwxxRepository.Update(List);</para>
        /// </summary>
        /// <param name="List">数据集</param>
        /// <returns></returns>
        public static void Update(List<db.YhxxRecord> List)
        {
            // One update string per record, in list order, handed to DbHelper.ExecuteSqlTran
            // together in one call.
            ArrayList arraylist = new ArrayList();
            try
            {
                foreach (var item in List)
                {
                    arraylist.Add(UpdateSqlForValue(item));
                }
                DbHelper.ExecuteSqlTran(arraylist);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        #endregion  ExtensionMethod


        #region   获取单个sql方法

        /// <summary>
        /// 获取新增数据sql
        /// <para>食用示例:</para>
        /// <para>db.YhxxRecord model = DbSql.SjYwYhxxYwxxRepository.GetModel(yhid, sjid);</para>
        /// <para>str=DbSql.SjYwYhxxYwxxRepository.AddSql(model);</para>
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static string AddSql(db.YhxxRecord model)
        {
            // Returns the insert text without running it, so a caller can place it in its own
            // batch with other statements.
            return AddSqlForValue(model);
        }

        /// <summary>
        /// 获取新增数据sql列表
        /// <para>食用示例:</para>
        /// <para>List=DbSql.SjYwYhxxYwxxRepository.AddSql(List);</para>
        /// </summary>
        /// <returns></returns>
        public static ArrayList AddSql(List<db.YhxxRecord> List)
        {
            // One insert string per record, kept in the same order as the input list.
            ArrayList list = new ArrayList();
            try
            {
                foreach (var item in List)
                {
                    list.Add(AddSqlForValue(item));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return list;
        }


        /// <summary>
        /// 获取编辑数据sql
        /// <para>食用示例:</para>
        /// <para>db.YhxxRecord model = DbSql.SjYwYhxxYwxxRepository.GetModel(yhid, sjid);</para>
        /// <para>str=DbSql.SjYwYhxxYwxxRepository.UpdateSql(model);</para>
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static string UpdateSql(db.YhxxRecord model)
        {
            // Returns the update text without executing it; it carries the same zt = 0 condition
            // as Update.
            return UpdateSqlForValue(model);
        }

        /// <summary>
        /// 获取编辑数据sql列表
        /// <para>食用示例:</para>
        /// <para>List=DbSql.SjYwYhxxYwxxRepository.UpdateSql(List);</para>
        /// </summary>
        /// <returns></returns>

        public static ArrayList UpdateSql(List<db.YhxxRecord> List)
        {
            ArrayList list = new ArrayList();
            try
            {
                foreach (var item in List)
                {
                    list.Add(UpdateSqlForValue(item));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return list;
        }

        /// <summary>
        /// 获取新增或编辑数据sql
        /// <para>食用示例:</para>
        /// <para>db.YhxxRecord model = DbSql.SjYwYhxxYwxxRepository.GetModel(yhid, sjid);</para>
        /// <para>str=DbSql.SjYwYhxxYwxxRepository.InsertUpdateSqlForValue(model);</para>
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static string InsertUpdateSqlForValue(db.YhxxRecord model)
        {
            // A null model yields an empty string rather than SQL.
            if (model == null) { return string.Empty; }
            StringBuilder strSql = new StringBuilder();
            // With the MySQL provider name the existence check is done here in C#: GetModel
            // queries the live row now, and the returned text is a plain update or insert that
            // reflects the state at build time. Any other provider gets one T-SQL IF EXISTS ...
            // ELSE block that the server evaluates when the statement runs.
            if (ConfigSetting._providerName == "MySql.Data.MySqlClient")
            {
                // A row whose zt is not 0 is invisible to GetModel, so it counts as absent and an
                // insert is generated.
                db.YhxxRecord getmodel = GetModel(model.yhid, model.sjid);
                if (getmodel == null)
                {
                    strSql.Append(AddSqlForValue(model));
                }
                else
                {
                    strSql.Append(UpdateSqlForValue(model));
                }
            }
            else
            {
                // The IF EXISTS test uses the same zt = 0 and key filter as the update's where
                // clause, so whenever it succeeds the update in the BEGIN block matches that same
                // row.
                strSql.Append("IF EXISTS(SELECT yhid FROM " + ConfigSetting._US + ".dbo.sj_yw_yhxx_ywxx where 1=1 and zt=0 and yhid='" + EscapeSql(model.yhid) + "' and sjid='" + EscapeSql(model.sjid) + "')");
                strSql.Append(" BEGIN ");
                strSql.Append(UpdateSqlForValue(model));
                strSql.Append(" END");
                strSql.Append(" ELSE");
                strSql.Append(" BEGIN ");
                strSql.Append(AddSqlForValue(model));
                strSql.Append(" END");
            }
            return strSql.ToString();
        }

        /// <summary>
        /// 获取新增或编辑数据sql列表
        /// <para>食用示例:</para>
        /// <para>List=DbSql.SjYwYhxxYwxxRepository.InsertUpdateSqlForValue(List);</para>
        /// </summary>
        /// <returns></returns>

        public static ArrayList InsertUpdateSqlForValue(List<db.YhxxRecord> List)
        {
            // Makes the same insert-or-update choice per record as the single-record overload; on
            // the MySQL path that means one database read per item while the list is being built.
            ArrayList list = new ArrayList();
            foreach (var item in List)
            {
                StringBuilder strSql = new StringBuilder();
                if (ConfigSetting._providerName == "MySql.Data.MySqlClient")
                {
                    db.YhxxRecord getmodel = GetModel(item.yhid, item.sjid);
                    if (getmodel == null)
                    {
                        strSql.Append(AddSqlForValue(item));
                    }
                    else
                    {
                        strSql.Append(UpdateSqlForValue(item));
                    }
                }
                else
                {
                    strSql.Append("IF EXISTS(SELECT yhid FROM " + ConfigSetting._US + ".dbo.sj_yw_yhxx_ywxx where 1=1 and zt=0 and yhid='" + EscapeSql(item.yhid) + "' and sjid='" + EscapeSql(item.sjid) + "')");
                    strSql.Append(" BEGIN ");
                    strSql.Append(UpdateSqlForValue(item));
                    strSql.Append(" END");
                    strSql.Append(" ELSE");
                    strSql.Append(" BEGIN ");
                    strSql.Append(AddSqlForValue(item));
                    strSql.Append(" END;");
                }
                // Trim(';') removes semicolons only from the ends, so the T-SQL branch's trailing
                // '... END;' becomes '... END', matching the single-record text.
                list.Add(strSql.ToString().Trim(';'));
            }
            return list;
        }


        #endregion  getsql


        #region 执行删除

        /// <summary>
        /// 执行sql删除语句,其实就是将状态改为1
        /// <para>DbSql.SjYwYhxxYwxxRepository.Delete(yhid, sjid);</para>
        /// </summary>
        /// <returns></returns>
        public static void Delete(string yhid, string sjid)
        {
            // Soft delete: loads the live row so every other column is written back unchanged,
            // then sets zt to 1 and stamps last_modified with local time. A key pair that is
            // missing or already deleted does nothing.
            db.YhxxRecord model = GetModel(yhid, sjid);
            if (model != null)
            {
                model.zt = 1;
                model.last_modified = DateTime.Now;
                // Update's where clause still matches here because the stored zt remains 0 until
                // this statement runs.
                Update(model);
            }
        }


        /// <summary>
        /// 执行sql删除语句的list集合,其实就是将状态改为1
        /// <para>食用示例:</para>
        /// <para>DbSql.SjYwYhxxYwxxRepository.Delete(List);</para>
        /// </summary>
        /// <returns></returns>

        public static void Delete(List<db.YhxxRecord> List)
        {
            ArrayList list = new ArrayList();
            try
            {
                // Unlike the single-record Delete, the stored row is not reloaded: each
                // caller-supplied model is changed in place (zt and last_modified) and all its
                // other fields are written exactly as given, with the updates sent as one batch.
                foreach (var model in List)
                {
                    model.zt = 1;
                    model.last_modified = DateTime.Now;
                    list.Add(UpdateSql(model));
                }
                DbHelper.ExecuteSqlTran(list);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        #endregion 执行删除

        #region 日志记录


        /// <summary>
        /// 查询出来与model不同的地方，进行日志记录,如果没有写入日志地方返回空列表
        /// </summary>
        /// <returns></returns>
        public static JArray RzWrite(db.YhxxRecord model, string status, string rzbz, CoreModels.loginCzy Czy)
        {
            JArray list = new JArray();
            // Compares the given model with the stored live row and returns one log entry per
            // differing field; when no live row exists the array stays empty. Because the stored
            // row supplies the old values, call this before saving the change, otherwise both
            // sides are equal and nothing is logged.
            db.YhxxRecord getmodel = GetModel(model.yhid, model.sjid);
            if (getmodel != null)
            {
                // The column array is fetched once and reused for every field entry of this
                // record.
                JArray fileArr = DbWrite.fileArr("sj_yw_yhxx_ywxx");
                // One header object is built per call and passed to every entry, so all changes of
                // this record share the same rzid.
                JObject rzmodel = RzPubModel(model, status, rzbz, Czy);
                if (model.yhid != getmodel.yhid) { list.Add(DbWrite.RzObjWrite("yhid", fileArr, getmodel.yhid, model.yhid, rzmodel, Czy.dwid)); }
                if (model.sjid != getmodel.sjid) { list.Add(DbWrite.RzObjWrite("sjid", fileArr, getmodel.sjid, model.sjid, rzmodel, Czy.dwid)); }
                // Each differing field adds one entry with the stored value first and the new
                // value second; e.g. if only v1 and zt differ, the array gets exactly two entries.
                // Strings compare by value, so null versus empty counts as a change.
                if (model.xh != getmodel.xh) { list.Add(DbWrite.RzObjWrite("xh", fileArr, getmodel.xh, model.xh, rzmodel, Czy.dwid)); }
                if (model.sjlb != getmodel.sjlb) { list.Add(DbWrite.RzObjWrite("sjlb", fileArr, getmodel.sjlb, model.sjlb, rzmodel, Czy.dwid)); }
                if (model.v1 != getmodel.v1) { list.Add(DbWrite.RzObjWrite("v1", fileArr, getmodel.v1, model.v1, rzmodel, Czy.dwid)); }
                if (model.v2 != getmodel.v2) { list.Add(DbWrite.RzObjWrite("v2", fileArr, getmodel.v2, model.v2, rzmodel, Czy.dwid)); }
                if (model.v3 != getmodel.v3) { list.Add(DbWrite.RzObjWrite("v3", fileArr, getmodel.v3, model.v3, rzmodel, Czy.dwid)); }
                if (model.ty != getmodel.ty) { list.Add(DbWrite.RzObjWrite("ty", fileArr, getmodel.ty, model.ty, rzmodel, Czy.dwid)); }
                if (model.bz != getmodel.bz) { list.Add(DbWrite.RzObjWrite("bz", fileArr, getmodel.bz, model.bz, rzmodel, Czy.dwid)); }
                if (model.sm != getmodel.sm) { list.Add(DbWrite.RzObjWrite("sm", fileArr, getmodel.sm, model.sm, rzmodel, Czy.dwid)); }
                if (model.dwid != getmodel.dwid) { list.Add(DbWrite.RzObjWrite("dwid", fileArr, getmodel.dwid, model.dwid, rzmodel, Czy.dwid)); }
                if (model.zt != getmodel.zt) { list.Add(DbWrite.RzObjWrite("zt", fileArr, getmodel.zt, model.zt, rzmodel, Czy.dwid)); }
                if (model.cjr != getmodel.cjr) { list.Add(DbWrite.RzObjWrite("cjr", fileArr, getmodel.cjr, model.cjr, rzmodel, Czy.dwid)); }
                if (model.cjrid != getmodel.cjrid) { list.Add(DbWrite.RzObjWrite("cjrid", fileArr, getmodel.cjrid, model.cjrid, rzmodel, Czy.dwid)); }
                if (model.cjrq != getmodel.cjrq) { list.Add(DbWrite.RzObjWrite("cjrq", fileArr, getmodel.cjrq, model.cjrq, rzmodel, Czy.dwid)); }
                if (model.last_modified != getmodel.last_modified) { list.Add(DbWrite.RzObjWrite("last_modified", fileArr, getmodel.last_modified, model.last_modified, rzmodel, Czy.dwid)); }
            }
            return list;
        }

        /// <summary>
        /// 返回完整的日志列表生成器
        /// </summary>
        /// <returns></returns>
        public static JArray RzWriteList(List<db.YhxxRecord> models, string status, string rzbz, CoreModels.loginCzy Czy)
        {
            JArray list = new JArray();
            foreach (db.YhxxRecord model in models)
            {
                // Each record costs one database read inside RzWrite, and its entries are appended
                // in record order.
                var modelRzArr = RzWrite(model, status, rzbz, Czy);
                // Merge on a JArray appends items by default, so two records with 2 and 3 changed
                // fields give 5 entries.
                list.Merge(modelRzArr);
            }
            return list;
        }


        /// <summary>
        /// 通用日志零件
        /// </summary>
        /// <param name="model"></param>
        /// <param name="status"></param>
        /// <param name="rzbz"></param>
        /// <param name="Czy"></param>
        /// <returns></returns>
        private static JObject RzPubModel(db.YhxxRecord model, string status, string rzbz, CoreModels.loginCzy Czy)
        {
            // Builds the shared header for one log event: operator data from Czy, a fresh
            // 32-character hexadecimal rzid (Guid format N has no hyphens), the local time and the
            // table name.
            JArray fileArr = DbWrite.fileArr("sj_yw_yhxx_ywxx","1");
            // The record is round-tripped through JSON so that DbWrite.fileWrite receives it as a
            // JObject together with the header and the column array.
            JObject modelObj = JObject.Parse(JsonConvert.SerializeObject(model));
            JObject rzmodel = new JObject();
            rzmodel.Add("yhid", Czy.yhid);
            rzmodel.Add("rzid", Guid.NewGuid().ToString("N"));
            rzmodel.Add("czyid", Czy.czyid);
            rzmodel.Add("czyxm", Czy.xm);
            rzmodel.Add("rq", DateTime.Now);
            // A null or empty status falls back to edit, and a null or empty rzbz falls back to
            // the default change description.
            rzmodel.Add("status", string.IsNullOrEmpty(status) ? "edit" : status);
            rzmodel.Add("rzbz", string.IsNullOrEmpty(rzbz) ? "数据变更" : rzbz);
            rzmodel.Add("tbname", "sj_yw_yhxx_ywxx");
            DbWrite.fileWrite(rzmodel, modelObj, fileArr);
            return rzmodel;
        }
        #endregion 日志记录

    }
}
