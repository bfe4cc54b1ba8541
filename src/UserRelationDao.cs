/*
 * Reads and writes rows of the sj_yw_yhgx table by building SQL text from db.sj_yw_yhgx models and
 * passing it to DbHelper, and builds change-log JSON for those rows. A row is identified by yhid,
 * sjid and dwid together, and every read, existence check, update and upsert test only considers
 * rows whose zt is 0. Delete never removes a row: it sets zt to 1 through the update statement, so
 * the row drops out of later reads. The private builders AddSqlForValue and UpdateSqlForValue
 * produce the insert and update text reused by the single, batch, SQL-returning and upsert
 * methods, and batch methods hand their statement lists to DbHelper.ExecuteSqlTran in one call.
 * The logging part loads the stored row for a model, compares it field by field and collects one
 * DbWrite.RzObjWrite entry per changed field, all sharing a header built by RzPubModel.
 */
using CoreModels;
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
    /// Holds no instance state; every member is static, and the table name is always prefixed with
    /// ConfigSetting._US plus ".dbo.", so that setting must be in place before any call.
    /// </summary>
    public class UserRelationDao
    {
        #region sql方式
        /// <summary>
        /// 转义sql字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        static string SqlText(string value)
        {
            // Used only where a value is placed inside '...' literals in this class; doubling
            // quotes keeps the literal closed, e.g. a'b becomes a''b, and a null key becomes ''
            // and so matches rows whose column is empty.
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// 添加sql
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        static string AddSqlForValue(db.sj_yw_yhgx model)
        {
            // Produces a single INSERT with all 15 columns; the column list on the next lines and
            // the value order below must stay in the same sequence, so adding a column means
            // editing both.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into " + ConfigSetting._US + ".dbo.sj_yw_yhgx(");
            strSql.Append("yhid,sjid,dwid,gxr,gxrid,gxrq,gxcs,gxcs_jg,gxsm,bz,zt,cjrq,cjr,cjrid,last_modified");
            strSql.Append(")");
            strSql.Append(" values(");
            // Each value is formatted by SetFieldValue.GetStringFieldValue and inserted as
            // returned, without passing through SqlText.
            strSql.Append(OtherHelper.SetFieldValue.GetStringFieldValue(model.yhid));
            strSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.sjid));
            strSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.dwid));
            strSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.gxr));
            strSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.gxrid));
            strSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.gxrq));
            strSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.gxcs));
            strSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.gxcs_jg));
            strSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.gxsm));
            strSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.bz));
            strSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.zt));
            strSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.cjrq));
            strSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.cjr));
            strSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.cjrid));
            strSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.last_modified));
            strSql.Append(")");
            return strSql.ToString();
        }

        /// <summary>
        /// 更新sql
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        static string UpdateSqlForValue(db.sj_yw_yhgx model)
        {
            // Sets every non-key column, including zt, cjrq, cjr and cjrid, from the model, so a
            // model holding defaults overwrites the stored values with them; the three key columns
            // are only used in the WHERE clause.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update " + ConfigSetting._US + ".dbo.sj_yw_yhgx set ");
            strSql.Append("gxr = " + OtherHelper.SetFieldValue.GetStringFieldValue(model.gxr));
            strSql.Append(",gxrid = " + OtherHelper.SetFieldValue.GetStringFieldValue(model.gxrid));
            strSql.Append(",gxrq = " + OtherHelper.SetFieldValue.GetStringFieldValue(model.gxrq));
            strSql.Append(",gxcs = " + OtherHelper.SetFieldValue.GetStringFieldValue(model.gxcs));
            strSql.Append(",gxcs_jg = " + OtherHelper.SetFieldValue.GetStringFieldValue(model.gxcs_jg));
            strSql.Append(",gxsm = " + OtherHelper.SetFieldValue.GetStringFieldValue(model.gxsm));
            strSql.Append(",bz = " + OtherHelper.SetFieldValue.GetStringFieldValue(model.bz));
            strSql.Append(",zt = " + OtherHelper.SetFieldValue.GetStringFieldValue(model.zt));
            strSql.Append(",cjrq = " + OtherHelper.SetFieldValue.GetStringFieldValue(model.cjrq));
            strSql.Append(",cjr = " + OtherHelper.SetFieldValue.GetStringFieldValue(model.cjr));
            strSql.Append(",cjrid = " + OtherHelper.SetFieldValue.GetStringFieldValue(model.cjrid));
            strSql.Append(",last_modified = " + OtherHelper.SetFieldValue.GetStringFieldValue(model.last_modified));
            // Matches the key triple and zt = 0 only, so an update against a missing row or one
            // whose zt is no longer 0 changes nothing and raises no error.
            strSql.Append(" where 1=1 and zt= 0 and yhid=" + OtherHelper.SetFieldValue.GetStringFieldValue(model.yhid) + " and sjid=" + OtherHelper.SetFieldValue.GetStringFieldValue(model.sjid) + " and dwid=" + OtherHelper.SetFieldValue.GetStringFieldValue(model.dwid) + "");
            return strSql.ToString();
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        /// <param name="reader"></param>
        /// <returns></returns>
        static db.sj_yw_yhgx GetModel(DbDataReader reader)
        {
            // Maps the reader's current row, so the caller must already have called Read; a null
            // or closed reader yields null, and a DBNull column leaves that property at its
            // default.
            if (reader != null && !reader.IsClosed)
            {
                db.sj_yw_yhgx model = new db.sj_yw_yhgx();
                if (reader["yhid"] is DBNull == false) model.yhid = Convert.ToString(reader["yhid"]);
                if (reader["sjid"] is DBNull == false) model.sjid = Convert.ToString(reader["sjid"]);
                if (reader["dwid"] is DBNull == false) model.dwid = Convert.ToString(reader["dwid"]);
                if (reader["gxr"] is DBNull == false) model.gxr = Convert.ToString(reader["gxr"]);
                if (reader["gxrid"] is DBNull == false) model.gxrid = Convert.ToString(reader["gxrid"]);
                // gxrq, cjrq and last_modified are converted to DateTime, gxcs to bool and zt to
                // byte; every other column is read as a string.
                if (reader["gxrq"] is DBNull == false) model.gxrq = Convert.ToDateTime(reader["gxrq"]);
                if (reader["gxcs"] is DBNull == false) model.gxcs = Convert.ToBoolean(reader["gxcs"]);
                if (reader["gxcs_jg"] is DBNull == false) model.gxcs_jg = Convert.ToString(reader["gxcs_jg"]);
                if (reader["gxsm"] is DBNull == false) model.gxsm = Convert.ToString(reader["gxsm"]);
                if (reader["bz"] is DBNull == false) model.bz = Convert.ToString(reader["bz"]);
                if (reader["zt"] is DBNull == false) model.zt = Convert.ToByte(reader["zt"]);
                if (reader["cjrq"] is DBNull == false) model.cjrq = Convert.ToDateTime(reader["cjrq"]);
                if (reader["cjr"] is DBNull == false) model.cjr = Convert.ToString(reader["cjr"]);
                if (reader["cjrid"] is DBNull == false) model.cjrid = Convert.ToString(reader["cjrid"]);
                if (reader["last_modified"] is DBNull == false) model.last_modified = Convert.ToDateTime(reader["last_modified"]);
                return model;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 把datatable转model
        /// </summary>
        /// <param name="dt"></param>
        /// <returns></returns>
        public static List<db.sj_yw_yhgx> GetModel(DataTable dt)
        {
            // Same column mapping as the reader overload, applied to every row in order; a table
            // with no rows gives an empty list, and every one of the 15 columns must exist in the
            // table or the DataRow indexer throws.
            List<db.sj_yw_yhgx> models = new List<db.sj_yw_yhgx>();
            foreach (DataRow dr in dt.Rows)
            {
                db.sj_yw_yhgx model = new db.sj_yw_yhgx();
                if (dr["yhid"] is DBNull == false) model.yhid = Convert.ToString(dr["yhid"]);
                if (dr["sjid"] is DBNull == false) model.sjid = Convert.ToString(dr["sjid"]);
                if (dr["dwid"] is DBNull == false) model.dwid = Convert.ToString(dr["dwid"]);
                if (dr["gxr"] is DBNull == false) model.gxr = Convert.ToString(dr["gxr"]);
                if (dr["gxrid"] is DBNull == false) model.gxrid = Convert.ToString(dr["gxrid"]);
                if (dr["gxrq"] is DBNull == false) model.gxrq = Convert.ToDateTime(dr["gxrq"]);
                if (dr["gxcs"] is DBNull == false) model.gxcs = Convert.ToBoolean(dr["gxcs"]);
                if (dr["gxcs_jg"] is DBNull == false) model.gxcs_jg = Convert.ToString(dr["gxcs_jg"]);
                if (dr["gxsm"] is DBNull == false) model.gxsm = Convert.ToString(dr["gxsm"]);
                if (dr["bz"] is DBNull == false) model.bz = Convert.ToString(dr["bz"]);
                if (dr["zt"] is DBNull == false) model.zt = Convert.ToByte(dr["zt"]);
                if (dr["cjrq"] is DBNull == false) model.cjrq = Convert.ToDateTime(dr["cjrq"]);
                if (dr["cjr"] is DBNull == false) model.cjr = Convert.ToString(dr["cjr"]);
                if (dr["cjrid"] is DBNull == false) model.cjrid = Convert.ToString(dr["cjrid"]);
                if (dr["last_modified"] is DBNull == false) model.last_modified = Convert.ToDateTime(dr["last_modified"]);
                models.Add(model);
            }
            return models;
        }

        /// <summary>
        /// 根据条件得到对象
        /// </summary>
        /// <param name="yhid"></param>
        /// <param name="sjid"></param>
        /// <param name="dwid"></param>
        public static db.sj_yw_yhgx GetModel(string yhid, string sjid, string dwid)
        {
            // Only the first matching row is read, so if several live rows share the key triple
            // the first one the database returns wins; no match gives null.
            string strSql = "select * from " + ConfigSetting._US + ".dbo.sj_yw_yhgx where 1 = 1 and zt = 0 and yhid='" + SqlText(yhid) + "' and sjid='" + SqlText(sjid) + "' and dwid='" + SqlText(dwid) + "'";
            db.sj_yw_yhgx model;
            DbDataReader reader = DbHelper.ExecuteReader(strSql);
            if (reader.Read())
            {
                model = GetModel(reader);
            }
            else
            {
                model = null;
            }
            // The reader is closed and disposed before returning, after the model has been copied
            // out of it.
            reader.Close();
            reader.Dispose();
            return model;
        }

        /// <summary>
        /// 根据条件得到列表
        /// </summary>
        /// <param name="yhid"></param>
        /// <param name="strWhere"></param>
        public static List<db.sj_yw_yhgx> GetModelFilter(string yhid, string strWhere)
        {
            List<db.sj_yw_yhgx> models = new List<db.sj_yw_yhgx>();
            // strWhere is appended as written after the yhid condition, so it must be empty or a
            // continuation such as " and sjid like 'x%'" or an order-by clause; a null strWhere
            // concatenates as empty, giving all live rows for yhid. The extra 'key' alias column
            // is ignored by the DataTable mapper.
            string strSql = "select *,sjid as 'key' from " + ConfigSetting._US + ".dbo.sj_yw_yhgx where 1 = 1 and zt = 0 and yhid='" + SqlText(yhid) + "' " + strWhere;
            DataTable dt = DbHelper.Query(strSql).Tables[0];
            dt.Dispose();
            // When the query returns no rows, the empty list created above is returned, never
            // null.
            if (dt.Rows.Count > 0)
            {
                models = GetModel(dt);
            }
            return models;
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        /// <param name="yhid"></param>
        /// <param name="sjid"></param>
        /// <param name="dwid"></param>
        /// <returns></returns>
        public static bool Exists(string yhid, string sjid, string dwid)
        {
            // Counts live rows for the key triple; a null result from GetSingle is treated as
            // zero, so the method returns false.
            string strSql = "select count(1) from " + ConfigSetting._US + ".dbo.sj_yw_yhgx where 1 = 1 and zt = 0 and yhid='" + SqlText(yhid) + "' and sjid='" + SqlText(sjid) + "' and dwid='" + SqlText(dwid) + "'";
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

        /// <summary>
        /// 只添加一条记录
        /// </summary>
        /// <param name="model"></param>
        public static void Add(db.sj_yw_yhgx model)
        {
            // Executes one INSERT directly, with no check for an existing live row; use Exists or
            // InsertUpdateSqlForValue first if the key might already be present.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(AddSqlForValue(model));
            DbHelper.ExecuteSql(strSql.ToString());
        }

        /// <summary>
        /// 批量添加数据
        /// </summary>
        /// <param name="List"></param>
        public static void Add(List<db.sj_yw_yhgx> List)
        {
            // All insert statements are built first and then passed to ExecuteSqlTran in a single
            // call, in list order; an empty list sends an empty ArrayList.
            ArrayList StrSqlList = new ArrayList();
            try
            {
                foreach (db.sj_yw_yhgx model in List)
                {
                    StrSqlList.Add(AddSqlForValue(model));
                }
                DbHelper.ExecuteSqlTran(StrSqlList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 只更新一条记录
        /// </summary>
        /// <param name="model"></param>
        public static void Update(db.sj_yw_yhgx model)
        {
            // Runs the update for the model's key triple; it affects no row unless a live row (zt
            // = 0) exists for that key.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(UpdateSqlForValue(model));
            DbHelper.ExecuteSql(strSql.ToString());
        }

        /// <summary>
        /// 批量更新数据
        /// </summary>
        /// <param name="List"></param>
        public static void Update(List<db.sj_yw_yhgx> List)
        {
            // Like the batch Add: one update statement per model, built first and then passed to
            // ExecuteSqlTran together.
            ArrayList StrSqlList = new ArrayList();
            try
            {
                foreach (db.sj_yw_yhgx model in List)
                {
                    StrSqlList.Add(UpdateSqlForValue(model));
                }
                DbHelper.ExecuteSqlTran(StrSqlList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 添加一条记录返回一个sql
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static string AddSql(db.sj_yw_yhgx model)
        {
            // Returns the insert text without running it, so callers can combine it with other
            // statements in their own batch.
            return AddSqlForValue(model);
        }

        /// <summary>
        /// 添加一组数据返回一个sql集合
        /// </summary>
        /// <param name="List"></param>
        /// <returns></returns>
        public static ArrayList AddSql(List<db.sj_yw_yhgx> List)
        {
            // Returns one insert string per model in list order, nothing is executed.
            ArrayList StrSqlList = new ArrayList();
            try
            {
                foreach (db.sj_yw_yhgx model in List)
                {
                    StrSqlList.Add(AddSqlForValue(model));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return StrSqlList;
        }

        /// <summary>
        /// 更新一条记录返回一个sql
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static string UpdateSql(db.sj_yw_yhgx model)
        {
            return UpdateSqlForValue(model);
        }

        /// <summary>
        /// 更新一组数据返回一个sql集合
        /// </summary>
        /// <param name="List"></param>
        /// <returns></returns>
        public static ArrayList UpdateSql(List<db.sj_yw_yhgx> List)
        {
            // Returns one update string per model in list order, nothing is executed.
            ArrayList StrSqlList = new ArrayList();
            try
            {
                foreach (db.sj_yw_yhgx model in List)
                {
                    StrSqlList.Add(UpdateSqlForValue(model));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return StrSqlList;
        }

        /// <summary>
        /// 插入列新增或已存在更新数据的sql
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        public static string InsertUpdateSqlForValue(db.sj_yw_yhgx model)
        {
            // A null model yields an empty string rather than SQL, so callers collecting
            // statements should skip empty results.
            if (model == null)
            {
                return string.Empty;
            }
            StringBuilder strSql = new StringBuilder();
            // For the MySQL provider the insert-or-update choice is made now in C# by querying the
            // current row, so the returned text is fixed: a live row for the key gives update
            // text, none gives insert text, and a row that changes between this check and
            // execution is not seen.
            if (ConfigSetting._providerName == "MySql.Data.MySqlClient")
            {
                var mm = GetModel(model.yhid, model.sjid, model.dwid);
                if (mm == null)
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
                // For other providers the choice is made by the database when the text runs: IF
                // EXISTS over live rows picks the update block, otherwise the insert block. In
                // both paths a row with the same key but zt other than 0 counts as absent, so an
                // insert is produced.
                strSql.Append("IF EXISTS(SELECT yhid FROM " + ConfigSetting._US + ".dbo.sj_yw_yhgx where 1=1 and zt=0 and yhid='" + SqlText(model.yhid) + "' and sjid='" + SqlText(model.sjid) + "' and dwid='" + SqlText(model.dwid) + "')");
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
        /// 插入列新增或已存在更新数据的sql集合
        /// </summary>
        /// <param name="List"></param>
        /// <returns></returns>
        public static ArrayList InsertUpdateSqlForValue(List<db.sj_yw_yhgx> List)
        {
            // Applies the same choice per model; elements are not checked for null, so a null
            // element throws when its yhid is read.
            ArrayList StrSqlList = new ArrayList();
            foreach (db.sj_yw_yhgx model in List)
            {
                StringBuilder strSql = new StringBuilder();
                if (ConfigSetting._providerName == "MySql.Data.MySqlClient")
                {
                    var mm = GetModel(model.yhid, model.sjid, model.dwid);
                    if (mm == null)
                    {
                        strSql.Append(AddSqlForValue(model));
                    }
                    else
                    {
                        strSql.Append(UpdateSqlForValue(model));
                    }
                    StrSqlList.Add(strSql.ToString());
                }
                else
                {
                    strSql.Append("IF EXISTS(SELECT yhid FROM " + ConfigSetting._US + ".dbo.sj_yw_yhgx where 1=1 and zt=0 and yhid='" + SqlText(model.yhid) + "' and sjid='" + SqlText(model.sjid) + "' and dwid='" + SqlText(model.dwid) + "')");
                    strSql.Append(" BEGIN ");
                    strSql.Append(UpdateSqlForValue(model));
                    strSql.Append(" END");
                    strSql.Append(" ELSE");
                    strSql.Append(" BEGIN ");
                    strSql.Append(AddSqlForValue(model));
                    // The trailing ";" appended here is then stripped by Trim(';'), so each
                    // element ends in " END" just like the single-model version; the start is
                    // "IF", so only the end is trimmed.
                    strSql.Append(" END;");
                    StrSqlList.Add(strSql.ToString().Trim(';'));
                }
            }
            return StrSqlList;
        }

        /// <summary>
        /// 只删除一条记录
        /// </summary>
        /// <param name="yhid"></param>
        /// <param name="sjid"></param>
        /// <param name="dwid"></param>
        public static void Delete(string yhid, string sjid, string dwid)
        {
            // Soft delete: the live row is reloaded, zt is set to 1 and last_modified to now, then
            // it is written back. The WHERE still matches zt = 0 while SET writes zt = 1, so
            // afterwards GetModel and Exists no longer see the row; a missing row is silently
            // ignored.
            db.sj_yw_yhgx model = GetModel(yhid, sjid, dwid);
            if (model != null)
            {
                model.zt = 1;
                model.last_modified = DateTime.Now;
                Update(model);
            }
        }

        /// <summary>
        /// 批量删除数据
        /// </summary>
        /// <param name="List"></param>
        public static void Delete(List<db.sj_yw_yhgx> List)
        {
            // Unlike the single Delete, rows are not reloaded: the caller's models are changed in
            // place (zt = 1, last_modified = now), and all their other fields are written as the
            // caller supplied them.
            ArrayList StrSqlList = new ArrayList();
            try
            {
                foreach (db.sj_yw_yhgx model in List)
                {
                    model.zt = 1;
                    model.last_modified = DateTime.Now;
                    StrSqlList.Add(UpdateSql(model));
                }
                DbHelper.ExecuteSqlTran(StrSqlList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region 日志记录
        /// <summary>
        /// 添加日志
        /// </summary>
        /// <param name="model"></param>
        /// <param name="status"></param>
        /// <param name="rzbz"></param>
        /// <param name="Czy"></param>
        /// <returns></returns>
        public static JArray RzWrite(db.sj_yw_yhgx model, string status, string rzbz, loginCzy Czy)
        {
            // Must be called before the change is saved, because it compares the model with the
            // row currently stored; called afterwards, stored and new values match and nothing is
            // logged. No live row for the key gives an empty array.
            JArray arrline = new JArray();
            var dmodel = GetModel(model.yhid, model.sjid, model.dwid);
            if (dmodel != null)
            {
                JArray fileArr = DbWrite.fileArr("sj_yw_yhgx");//获取一个对象的文件结构
                JObject rzjob = RzPubModel(model, status, rzbz, Czy);//公共记录对象
                // One entry per differing field, each carrying the field name, the field
                // structure, old value, new value, the shared header object and Czy.dwid; strings
                // and DateTimes are compared by value.
                if (model.yhid != dmodel.yhid) { arrline.Add(DbWrite.RzObjWrite("yhid", fileArr, dmodel.yhid, model.yhid, rzjob, Czy.dwid)); }
                if (model.sjid != dmodel.sjid) { arrline.Add(DbWrite.RzObjWrite("sjid", fileArr, dmodel.sjid, model.sjid, rzjob, Czy.dwid)); }
                if (model.dwid != dmodel.dwid) { arrline.Add(DbWrite.RzObjWrite("dwid", fileArr, dmodel.dwid, model.dwid, rzjob, Czy.dwid)); }
                if (model.gxr != dmodel.gxr) { arrline.Add(DbWrite.RzObjWrite("gxr", fileArr, dmodel.gxr, model.gxr, rzjob, Czy.dwid)); }
                if (model.gxrid != dmodel.gxrid) { arrline.Add(DbWrite.RzObjWrite("gxrid", fileArr, dmodel.gxrid, model.gxrid, rzjob, Czy.dwid)); }
                if (model.gxrq != dmodel.gxrq) { arrline.Add(DbWrite.RzObjWrite("gxrq", fileArr, dmodel.gxrq, model.gxrq, rzjob, Czy.dwid)); }
                if (model.gxcs != dmodel.gxcs) { arrline.Add(DbWrite.RzObjWrite("gxcs", fileArr, dmodel.gxcs, model.gxcs, rzjob, Czy.dwid)); }
                if (model.gxcs_jg != dmodel.gxcs_jg) { arrline.Add(DbWrite.RzObjWrite("gxcs_jg", fileArr, dmodel.gxcs_jg, model.gxcs_jg, rzjob, Czy.dwid)); }
                if (model.gxsm != dmodel.gxsm) { arrline.Add(DbWrite.RzObjWrite("gxsm", fileArr, dmodel.gxsm, model.gxsm, rzjob, Czy.dwid)); }
                if (model.bz != dmodel.bz) { arrline.Add(DbWrite.RzObjWrite("bz", fileArr, dmodel.bz, model.bz, rzjob, Czy.dwid)); }
                if (model.zt != dmodel.zt) { arrline.Add(DbWrite.RzObjWrite("zt", fileArr, dmodel.zt, model.zt, rzjob, Czy.dwid)); }
                if (model.cjrq != dmodel.cjrq) { arrline.Add(DbWrite.RzObjWrite("cjrq", fileArr, dmodel.cjrq, model.cjrq, rzjob, Czy.dwid)); }
                if (model.cjr != dmodel.cjr) { arrline.Add(DbWrite.RzObjWrite("cjr", fileArr, dmodel.cjr, model.cjr, rzjob, Czy.dwid)); }
                if (model.cjrid != dmodel.cjrid) { arrline.Add(DbWrite.RzObjWrite("cjrid", fileArr, dmodel.cjrid, model.cjrid, rzjob, Czy.dwid)); }
                if (model.last_modified != dmodel.last_modified) { arrline.Add(DbWrite.RzObjWrite("last_modified", fileArr, dmodel.last_modified, model.last_modified, rzjob, Czy.dwid)); }
            }
            return arrline;
        }

        /// <summary>
        /// 添加日志
        /// </summary>
        /// <param name="models"></param>
        /// <param name="status"></param>
        /// <param name="rzbz"></param>
        /// <param name="Czy"></param>
        /// <returns></returns>
        public static JArray RzWriteList(List<db.sj_yw_yhgx> models, string status, string rzbz, loginCzy Czy)
        {
            // Entries from each model are appended in model order; Newtonsoft merges arrays by
            // concatenation by default, and models with no stored row add nothing.
            JArray arr = new JArray();
            foreach (var model in models)
            {
                JArray arrline = RzWrite(model, status, rzbz, Czy);
                arr.Merge(arrline);
            }
            return arr;
        }

        /// <summary>
        /// 复制原始对象
        /// </summary>
        /// <param name="model"></param>
        /// <param name="status"></param>
        /// <param name="rzbz"></param>
        /// <param name="Czy"></param>
        /// <returns></returns>
        static JObject RzPubModel(db.sj_yw_yhgx model, string status, string rzbz, loginCzy Czy)
        {
            // Called once per RzWrite, so all changed fields of one model share the same header
            // and rzid, while each model gets its own.
            JArray fileArr = DbWrite.fileArr("sj_yw_yhgx", "1");//获取一个对象的文件结构
            // The model is serialized to JSON so DbWrite.fileWrite can copy its values into the
            // header using the structure in fileArr.
            JObject modelObj = JObject.Parse(JsonConvert.SerializeObject(model));
            JObject jo = new JObject();
            jo.Add("yhid", Czy.yhid);               //所属网点
            // "N" formats the GUID as 32 hex digits with no hyphens.
            jo.Add("rzid", Guid.NewGuid().ToString("N"));          //日志id
            jo.Add("czyid", Czy.czyid);             //操作员
            jo.Add("czyxm", Czy.xm);      //操作员
            jo.Add("rq", System.DateTime.Now);         //日期
            // Empty or null status defaults to "edit", and an empty rzbz defaults to the text on
            // the next line.
            jo.Add("status", String.IsNullOrEmpty(status) ? "edit" : status);      //操作状态
            jo.Add("rzbz", String.IsNullOrEmpty(rzbz) ? "数据变更" : rzbz);      //日志备注
            jo.Add("tbname", "sj_yw_yhgx");                        //表名
            DbWrite.fileWrite(jo, modelObj, fileArr);//添加初始添加旧数据
            return jo;
        }
        #endregion
    }
}
