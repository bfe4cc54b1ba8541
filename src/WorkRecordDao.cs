/*
 * Reads and writes rows of the sj_yw_gdjl table by building SQL text. Every lookup and update in
 * it matches only rows with zt = 0, and a row is identified by its yhid and gdid pair. Reads run a
 * query through DbHelper and map each row into a db.WorkRecord with one of the GetModel overloads.
 * Writes build insert or update statements from a model and then either run them (one statement
 * through ExecuteSql, a list through ExecuteSqlTran) or return the text so a caller can run it
 * alongside its own statements. Delete does not remove rows: it sets zt to 1 and updates, so the
 * row drops out of every later lookup. RzWrite compares an incoming model with the stored row to
 * produce per-field log entries, so it has to run before the matching update is executed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using CoreModels;
using DBCore;
using OtherHelper;

namespace DbSql
{
	/// <summary>
	/// 数据访问类:WorkRecordDao
	/// </summary>
	public class WorkRecordDao
	{
		/// <summary>
		/// Every member is static, so this instance constructor has no state to set up.
		/// </summary>
		public WorkRecordDao()
		{}
		#region 方法===================================================
        #region 私有方法
        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // A null value becomes an empty string, so a null key is matched as yhid = '' and not
            // as IS NULL. Each single quote is doubled so the value can sit between quotes in the
            // SQL literal, for example a'b becomes a''b.
            return value == null ? string.Empty : value.Replace("'", "''");
        }
        /// <summary>
        /// 增加语句
        /// </summary>
        private static string AddSqlForValue(db.WorkRecord model)
        {
            StringBuilder strSql = new StringBuilder();
            // ConfigSetting._US is the qualifier placed before .dbo, so the target table is named
            // in three parts.
            strSql.Append("insert into " + ConfigSetting._US + ".dbo.sj_yw_gdjl(");
            // The column order here must line up one to one with the value appends below; adding a
            // column means adding it in both places at the same position.
            strSql.Append("yhid,gdid,gdlx,dh,gdrq,gdtitle,gdlr,tjyhid,tjyhmc,tjdwid,tjdwmc,tjr,tjrid,gdsl,gdsl_sj,gdsl_slr,gdsl_slrid,gdsl_sljg,gdsl_sljgsm,bz,zt,cjrq,last_modified");
            strSql.Append(")");
            strSql.Append(" values(");
            // Each value is rendered by SetFieldValue.GetStringFieldValue and the results are
            // joined with commas; the first value has no leading comma.
            strSql.Append(SetFieldValue.GetStringFieldValue(model.yhid));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.gdid));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.gdlx));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.dh));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.gdrq));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.gdtitle));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.gdlr));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.tjyhid));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.tjyhmc));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.tjdwid));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.tjdwmc));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.tjr));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.tjrid));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.gdsl));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.gdsl_sj));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.gdsl_slr));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.gdsl_slrid));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.gdsl_sljg));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.gdsl_sljgsm));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.bz));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.zt));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.cjrq));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.last_modified));
            strSql.Append(")");
            return strSql.ToString();
        }
        /// <summary>
        /// 修改语句
        /// </summary>
        private static string UpdateSqlForValue(db.WorkRecord model)
        {
            StringBuilder strSql = new StringBuilder();
            // The statement sets every column except yhid and gdid, which appear only in the WHERE
            // clause, so this path cannot change a record's keys.
            strSql.Append("update " + ConfigSetting._US + ".dbo.sj_yw_gdjl set ");
            strSql.Append("gdlx = " + SetFieldValue.GetStringFieldValue(model.gdlx));
            strSql.Append(",dh = " + SetFieldValue.GetStringFieldValue(model.dh));
            strSql.Append(",gdrq = " + SetFieldValue.GetStringFieldValue(model.gdrq));
            strSql.Append(",gdtitle = " + SetFieldValue.GetStringFieldValue(model.gdtitle));
            strSql.Append(",gdlr = " + SetFieldValue.GetStringFieldValue(model.gdlr));
            strSql.Append(",tjyhid = " + SetFieldValue.GetStringFieldValue(model.tjyhid));
            strSql.Append(",tjyhmc = " + SetFieldValue.GetStringFieldValue(model.tjyhmc));
            strSql.Append(",tjdwid = " + SetFieldValue.GetStringFieldValue(model.tjdwid));
            strSql.Append(",tjdwmc = " + SetFieldValue.GetStringFieldValue(model.tjdwmc));
            strSql.Append(",tjr = " + SetFieldValue.GetStringFieldValue(model.tjr));
            strSql.Append(",tjrid = " + SetFieldValue.GetStringFieldValue(model.tjrid));
            strSql.Append(",gdsl = " + SetFieldValue.GetStringFieldValue(model.gdsl));
            strSql.Append(",gdsl_sj = " + SetFieldValue.GetStringFieldValue(model.gdsl_sj));
            strSql.Append(",gdsl_slr = " + SetFieldValue.GetStringFieldValue(model.gdsl_slr));
            strSql.Append(",gdsl_slrid = " + SetFieldValue.GetStringFieldValue(model.gdsl_slrid));
            strSql.Append(",gdsl_sljg = " + SetFieldValue.GetStringFieldValue(model.gdsl_sljg));
            strSql.Append(",gdsl_sljgsm = " + SetFieldValue.GetStringFieldValue(model.gdsl_sljgsm));
            strSql.Append(",bz = " + SetFieldValue.GetStringFieldValue(model.bz));
            strSql.Append(",zt = " + SetFieldValue.GetStringFieldValue(model.zt));
            strSql.Append(",cjrq = " + SetFieldValue.GetStringFieldValue(model.cjrq));
            strSql.Append(",last_modified = " + SetFieldValue.GetStringFieldValue(model.last_modified));
            // Because of zt = 0, a row that is already soft-deleted is not updated. A Delete still
            // works through here: the WHERE clause is tested against the stored zt, which is 0,
            // while the SET clause writes the model's zt of 1.
            strSql.Append(" where 1=1 and zt= 0 and yhid=" + SetFieldValue.GetStringFieldValue(model.yhid) + " and gdid=" +SetFieldValue.GetStringFieldValue(model.gdid) );
            return strSql.ToString();
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        private static db.WorkRecord GetModel(DbDataReader reader)
        {
            // The caller must already have called Read on the reader; a null or closed reader
            // gives null and no model.
            if (reader != null && !reader.IsClosed)
            {
                // A column holding DBNull is skipped, so that property keeps whatever value a new
                // db.WorkRecord starts with.
                db.WorkRecord model = new db.WorkRecord();
                // Indexing by column name needs every one of these 23 columns in the result; if
                // one is missing, the indexer throws rather than skipping it.
                if (reader["yhid"] != DBNull.Value)
                {
                    model.yhid = Convert.ToString(reader["yhid"]);
                }
                if (reader["gdid"] != DBNull.Value)
                {
                    model.gdid = Convert.ToString(reader["gdid"]);
                }
                if (reader["gdlx"] != DBNull.Value)
                {
                    model.gdlx = Convert.ToString(reader["gdlx"]);
                }
                if (reader["dh"] != DBNull.Value)
                {
                    model.dh = Convert.ToString(reader["dh"]);
                }
                if (reader["gdrq"] != DBNull.Value)
                {
                    // gdrq, gdsl_sj, cjrq and last_modified are converted to DateTime, gdsl to
                    // Boolean and zt to Byte; all the other columns are read as strings.
                    model.gdrq = Convert.ToDateTime(reader["gdrq"]);
                }
                if (reader["gdtitle"] != DBNull.Value)
                {
                    model.gdtitle = Convert.ToString(reader["gdtitle"]);
                }
                if (reader["gdlr"] != DBNull.Value)
                {
                    model.gdlr = Convert.ToString(reader["gdlr"]);
                }
                if (reader["tjyhid"] != DBNull.Value)
                {
                    model.tjyhid = Convert.ToString(reader["tjyhid"]);
                }
                if (reader["tjyhmc"] != DBNull.Value)
                {
                    model.tjyhmc = Convert.ToString(reader["tjyhmc"]);
                }
                if (reader["tjdwid"] != DBNull.Value)
                {
                    model.tjdwid = Convert.ToString(reader["tjdwid"]);
                }
                if (reader["tjdwmc"] != DBNull.Value)
                {
                    model.tjdwmc = Convert.ToString(reader["tjdwmc"]);
                }
                if (reader["tjr"] != DBNull.Value)
                {
                    model.tjr = Convert.ToString(reader["tjr"]);
                }
                if (reader["tjrid"] != DBNull.Value)
                {
                    model.tjrid = Convert.ToString(reader["tjrid"]);
                }
                if (reader["gdsl"] != DBNull.Value)
                {
                    model.gdsl = Convert.ToBoolean(reader["gdsl"]);
                }
                if (reader["gdsl_sj"] != DBNull.Value)
                {
                    model.gdsl_sj = Convert.ToDateTime(reader["gdsl_sj"]);
                }
                if (reader["gdsl_slr"] != DBNull.Value)
                {
                    model.gdsl_slr = Convert.ToString(reader["gdsl_slr"]);
                }
                if (reader["gdsl_slrid"] != DBNull.Value)
                {
                    model.gdsl_slrid = Convert.ToString(reader["gdsl_slrid"]);
                }
                if (reader["gdsl_sljg"] != DBNull.Value)
                {
                    model.gdsl_sljg = Convert.ToString(reader["gdsl_sljg"]);
                }
                if (reader["gdsl_sljgsm"] != DBNull.Value)
                {
                    model.gdsl_sljgsm = Convert.ToString(reader["gdsl_sljgsm"]);
                }
                if (reader["bz"] != DBNull.Value)
                {
                    model.bz = Convert.ToString(reader["bz"]);
                }
                if (reader["zt"] != DBNull.Value)
                {
                    model.zt = Convert.ToByte(reader["zt"]);
                }
                if (reader["cjrq"] != DBNull.Value)
                {
                    model.cjrq = Convert.ToDateTime(reader["cjrq"]);
                }
                if (reader["last_modified"] != DBNull.Value)
                {
                    model.last_modified = Convert.ToDateTime(reader["last_modified"]);
                }
                // A model is returned whenever the reader is open, even if every column was
                // DBNull.
                return model;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// DataTable转List
        /// </summary>
        /// <param name="dt">DataTable数据表名</param>
        public static List<db.WorkRecord> GetModel(DataTable dt)
        {
            // An empty table gives an empty list, not null.
            List<db.WorkRecord> models = new List<db.WorkRecord>();
            foreach (DataRow row in dt.Rows)
            {
                db.WorkRecord model = new db.WorkRecord();
                // Columns are read by name, so extra columns such as the key alias added by
                // GetModelFilter are ignored, but a missing one makes the DataRow indexer throw.
                if (row["yhid"] != DBNull.Value)
                {
                    model.yhid = Convert.ToString(row["yhid"]);
                }
                if (row["gdid"] != DBNull.Value)
                {
                    model.gdid = Convert.ToString(row["gdid"]);
                }
                if (row["gdlx"] != DBNull.Value)
                {
                    model.gdlx = Convert.ToString(row["gdlx"]);
                }
                if (row["dh"] != DBNull.Value)
                {
                    model.dh = Convert.ToString(row["dh"]);
                }
                if (row["gdrq"] != DBNull.Value)
                {
                    model.gdrq = Convert.ToDateTime(row["gdrq"]);
                }
                if (row["gdtitle"] != DBNull.Value)
                {
                    model.gdtitle = Convert.ToString(row["gdtitle"]);
                }
                if (row["gdlr"] != DBNull.Value)
                {
                    model.gdlr = Convert.ToString(row["gdlr"]);
                }
                if (row["tjyhid"] != DBNull.Value)
                {
                    model.tjyhid = Convert.ToString(row["tjyhid"]);
                }
                if (row["tjyhmc"] != DBNull.Value)
                {
                    model.tjyhmc = Convert.ToString(row["tjyhmc"]);
                }
                if (row["tjdwid"] != DBNull.Value)
                {
                    model.tjdwid = Convert.ToString(row["tjdwid"]);
                }
                if (row["tjdwmc"] != DBNull.Value)
                {
                    model.tjdwmc = Convert.ToString(row["tjdwmc"]);
                }
                if (row["tjr"] != DBNull.Value)
                {
                    model.tjr = Convert.ToString(row["tjr"]);
                }
                if (row["tjrid"] != DBNull.Value)
                {
                    model.tjrid = Convert.ToString(row["tjrid"]);
                }
                if (row["gdsl"] != DBNull.Value)
                {
                    model.gdsl = Convert.ToBoolean(row["gdsl"]);
                }
                if (row["gdsl_sj"] != DBNull.Value)
                {
                    model.gdsl_sj = Convert.ToDateTime(row["gdsl_sj"]);
                }
                if (row["gdsl_slr"] != DBNull.Value)
                {
                    model.gdsl_slr = Convert.ToString(row["gdsl_slr"]);
                }
                if (row["gdsl_slrid"] != DBNull.Value)
                {
                    model.gdsl_slrid = Convert.ToString(row["gdsl_slrid"]);
                }
                if (row["gdsl_sljg"] != DBNull.Value)
                {
                    model.gdsl_sljg = Convert.ToString(row["gdsl_sljg"]);
                }
                if (row["gdsl_sljgsm"] != DBNull.Value)
                {
                    model.gdsl_sljgsm = Convert.ToString(row["gdsl_sljgsm"]);
                }
                if (row["bz"] != DBNull.Value)
                {
                    model.bz = Convert.ToString(row["bz"]);
                }
                if (row["zt"] != DBNull.Value)
                {
                    model.zt = Convert.ToByte(row["zt"]);
                }
                if (row["cjrq"] != DBNull.Value)
                {
                    model.cjrq = Convert.ToDateTime(row["cjrq"]);
                }
                if (row["last_modified"] != DBNull.Value)
                {
                    model.last_modified = Convert.ToDateTime(row["last_modified"]);
                }
                // One model is added per row, in the table's row order.
                models.Add(model);
            }
            return models;
        }
        #endregion 私有方法

        #region 对外方法
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public static db.WorkRecord GetModel(string yhid, string gdid)
        {
            // Both keys pass through SqlText and are quoted. The lookup is limited to active rows,
            // so a soft-deleted record is returned as null.
            string strSql = "select * from " + ConfigSetting._US + ".dbo.sj_yw_gdjl where 1 = 1 and zt = 0 and yhid='" + SqlText(yhid) + "' and gdid='" + SqlText(gdid) + "'";
            db.WorkRecord model;
            // Only the first row is read; if more than one active row shares the same yhid and
            // gdid, the rest are ignored.
            DbDataReader dr = DbHelper.ExecuteReader(strSql);
            if (dr.Read())
            {
                model = GetModel(dr);
            }
            else
            {
                model = null;
            }
            // The reader is closed and disposed only on the normal path; a throw in GetModel(dr)
            // skips these two lines.
            dr.Close();
            dr.Dispose();
            return model;
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public static List<db.WorkRecord> GetModelFilter(string yhid, string strWhere)
        {
            List<db.WorkRecord> models = new List<db.WorkRecord>();
            // strWhere is appended as it stands after the yhid condition, so it must begin with
            // its own connector such as " and ..." or " order by ...". A null or empty strWhere
            // returns all active rows for that yhid. The gdid as 'key' alias adds a column that
            // GetModel(dt) does not read.
            string sql = "select *,gdid as 'key' from " + ConfigSetting._US + ".dbo.sj_yw_gdjl where 1 = 1 and zt = 0 and yhid='" + SqlText(yhid) + "' " + strWhere;
            DataSet ds = DbHelper.Query(sql);
            // The query is expected to yield at least one table; Tables[0] throws if the DataSet
            // is empty.
            DataTable dt = ds.Tables[0];
            dt.Dispose();
            // With no rows, the empty list created above is returned.
            if (dt.Rows.Count > 0)
            {
                models = GetModel(dt);
            }
            return models;
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public static bool Exists(string yhid, string gdid)
        {
            string strSql = "select count(1) from " + ConfigSetting._US + ".dbo.sj_yw_gdjl where 1 = 1 and zt = 0 and yhid='" + SqlText(yhid) + "' and gdid='" + SqlText(gdid) + "'";
            // A null scalar is treated as no match. Otherwise the count is converted to an integer
            // and any value above zero means an active row exists.
            object obj = DbHelper.GetSingle(strSql);
            if (obj == null)
            {
                return false;
            }
            else
            {
                return (Convert.ToInt32(obj) > 0);
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public static void Add(db.WorkRecord model)
        {
            StringBuilder strSql = new StringBuilder();
            // The insert is built by the same helper that AddSql exposes, so the executed text and
            // the returned text are identical.
            strSql.Append(AddSqlForValue(model));
            DbHelper.ExecuteSql(strSql.ToString());
        }
        /// <summary>
        /// 批量增加数据
        /// </summary>
        public static void Add(List<db.WorkRecord> List)
        {
            ArrayList strSqlList = new ArrayList();
            try
            {
                foreach (db.WorkRecord model in List)
                {
                    // Each model yields one insert statement, in list order. A null element would
                    // fail inside AddSqlForValue before anything is sent to the database.
                    strSqlList.Add(AddSqlForValue(model));
                }
                // The whole list is passed to DbHelper.ExecuteSqlTran in a single call after every
                // statement has been built. An empty list passes an empty batch.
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
        public static void Update(db.WorkRecord model)
        {
            StringBuilder strSql = new StringBuilder();
            // The update matches only an active row with the model's yhid and gdid, so a model
            // whose row is missing or soft-deleted changes nothing.
            strSql.Append(UpdateSqlForValue(model));
            DbHelper.ExecuteSql(strSql.ToString());
        }
        /// <summary>
        /// 批量修改数据
        /// </summary>
        public static void Update(List<db.WorkRecord> List)
        {
            ArrayList strSqlList = new ArrayList();
            try
            {
                foreach (db.WorkRecord model in List)
                {
                    strSqlList.Add(UpdateSqlForValue(model));
                }
                // All update statements go to ExecuteSqlTran together, in the order of the input
                // list.
                DbHelper.ExecuteSqlTran(strSqlList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public static string AddSql(db.WorkRecord model)
        {
            // The statement is returned and not run, so a caller can combine it with statements
            // for other tables before executing.
            return AddSqlForValue(model);
        }
        /// <summary>
        /// 批量增加数据
        /// </summary>
        public static ArrayList AddSql(List<db.WorkRecord> List)
        {
            ArrayList strSqlList = new ArrayList();
            try
            {
                foreach (db.WorkRecord model in List)
                {
                    strSqlList.Add(AddSqlForValue(model));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // The list holds one insert string per model, in input order.
            return strSqlList;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public static string UpdateSql(db.WorkRecord model)
        {
            // The returned text uses the same WHERE clause as Update, zt = 0 plus both keys.
            return UpdateSqlForValue(model);
        }
        /// <summary>
        /// 批量修改数据
        /// </summary>
        public static ArrayList UpdateSql(List<db.WorkRecord> List)
        {
            ArrayList strSqlList = new ArrayList();
            try
            {
                foreach (db.WorkRecord model in List)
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
        /// 存在则update,不存在则add
        ///注:返回sql语句
        /// </summary>
        public static string InsertUpdateSqlForValue(db.WorkRecord model)
        {
            // A null model gives an empty string, so a caller collecting statements gets nothing
            // to run for it.
            if (model == null) return string.Empty;
            StringBuilder builder = new StringBuilder();
            // The choice depends on the configured provider name. The MySQL branch decides insert
            // or update now, while the statement is being built. Every other provider gets a T-SQL
            // IF EXISTS block that decides when it is executed.
            if (ConfigSetting._providerName == "MySql.Data.MySqlClient")
            {
                // This branch runs a query against the database for each model, and the returned
                // statement reflects the table as it was at build time. If a matching row is added
                // or removed before the statement runs, the wrong kind of statement may be
                // executed.
                db.WorkRecord Entity = GetModel(model.yhid, model.gdid);
                if (Entity == null)
                    builder.Append(AddSqlForValue(model));
                else
                    builder.Append(UpdateSqlForValue(model));
            }
            else
            {
                // The existence test also requires zt = 0, so when only a soft-deleted row has
                // these keys the ELSE branch runs and tries to insert a new row.
                builder.Append("IF EXISTS(SELECT yhid FROM " + ConfigSetting._US + ".dbo.sj_yw_gdjl where 1=1 and zt=0 and yhid='" + SqlText(model.yhid) + "' and gdid='" + SqlText(model.gdid) + "')");
                builder.Append(" BEGIN ");
                // The update and the insert in this block are built from the same model, so both
                // branches write the same column values.
                builder.Append(UpdateSqlForValue(model));
                builder.Append(" END");
                builder.Append(" ELSE");
                builder.Append(" BEGIN ");
                builder.Append(AddSqlForValue(model));
                builder.Append(" END");
            }
            return builder.ToString();
        }
        /// <summary>
        /// 存在则update,不存在则add
        ///注:返回sql语句
        /// </summary>
        public static ArrayList InsertUpdateSqlForValue(List<db.WorkRecord> List)
        {
            ArrayList sqlList = new ArrayList();
            // Models are processed one at a time in list order, and each yields exactly one
            // statement; a null element throws when its keys are read.
            foreach (var model in List)
            {
                StringBuilder builder = new StringBuilder();
                if (ConfigSetting._providerName == "MySql.Data.MySqlClient")
                {
                    // As in the single-model version, existence is checked per model at build
                    // time. A later model with the same keys as an earlier one still sees the
                    // table as it was before any of these statements ran.
                    db.WorkRecord Entity = GetModel(model.yhid, model.gdid);
                    if (Entity == null)
                        builder.Append(AddSqlForValue(model));
                    else
                        builder.Append(UpdateSqlForValue(model));
                    sqlList.Add(builder.ToString());
                }
                else
                {
                    builder.Append("IF EXISTS(SELECT yhid FROM " + ConfigSetting._US + ".dbo.sj_yw_gdjl where 1=1 and zt=0 and yhid='" + SqlText(model.yhid) + "' and gdid='" + SqlText(model.gdid) + "')");
                    builder.Append(" BEGIN ");
                    builder.Append(UpdateSqlForValue(model));
                    builder.Append(" END");
                    builder.Append(" ELSE");
                    builder.Append(" BEGIN ");
                    builder.Append(AddSqlForValue(model));
                    // The statement ends with " END;" and Trim(';') then strips the trailing
                    // semicolon, so each entry ends in " END", the same as the single-model
                    // version.
                    builder.Append(" END;");
                    sqlList.Add(builder.ToString().Trim(';'));
                }
            }
            return sqlList;
        }
        /// <summary>
        /// 删除一条数据
        ///</summary>
        public static void Delete(string yhid, string gdid)
        {
            // Only an active row is loaded. If none exists, or it is already soft-deleted, the
            // method does nothing and reports nothing.
            db.WorkRecord model = GetModel(yhid, gdid);
            if (model != null)
            {
                // Setting zt to 1 soft-deletes the row: GetModel, Exists and GetModelFilter stop
                // returning it, and later updates no longer match it.
                model.zt = 1;
                model.last_modified = DateTime.Now;
                // The update writes back every column from the freshly loaded row, so apart from
                // zt and last_modified the stored values are left as they were.
                Update(model);
            }
        }
        /// <summary>
        /// 批量删除数据
        ///</summary>
        public static void Delete(List<db.WorkRecord> List)
        {
            ArrayList strSqlList = new ArrayList();
            try
            {
                foreach (db.WorkRecord model in List)
                {
                    // The caller's own objects are changed in place, so after this call every
                    // model in the list has zt = 1 and a new last_modified.
                    model.zt = 1;
                    model.last_modified = DateTime.Now;
                    // Unlike the single Delete, the stored row is not reloaded. The update writes
                    // every column from the models as passed in, so any other field the caller
                    // changed is written too.
                    strSqlList.Add(UpdateSql(model));
                }
                // All soft-delete updates are sent in one ExecuteSqlTran call.
                DbHelper.ExecuteSqlTran(strSqlList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion 对外方法
        #endregion 方法=================================================
        #region 日志==================================================================
        /// <summary>
        /// 日志写入
        /// </summary>
        public static JArray RzWrite(db.WorkRecord model, string status, string rzbz, loginCzy Czy)
        {
            JArray rzArr = new JArray();
            // The stored row is loaded with the model's own keys. If no active row exists, as for
            // a new record, the method returns an empty array.
            db.WorkRecord info = GetModel(model.yhid, model.gdid);
            if (info != null)
            {
                // The field list for the table is read once and reused for every changed field
                // below.
                JArray fileArrs = DbWrite.fileArr("sj_yw_gdjl");
                // The shared log header is built as soon as a stored row is found, even if no
                // field has changed, and the same rzInfo object is passed to every RzObjWrite call
                // for this record.
                JObject rzInfo = RzPubModel(model, status, rzbz, Czy);
                // Each check compares the incoming value with the stored one and, when they
                // differ, adds one entry with the stored value first and the new value second.
                // Unchanged fields add nothing.
                if (model.yhid != info.yhid)
                    rzArr.Add(DbWrite.RzObjWrite("yhid", fileArrs, info.yhid, model.yhid, rzInfo, Czy.dwid));
                if (model.gdid != info.gdid)
                    rzArr.Add(DbWrite.RzObjWrite("gdid", fileArrs, info.gdid, model.gdid, rzInfo, Czy.dwid));
                if (model.gdlx != info.gdlx)
                    rzArr.Add(DbWrite.RzObjWrite("gdlx", fileArrs, info.gdlx, model.gdlx, rzInfo, Czy.dwid));
                if (model.dh != info.dh)
                    rzArr.Add(DbWrite.RzObjWrite("dh", fileArrs, info.dh, model.dh, rzInfo, Czy.dwid));
                if (model.gdrq != info.gdrq)
                    rzArr.Add(DbWrite.RzObjWrite("gdrq", fileArrs, info.gdrq, model.gdrq, rzInfo, Czy.dwid));
                if (model.gdtitle != info.gdtitle)
                    rzArr.Add(DbWrite.RzObjWrite("gdtitle", fileArrs, info.gdtitle, model.gdtitle, rzInfo, Czy.dwid));
                if (model.gdlr != info.gdlr)
                    rzArr.Add(DbWrite.RzObjWrite("gdlr", fileArrs, info.gdlr, model.gdlr, rzInfo, Czy.dwid));
                if (model.tjyhid != info.tjyhid)
                    rzArr.Add(DbWrite.RzObjWrite("tjyhid", fileArrs, info.tjyhid, model.tjyhid, rzInfo, Czy.dwid));
                if (model.tjyhmc != info.tjyhmc)
                    rzArr.Add(DbWrite.RzObjWrite("tjyhmc", fileArrs, info.tjyhmc, model.tjyhmc, rzInfo, Czy.dwid));
                if (model.tjdwid != info.tjdwid)
                    rzArr.Add(DbWrite.RzObjWrite("tjdwid", fileArrs, info.tjdwid, model.tjdwid, rzInfo, Czy.dwid));
                if (model.tjdwmc != info.tjdwmc)
                    rzArr.Add(DbWrite.RzObjWrite("tjdwmc", fileArrs, info.tjdwmc, model.tjdwmc, rzInfo, Czy.dwid));
                if (model.tjr != info.tjr)
                    rzArr.Add(DbWrite.RzObjWrite("tjr", fileArrs, info.tjr, model.tjr, rzInfo, Czy.dwid));
                if (model.tjrid != info.tjrid)
                    rzArr.Add(DbWrite.RzObjWrite("tjrid", fileArrs, info.tjrid, model.tjrid, rzInfo, Czy.dwid));
                // gdsl is a Boolean and the date fields are DateTimes in GetModel, so for these
                // the comparison is by value rather than by string.
                if (model.gdsl != info.gdsl)
                    rzArr.Add(DbWrite.RzObjWrite("gdsl", fileArrs, info.gdsl, model.gdsl, rzInfo, Czy.dwid));
                if (model.gdsl_sj != info.gdsl_sj)
                    rzArr.Add(DbWrite.RzObjWrite("gdsl_sj", fileArrs, info.gdsl_sj, model.gdsl_sj, rzInfo, Czy.dwid));
                if (model.gdsl_slr != info.gdsl_slr)
                    rzArr.Add(DbWrite.RzObjWrite("gdsl_slr", fileArrs, info.gdsl_slr, model.gdsl_slr, rzInfo, Czy.dwid));
                if (model.gdsl_slrid != info.gdsl_slrid)
                    rzArr.Add(DbWrite.RzObjWrite("gdsl_slrid", fileArrs, info.gdsl_slrid, model.gdsl_slrid, rzInfo, Czy.dwid));
                if (model.gdsl_sljg != info.gdsl_sljg)
                    rzArr.Add(DbWrite.RzObjWrite("gdsl_sljg", fileArrs, info.gdsl_sljg, model.gdsl_sljg, rzInfo, Czy.dwid));
                if (model.gdsl_sljgsm != info.gdsl_sljgsm)
                    rzArr.Add(DbWrite.RzObjWrite("gdsl_sljgsm", fileArrs, info.gdsl_sljgsm, model.gdsl_sljgsm, rzInfo, Czy.dwid));
                if (model.bz != info.bz)
                    rzArr.Add(DbWrite.RzObjWrite("bz", fileArrs, info.bz, model.bz, rzInfo, Czy.dwid));
                // A soft delete shows up here as a change of zt from 0 to 1, provided this runs
                // before the update that stores it.
                if (model.zt != info.zt)
                    rzArr.Add(DbWrite.RzObjWrite("zt", fileArrs, info.zt, model.zt, rzInfo, Czy.dwid));
                if (model.cjrq != info.cjrq)
                    rzArr.Add(DbWrite.RzObjWrite("cjrq", fileArrs, info.cjrq, model.cjrq, rzInfo, Czy.dwid));
                // last_modified is compared like any other field, so a model carrying a new
                // timestamp always adds at least this entry.
                if (model.last_modified != info.last_modified)
                    rzArr.Add(DbWrite.RzObjWrite("last_modified", fileArrs, info.last_modified, model.last_modified, rzInfo, Czy.dwid));
            }
            // One entry is returned per differing field, in the order of the checks above.
            return rzArr;
        }
        /// <summary>
        /// 列表日志写入
        /// </summary>
        public static JArray RzWriteList(List<db.WorkRecord> models, string status, string rzbz, loginCzy Czy)
        {
            JArray rzArr = new JArray();
            foreach (db.WorkRecord model in models)
            {
                // Each model runs its own lookup through RzWrite, so a list of n models issues n
                // queries.
                JArray modelRzArr = RzWrite(model, status, rzbz, Czy);
                // JArray.Merge with default settings concatenates arrays, so the entries are
                // appended in model order.
                rzArr.Merge(modelRzArr);
            }
            return rzArr;
        }
        /// <summary>
        /// 日志模型填充
        /// </summary>
        private static JObject RzPubModel(db.WorkRecord model, string status, string rzbz, loginCzy Czy)
        {
            // This call passes "1" as a second argument, unlike the fileArr call in RzWrite; the
            // resulting list is used only for fileWrite below.
            JArray fileArrs = DbWrite.fileArr("sj_yw_gdjl", "1");
            // The model is serialized to JSON and parsed back, giving fileWrite a JObject view of
            // the incoming values.
            JObject modelObj = JObject.Parse(JsonConvert.SerializeObject(model));
            JObject rzInfo = new JObject();
            rzInfo.Add("yhid", Czy.yhid);
            // A new GUID in "N" format, 32 hex digits with no hyphens, gives each call its own log
            // id.
            rzInfo.Add("rzid", Guid.NewGuid().ToString("N"));
            rzInfo.Add("czyid", Czy.czyid);
            rzInfo.Add("czyxm", Czy.xm);
            rzInfo.Add("rq", DateTime.Now);
            // A null or empty status is stored as "edit", and a null or empty rzbz as "数据变更".
            rzInfo.Add("status", string.IsNullOrEmpty(status) ? "edit" : status);
            rzInfo.Add("rzbz", string.IsNullOrEmpty(rzbz) ? "数据变更" : rzbz);
            rzInfo.Add("tbname", "sj_yw_gdjl");
            // fileWrite receives the header, the serialized model and the field list, and works on
            // the same rzInfo object that is returned to RzWrite.
            DbWrite.fileWrite(rzInfo, modelObj, fileArrs);
            return rzInfo;
        }
        #endregion 日志==============================================================
    }
}
