/*
 * Data-access helpers for the bz_sjzd_lb table, keyed by the pair yhid and zdlbid. They build SQL
 * text by string concatenation, run it through DbHelper, and map rows back into DictionaryCategory
 * objects. Reads and existence checks see only rows with zt = 0, and deletion sets zt to 1 through
 * the normal update path. The same private builders, AddSqlForValue and UpdateSqlForValue, serve
 * direct execution, the batch methods that pass statement lists to DbHelper.ExecuteSqlTran, and
 * the methods that only return SQL. RzWrite compares a model with the stored row and must be
 * called before that row is overwritten.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Linq;
using System.Data.Common;
using DBCore;
using db;
using OtherHelper;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using CoreModels;
namespace DbSql
{
    /// <summary>
    /// 数据访问类:bz_sjzd_lb
    /// </summary>

public class DictionaryCategoryDao
    {
        /// <summary>
        /// Every member is static and there are no fields, so instances carry no state.
        /// </summary>
        public DictionaryCategoryDao() { }

        #region 私有方法
        /// <summary>
        /// 转义字符串中的单引号
        /// </summary>
        private static string Quote(string value)
        {
            // Doubles each single quote so the value can sit inside a quoted literal in the
            // hand-built key filters: a'b becomes a''b. A null value becomes an empty string, so a
            // null key matches only rows whose key is empty.
            return value == null ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// 生成新增语句
        /// </summary>
        private static string AddSqlForValue(DictionaryCategory model)
        {
            // The column list and the values that follow must stay in the same order, 17 of each;
            // adding a column means adding it in both places.
            StringBuilder sql = new StringBuilder();
            sql.Append("insert into " + ConfigSetting._US + ".dbo.bz_sjzd_lb(");
            sql.Append("yhid,zdlbid,yyid,yymc,zdlbid_f,lb,fzlb,dm,mc,sd,ty,ptzd,yz,bzjb,sm,zt,last_modified");
            sql.Append(")");
            sql.Append(" values(");
            // Values go through SetFieldValue.GetStringFieldValue rather than Quote, so any
            // quoting or null handling comes from that helper.
            sql.Append(SetFieldValue.GetStringFieldValue(model.yhid));
            sql.Append("," + SetFieldValue.GetStringFieldValue(model.zdlbid));
            sql.Append("," + SetFieldValue.GetStringFieldValue(model.yyid));
            sql.Append("," + SetFieldValue.GetStringFieldValue(model.yymc));
            sql.Append("," + SetFieldValue.GetStringFieldValue(model.zdlbid_f));
            sql.Append("," + SetFieldValue.GetStringFieldValue(model.lb));
            sql.Append("," + SetFieldValue.GetStringFieldValue(model.fzlb));
            sql.Append("," + SetFieldValue.GetStringFieldValue(model.dm));
            sql.Append("," + SetFieldValue.GetStringFieldValue(model.mc));
            sql.Append("," + SetFieldValue.GetStringFieldValue(model.sd));
            sql.Append("," + SetFieldValue.GetStringFieldValue(model.ty));
            sql.Append("," + SetFieldValue.GetStringFieldValue(model.ptzd));
            sql.Append("," + SetFieldValue.GetStringFieldValue(model.yz));
            sql.Append("," + SetFieldValue.GetStringFieldValue(model.bzjb));
            sql.Append("," + SetFieldValue.GetStringFieldValue(model.sm));
            sql.Append("," + SetFieldValue.GetStringFieldValue(model.zt));
            sql.Append("," + SetFieldValue.GetStringFieldValue(model.last_modified));
            sql.Append(")");
            return sql.ToString();
        }

        /// <summary>
        /// 生成修改语句
        /// </summary>
        private static string UpdateSqlForValue(DictionaryCategory model)
        {
            // The key columns yhid and zdlbid are never in the SET list, so an update cannot
            // change a row's key.
            StringBuilder sql = new StringBuilder();
            sql.Append("update " + ConfigSetting._US + ".dbo.bz_sjzd_lb set ");
            sql.Append("yyid = " + SetFieldValue.GetStringFieldValue(model.yyid));
            sql.Append(",yymc = " + SetFieldValue.GetStringFieldValue(model.yymc));
            sql.Append(",zdlbid_f = " + SetFieldValue.GetStringFieldValue(model.zdlbid_f));
            sql.Append(",lb = " + SetFieldValue.GetStringFieldValue(model.lb));
            sql.Append(",fzlb = " + SetFieldValue.GetStringFieldValue(model.fzlb));
            sql.Append(",dm = " + SetFieldValue.GetStringFieldValue(model.dm));
            sql.Append(",mc = " + SetFieldValue.GetStringFieldValue(model.mc));
            sql.Append(",sd = " + SetFieldValue.GetStringFieldValue(model.sd));
            sql.Append(",ty = " + SetFieldValue.GetStringFieldValue(model.ty));
            sql.Append(",ptzd = " + SetFieldValue.GetStringFieldValue(model.ptzd));
            sql.Append(",yz = " + SetFieldValue.GetStringFieldValue(model.yz));
            sql.Append(",bzjb = " + SetFieldValue.GetStringFieldValue(model.bzjb));
            sql.Append(",sm = " + SetFieldValue.GetStringFieldValue(model.sm));
            sql.Append(",zt = " + SetFieldValue.GetStringFieldValue(model.zt));
            sql.Append(",last_modified = " + SetFieldValue.GetStringFieldValue(model.last_modified));
            // The filter matches the stored zt, not the new one. A row already marked deleted is
            // therefore left alone, while an active row can be switched to zt = 1; Delete relies
            // on this.
            sql.Append(" where 1=1 and zt= 0 and yhid=" + SetFieldValue.GetStringFieldValue(model.yhid) + " and zdlbid=" + SetFieldValue.GetStringFieldValue(model.zdlbid));
            return sql.ToString();
        }

        /// <summary>
        /// 从读取器生成对象
        /// </summary>
        private static DictionaryCategory GetModel(DbDataReader reader)
        {
            // Maps only the reader's current row, so the caller must already have called Read and
            // got true. A null or closed reader yields null.
            if (reader != null && !reader.IsClosed)
            {
                DictionaryCategory model = new DictionaryCategory();
                // A DBNull column is skipped and leaves that property at the default set by the
                // DictionaryCategory constructor.
                if (!(reader["yhid"] is DBNull)) model.yhid = Convert.ToString(reader["yhid"]);
                if (!(reader["zdlbid"] is DBNull)) model.zdlbid = Convert.ToString(reader["zdlbid"]);
                if (!(reader["yyid"] is DBNull)) model.yyid = Convert.ToString(reader["yyid"]);
                if (!(reader["yymc"] is DBNull)) model.yymc = Convert.ToString(reader["yymc"]);
                if (!(reader["zdlbid_f"] is DBNull)) model.zdlbid_f = Convert.ToString(reader["zdlbid_f"]);
                if (!(reader["lb"] is DBNull)) model.lb = Convert.ToString(reader["lb"]);
                if (!(reader["fzlb"] is DBNull)) model.fzlb = Convert.ToString(reader["fzlb"]);
                if (!(reader["dm"] is DBNull)) model.dm = Convert.ToString(reader["dm"]);
                if (!(reader["mc"] is DBNull)) model.mc = Convert.ToString(reader["mc"]);
                // sd, ty, ptzd and yz are converted to bool, zt to byte and last_modified to
                // DateTime. A stored value that cannot be converted throws here.
                if (!(reader["sd"] is DBNull)) model.sd = Convert.ToBoolean(reader["sd"]);
                if (!(reader["ty"] is DBNull)) model.ty = Convert.ToBoolean(reader["ty"]);
                if (!(reader["ptzd"] is DBNull)) model.ptzd = Convert.ToBoolean(reader["ptzd"]);
                if (!(reader["yz"] is DBNull)) model.yz = Convert.ToBoolean(reader["yz"]);
                if (!(reader["bzjb"] is DBNull)) model.bzjb = Convert.ToString(reader["bzjb"]);
                if (!(reader["sm"] is DBNull)) model.sm = Convert.ToString(reader["sm"]);
                if (!(reader["zt"] is DBNull)) model.zt = Convert.ToByte(reader["zt"]);
                if (!(reader["last_modified"] is DBNull)) model.last_modified = Convert.ToDateTime(reader["last_modified"]);
                return model;
            }
            else
            {
                return null;
            }
        }
        #endregion

        #region 公共方法
        /// <summary>
        /// 从数据表生成对象集合
        /// </summary>
        public static List<DictionaryCategory> GetModel(DataTable dt)
        {
            // Returns an empty list for a table with no rows. Columns not named below, such as the
            // key alias added by GetModelFilter, are ignored.
            List<DictionaryCategory> list = new List<DictionaryCategory>();
            foreach (DataRow row in dt.Rows)
            {
                DictionaryCategory model = new DictionaryCategory();
                if (!(row["yhid"] is DBNull)) model.yhid = Convert.ToString(row["yhid"]);
                if (!(row["zdlbid"] is DBNull)) model.zdlbid = Convert.ToString(row["zdlbid"]);
                if (!(row["yyid"] is DBNull)) model.yyid = Convert.ToString(row["yyid"]);
                if (!(row["yymc"] is DBNull)) model.yymc = Convert.ToString(row["yymc"]);
                if (!(row["zdlbid_f"] is DBNull)) model.zdlbid_f = Convert.ToString(row["zdlbid_f"]);
                if (!(row["lb"] is DBNull)) model.lb = Convert.ToString(row["lb"]);
                if (!(row["fzlb"] is DBNull)) model.fzlb = Convert.ToString(row["fzlb"]);
                if (!(row["dm"] is DBNull)) model.dm = Convert.ToString(row["dm"]);
                if (!(row["mc"] is DBNull)) model.mc = Convert.ToString(row["mc"]);
                if (!(row["sd"] is DBNull)) model.sd = Convert.ToBoolean(row["sd"]);
                if (!(row["ty"] is DBNull)) model.ty = Convert.ToBoolean(row["ty"]);
                if (!(row["ptzd"] is DBNull)) model.ptzd = Convert.ToBoolean(row["ptzd"]);
                if (!(row["yz"] is DBNull)) model.yz = Convert.ToBoolean(row["yz"]);
                if (!(row["bzjb"] is DBNull)) model.bzjb = Convert.ToString(row["bzjb"]);
                if (!(row["sm"] is DBNull)) model.sm = Convert.ToString(row["sm"]);
                if (!(row["zt"] is DBNull)) model.zt = Convert.ToByte(row["zt"]);
                if (!(row["last_modified"] is DBNull)) model.last_modified = Convert.ToDateTime(row["last_modified"]);
                list.Add(model);
            }
            return list;
        }

        /// <summary>
        /// 按主键获取对象
        /// </summary>
        public static DictionaryCategory GetModel(string yhid, string zdlbid)
        {
            // The zt = 0 condition makes a soft-deleted row look absent, so this returns null for
            // it just as for a missing key.
            string sql = "select * from " + ConfigSetting._US + ".dbo.bz_sjzd_lb where 1 = 1 and zt = 0 and yhid='" + Quote(yhid) + "' and zdlbid='" + Quote(zdlbid) + "'";
            DictionaryCategory model;
            DbDataReader reader = DbHelper.ExecuteReader(sql);
            // Only the first matching row is used; any further rows with the same key are not
            // read.
            if (reader.Read())
            {
                model = GetModel(reader);
            }
            else
            {
                model = null;
            }
            // The reader is closed and disposed on both branches before returning, so the model is
            // fully built first.
            reader.Close();
            reader.Dispose();
            return model;
        }

        /// <summary>
        /// 按条件获取对象集合
        /// </summary>
        public static List<DictionaryCategory> GetModelFilter(string yhid, string strWhere)
        {
            List<DictionaryCategory> list = new List<DictionaryCategory>();
            // strWhere is appended verbatim after the yhid condition, so it must begin with its
            // own connector, for example " and lb='x'". An empty string returns every active row
            // for that yhid. The extra column exposes zdlbid again under the name key.
            string sql = "select *,zdlbid as 'key' from " + ConfigSetting._US + ".dbo.bz_sjzd_lb where 1 = 1 and zt = 0 and yhid='" + Quote(yhid) + "' " + strWhere;
            DataTable dt = DbHelper.Query(sql).Tables[0];
            dt.Dispose();
            // With no rows the preset empty list is returned, so callers never get null.
            if (dt.Rows.Count > 0)
            {
                list = GetModel(dt);
            }
            return list;
        }

        /// <summary>
        /// 是否存在
        /// </summary>
        public static bool Exists(string yhid, string zdlbid)
        {
            string sql = "select count(1) from " + ConfigSetting._US + ".dbo.bz_sjzd_lb where 1 = 1 and zt = 0 and yhid='" + Quote(yhid) + "' and zdlbid='" + Quote(zdlbid) + "'";
            object obj = DbHelper.GetSingle(sql);
            // A null scalar and a count of 0 both give false; any positive count gives true.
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
        /// 新增
        /// </summary>
        public static void Add(DictionaryCategory model)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(AddSqlForValue(model));
            // Runs a single insert with no prior existence check. Use InsertUpdateSqlForValue when
            // the row may already exist.
            DbHelper.ExecuteSql(sql.ToString());
        }

        /// <summary>
        /// 批量新增
        /// </summary>
        public static void Add(List<DictionaryCategory> List)
        {
            // Builds every statement first and then passes the whole list to
            // DbHelper.ExecuteSqlTran in one call. An exception while building means nothing is
            // sent.
            ArrayList sqlList = new ArrayList();
            try
            {
                foreach (DictionaryCategory model in List)
                {
                    sqlList.Add(AddSqlForValue(model));
                }
                DbHelper.ExecuteSqlTran(sqlList);
            }
            catch (Exception)
            {
                // Rethrows the original exception unchanged, with its stack trace kept.
                throw;
            }
        }

        /// <summary>
        /// 修改
        /// </summary>
        public static void Update(DictionaryCategory model)
        {
            StringBuilder sql = new StringBuilder();
            sql.Append(UpdateSqlForValue(model));
            // Every non-key column is overwritten from the model, so fields left unset on the
            // model are written as they stand.
            DbHelper.ExecuteSql(sql.ToString());
        }

        /// <summary>
        /// 批量修改
        /// </summary>
        public static void Update(List<DictionaryCategory> List)
        {
            ArrayList sqlList = new ArrayList();
            try
            {
                foreach (DictionaryCategory model in List)
                {
                    sqlList.Add(UpdateSqlForValue(model));
                }
                DbHelper.ExecuteSqlTran(sqlList);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 返回新增语句
        /// </summary>
        public static string AddSql(DictionaryCategory model)
        {
            // Returns the statement without running it, so callers can combine it with other
            // statements in their own batch.
            return AddSqlForValue(model);
        }

        /// <summary>
        /// 返回批量新增语句
        /// </summary>
        public static ArrayList AddSql(List<DictionaryCategory> List)
        {
            // Statements are added in list order. An empty list gives an empty ArrayList.
            ArrayList sqlList = new ArrayList();
            try
            {
                foreach (DictionaryCategory model in List)
                {
                    sqlList.Add(AddSqlForValue(model));
                }
            }
            catch (Exception)
            {
                throw;
            }
            return sqlList;
        }

        /// <summary>
        /// 返回修改语句
        /// </summary>
        public static string UpdateSql(DictionaryCategory model)
        {
            // Like AddSql, returns the update text without executing it.
            return UpdateSqlForValue(model);
        }

        /// <summary>
        /// 返回批量修改语句
        /// </summary>
        public static ArrayList UpdateSql(List<DictionaryCategory> List)
        {
            ArrayList sqlList = new ArrayList();
            try
            {
                foreach (DictionaryCategory model in List)
                {
                    sqlList.Add(UpdateSqlForValue(model));
                }
            }
            catch (Exception)
            {
                throw;
            }
            return sqlList;
        }

        /// <summary>
        /// 返回新增或修改语句
        /// </summary>
        public static string InsertUpdateSqlForValue(DictionaryCategory model)
        {
            // A null model gives an empty string instead of throwing.
            if (model == null)
            {
                return string.Empty;
            }
            else
            {
                StringBuilder sql = new StringBuilder();
                // Any provider name other than this exact string, including null, takes the IF
                // EXISTS branch below.
                if (ConfigSetting._providerName == "MySql.Data.MySqlClient")
                {
                    // For MySQL the choice between insert and update is made here by a query at
                    // build time, so it reflects the database only at the moment this method runs.
                    // A soft-deleted row counts as absent and produces an insert.
                    DictionaryCategory oldM = GetModel(model.yhid, model.zdlbid);
                    if (oldM == null)
                    {
                        sql.Append(AddSqlForValue(model));
                    }
                    else
                    {
                        sql.Append(UpdateSqlForValue(model));
                    }
                }
                else
                {
                    // Otherwise one T-SQL batch is emitted that decides at execution time. It
                    // updates if an active row with the key exists and inserts if not, using the
                    // same zt = 0 test as GetModel.
                    sql.Append("IF EXISTS(SELECT yhid FROM " + ConfigSetting._US + ".dbo.bz_sjzd_lb where 1=1 and zt=0 and yhid='" + Quote(model.yhid) + "' and zdlbid='" + Quote(model.zdlbid) + "')");
                    sql.Append(" BEGIN ");
                    sql.Append(UpdateSqlForValue(model));
                    sql.Append(" END");
                    sql.Append(" ELSE");
                    sql.Append(" BEGIN ");
                    sql.Append(AddSqlForValue(model));
                    sql.Append(" END");
                }
                return sql.ToString();
            }
        }

        /// <summary>
        /// 返回批量新增或修改语句
        /// </summary>
        public static ArrayList InsertUpdateSqlForValue(List<DictionaryCategory> List)
        {
            // Builds one upsert statement per model, following the same per-provider rules as the
            // single-model overload.
            ArrayList sqlList = new ArrayList();
            foreach (DictionaryCategory model in List)
            {
                StringBuilder sql = new StringBuilder();
                // On the MySQL path each model costs one GetModel round trip while the list is
                // being built.
                if (ConfigSetting._providerName == "MySql.Data.MySqlClient")
                {
                    DictionaryCategory oldM = GetModel(model.yhid, model.zdlbid);
                    if (oldM == null)
                    {
                        sql.Append(AddSqlForValue(model));
                    }
                    else
                    {
                        sql.Append(UpdateSqlForValue(model));
                    }
                }
                else
                {
                    sql.Append("IF EXISTS(SELECT yhid FROM " + ConfigSetting._US + ".dbo.bz_sjzd_lb where 1=1 and zt=0 and yhid='" + Quote(model.yhid) + "' and zdlbid='" + Quote(model.zdlbid) + "')");
                    sql.Append(" BEGIN ");
                    sql.Append(UpdateSqlForValue(model));
                    sql.Append(" END");
                    sql.Append(" ELSE");
                    sql.Append(" BEGIN ");
                    sql.Append(AddSqlForValue(model));
                    // This branch ends in "END;", unlike the single-model version. The Trim below
                    // then removes it.
                    sql.Append(" END;");
                }
                // Trim(';') removes leading and trailing semicolons, so each list entry ends
                // without one, matching what the single-model overload returns.
                sqlList.Add(sql.ToString().Trim(';'));
            }
            return sqlList;
        }

        /// <summary>
        /// 删除（标记状态）
        /// </summary>
        public static void Delete(string yhid, string zdlbid)
        {
            // Loads the active row first; an unknown or already deleted key does nothing and
            // raises no error.
            DictionaryCategory model = GetModel(yhid, zdlbid);
            if (model != null)
            {
                // Marks the row deleted and stamps the time, then writes all fields through
                // Update. Its zt = 0 filter still matches the stored row because it checks the old
                // value.
                model.zt = 1;
                model.last_modified = DateTime.Now;
                Update(model);
            }
        }

        /// <summary>
        /// 批量删除（标记状态）
        /// </summary>
        public static void Delete(List<DictionaryCategory> List)
        {
            ArrayList sqlList = new ArrayList();
            try
            {
                foreach (DictionaryCategory model in List)
                {
                    // Mutates the caller's objects: zt and last_modified change on the models
                    // passed in. All their other fields are written as given, not reloaded from
                    // the database.
                    model.zt = 1;
                    model.last_modified = DateTime.Now;
                    sqlList.Add(UpdateSql(model));
                }
                DbHelper.ExecuteSqlTran(sqlList);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// 日志记录
        /// </summary>
        /// <param name="model">对象</param>
        /// <param name="status">状态</param>
        /// <param name="rzbz">日志备注</param>
        /// <param name="Czy">操作员</param>
        /// <returns></returns>
        public static JArray RzWrite(DictionaryCategory model, string status, string rzbz, loginCzy Czy)
        {
            JArray rzArr = new JArray();
            // Compares against the active row currently stored, so this must run before the change
            // is saved. Called afterwards it finds no differences, and for a new or deleted key it
            // returns an empty array.
            DictionaryCategory oldM = GetModel(model.yhid, model.zdlbid);
            if (oldM != null)
            {
                // One field list and one shared header object are built per call, so every change
                // entry produced below carries the same rzid and timestamp.
                JArray Arr = DbWrite.fileArr("bz_sjzd_lb");
                JObject pubObj = RzPubModel(model, status, rzbz, Czy);
                 
                // Each comparison adds one entry only when the value differs; string fields
                // compare by content. For example, if only mc changed from A to B, the result
                // holds a single entry for mc with old A and new B.
                if (model.yhid != oldM.yhid)
                    rzArr.Add(DbWrite.RzObjWrite("yhid", Arr, oldM.yhid, model.yhid, pubObj, Czy.dwid));
                if (model.zdlbid != oldM.zdlbid)
                    rzArr.Add(DbWrite.RzObjWrite("zdlbid", Arr, oldM.zdlbid, model.zdlbid, pubObj, Czy.dwid));
                if (model.yyid != oldM.yyid)
                    rzArr.Add(DbWrite.RzObjWrite("yyid", Arr, oldM.yyid, model.yyid, pubObj, Czy.dwid));
                if (model.yymc != oldM.yymc)
                    rzArr.Add(DbWrite.RzObjWrite("yymc", Arr, oldM.yymc, model.yymc, pubObj, Czy.dwid));
                if (model.zdlbid_f != oldM.zdlbid_f)
                    rzArr.Add(DbWrite.RzObjWrite("zdlbid_f", Arr, oldM.zdlbid_f, model.zdlbid_f, pubObj, Czy.dwid));
                if (model.lb != oldM.lb)
                    rzArr.Add(DbWrite.RzObjWrite("lb", Arr, oldM.lb, model.lb, pubObj, Czy.dwid));
                if (model.fzlb != oldM.fzlb)
                    rzArr.Add(DbWrite.RzObjWrite("fzlb", Arr, oldM.fzlb, model.fzlb, pubObj, Czy.dwid));
                if (model.dm != oldM.dm)
                    rzArr.Add(DbWrite.RzObjWrite("dm", Arr, oldM.dm, model.dm, pubObj, Czy.dwid));
                if (model.mc != oldM.mc)
                    rzArr.Add(DbWrite.RzObjWrite("mc", Arr, oldM.mc, model.mc, pubObj, Czy.dwid));
                if (model.sd != oldM.sd)
                    rzArr.Add(DbWrite.RzObjWrite("sd", Arr, oldM.sd, model.sd, pubObj, Czy.dwid));
                if (model.ty != oldM.ty)
                    rzArr.Add(DbWrite.RzObjWrite("ty", Arr, oldM.ty, model.ty, pubObj, Czy.dwid));
                if (model.ptzd != oldM.ptzd)
                    rzArr.Add(DbWrite.RzObjWrite("ptzd", Arr, oldM.ptzd, model.ptzd, pubObj, Czy.dwid));
                if (model.yz != oldM.yz)
                    rzArr.Add(DbWrite.RzObjWrite("yz", Arr, oldM.yz, model.yz, pubObj, Czy.dwid));
                if (model.bzjb != oldM.bzjb)
                    rzArr.Add(DbWrite.RzObjWrite("bzjb", Arr, oldM.bzjb, model.bzjb, pubObj, Czy.dwid));
                if (model.sm != oldM.sm)
                    rzArr.Add(DbWrite.RzObjWrite("sm", Arr, oldM.sm, model.sm, pubObj, Czy.dwid));
                if (model.zt != oldM.zt)
                    rzArr.Add(DbWrite.RzObjWrite("zt", Arr, oldM.zt, model.zt, pubObj, Czy.dwid));
                // last_modified is compared too, so a save that refreshes the timestamp logs that
                // change even when nothing else differs.
                if (model.last_modified != oldM.last_modified)
                    rzArr.Add(DbWrite.RzObjWrite("last_modified", Arr, oldM.last_modified, model.last_modified, pubObj, Czy.dwid));

            }
            // Returns an empty array when there is no stored row.
            return rzArr;
        }

        

        /// <summary>
        /// 日志批量写入
        /// </summary>
        /// <param name="models">对象集合</param>
        /// <returns></returns>
        public static JArray RzWriteList(List<DictionaryCategory> models, string status, string rzbz, loginCzy Czy)
        {
            // Each model is compared with its own stored row in turn. Each RzWrite call reads the
            // database once and builds a fresh header with its own rzid.
            JArray rzArr = new JArray();
            foreach (DictionaryCategory model in models)
            {
                JArray jArray = RzWrite(model, status, rzbz, Czy);
                // JArray.Merge with default settings appends the items, so the result is the
                // concatenation of the per-model arrays in list order.
                rzArr.Merge(jArray);
            }
            return rzArr;
        }

        /// <summary>
        /// 返回日志公共对象
        /// </summary>
        /// <returns>JObject</returns>
        private static JObject RzPubModel(DictionaryCategory model, string status, string rzbz, loginCzy Czy)
        {
            // Uses the field list requested with the extra "1" argument, separate from the list
            // RzWrite passes to RzObjWrite.
            JArray Arr = DbWrite.fileArr("bz_sjzd_lb", "1");
            // Serializes the model to JSON and parses it back, so DbWrite.fileWrite receives the
            // record as a JObject.
            JObject modelObj = JObject.Parse(JsonConvert.SerializeObject(model));

            JObject pubObj = new JObject();
            // The header's yhid comes from the operator, not from the model being logged.
            pubObj.Add("yhid", Czy.yhid);
            // Format "N" gives 32 hex digits without hyphens, and a new id is generated on every
            // call.
            pubObj.Add("rzid", Guid.NewGuid().ToString("N"));
            pubObj.Add("czyid", Czy.czyid);
            pubObj.Add("czyxm", Czy.xm);
            pubObj.Add("rq", System.DateTime.Now);
            // Empty or null status falls back to "edit", and an empty remark falls back to the
            // default text below.
            pubObj.Add("status", (string.IsNullOrEmpty(status) ? "edit" : status));
            pubObj.Add("rzbz", (string.IsNullOrEmpty(rzbz) ? "数据变更" : rzbz));
            pubObj.Add("tbname", "bz_sjzd_lb");

            // The header is passed to DbWrite.fileWrite before being returned. Any changes that
            // call makes to pubObj are carried into every entry RzWrite builds from it.
            DbWrite.fileWrite(pubObj, modelObj, Arr);
            return pubObj;
        }
        #endregion
    }
}
