/*
 * Builds and runs SQL text for the sj_yw_yhxx table under the ConfigSetting._US prefix, and maps
 * its rows back into db.sj_yw_yhxx objects. The key-pair lookup, the filtered list, the existence
 * check, the update and the upsert test all filter on zt = 0. Deletion sets zt to 1 through the
 * same update path, so such rows stay in the table but drop out of every query here. Statements
 * are assembled by string concatenation in two private builders, AddSqlForValue and
 * UpdateSqlForValue, which the executing methods, the batch methods and the text-returning methods
 * all reuse. RzWrite and RzPubModel compare a model with the stored row to produce change-log
 * entries, so they must run before the change is saved.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using OtherHelper;
using DBCore;
using CoreModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using db;
namespace DbSql
{
    /// <summary>
    /// Every member is static and the class holds no state, so the empty constructor below does
    /// nothing and no instance is needed to call anything.
    /// </summary>
    public class UserInfoSql
    {
        #region 构造函数
        public UserInfoSql() { }
        #endregion

        #region 私有方法
        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal, e.g. O'Neil
        /// becomes O''Neil; null returns null, and concatenating null yields nothing, so a null key
        /// ends up as the empty literal ''.
        /// </summary>
        private static string SqlText(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Builds one INSERT covering all 18 columns. The column list and the value appends below
        /// are matched only by position, so a column added, removed or moved on one side must be
        /// changed at the same place on the other, or values land in the wrong columns. Every
        /// value, whatever its type, is rendered through SetFieldValue.GetStringFieldValue rather
        /// than SqlText.
        /// </summary>
        private static string AddSqlForValue(db.sj_yw_yhxx model)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("insert into " + ConfigSetting._US + ".dbo.sj_yw_yhxx(");
            builder.Append("yhid,dwid,sjly,dwmc,txdz,dwlb,ywlx,gzznum,lxr,lxr_dh,dqid,bz,ty,zt,cjrq,cjr,cjrid,last_modified");
            builder.Append(")");
            builder.Append(" values(");
            builder.Append(SetFieldValue.GetStringFieldValue(model.yhid));
            builder.Append("," + SetFieldValue.GetStringFieldValue(model.dwid));
            builder.Append("," + SetFieldValue.GetStringFieldValue(model.sjly));
            builder.Append("," + SetFieldValue.GetStringFieldValue(model.dwmc));
            builder.Append("," + SetFieldValue.GetStringFieldValue(model.txdz));
            builder.Append("," + SetFieldValue.GetStringFieldValue(model.dwlb));
            builder.Append("," + SetFieldValue.GetStringFieldValue(model.ywlx));
            builder.Append("," + SetFieldValue.GetStringFieldValue(model.gzznum));
            builder.Append("," + SetFieldValue.GetStringFieldValue(model.lxr));
            builder.Append("," + SetFieldValue.GetStringFieldValue(model.lxr_dh));
            builder.Append("," + SetFieldValue.GetStringFieldValue(model.dqid));
            builder.Append("," + SetFieldValue.GetStringFieldValue(model.bz));
            builder.Append("," + SetFieldValue.GetStringFieldValue(model.ty));
            builder.Append("," + SetFieldValue.GetStringFieldValue(model.zt));
            builder.Append("," + SetFieldValue.GetStringFieldValue(model.cjrq));
            builder.Append("," + SetFieldValue.GetStringFieldValue(model.cjr));
            builder.Append("," + SetFieldValue.GetStringFieldValue(model.cjrid));
            builder.Append("," + SetFieldValue.GetStringFieldValue(model.last_modified));
            builder.Append(")");
            return builder.ToString();
        }

        /// <summary>
        /// Builds an UPDATE that rewrites every column except yhid and dwid, which appear only in
        /// the WHERE clause, so this text can never change a row's key pair. zt is in the SET list,
        /// and that is how Delete marks a row: the WHERE still requires the stored zt to be 0, so
        /// an active row is matched and receives the new zt, while a row whose stored zt is not 0
        /// is not touched at all.
        /// </summary>
        private static string UpdateSqlForValue(db.sj_yw_yhxx model)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("update " + ConfigSetting._US + ".dbo.sj_yw_yhxx set ");
            builder.Append("sjly = " + SetFieldValue.GetStringFieldValue(model.sjly));
            builder.Append(",dwmc = " + SetFieldValue.GetStringFieldValue(model.dwmc));
            builder.Append(",txdz = " + SetFieldValue.GetStringFieldValue(model.txdz));
            builder.Append(",dwlb = " + SetFieldValue.GetStringFieldValue(model.dwlb));
            builder.Append(",ywlx = " + SetFieldValue.GetStringFieldValue(model.ywlx));
            builder.Append(",gzznum = " + SetFieldValue.GetStringFieldValue(model.gzznum));
            builder.Append(",lxr = " + SetFieldValue.GetStringFieldValue(model.lxr));
            builder.Append(",lxr_dh = " + SetFieldValue.GetStringFieldValue(model.lxr_dh));
            builder.Append(",dqid = " + SetFieldValue.GetStringFieldValue(model.dqid));
            builder.Append(",bz = " + SetFieldValue.GetStringFieldValue(model.bz));
            builder.Append(",ty = " + SetFieldValue.GetStringFieldValue(model.ty));
            builder.Append(",zt = " + SetFieldValue.GetStringFieldValue(model.zt));
            builder.Append(",cjrq = " + SetFieldValue.GetStringFieldValue(model.cjrq));
            builder.Append(",cjr = " + SetFieldValue.GetStringFieldValue(model.cjr));
            builder.Append(",cjrid = " + SetFieldValue.GetStringFieldValue(model.cjrid));
            builder.Append(",last_modified = " + SetFieldValue.GetStringFieldValue(model.last_modified));
            builder.Append(" where 1=1 and zt= 0 and yhid=" + SetFieldValue.GetStringFieldValue(model.yhid) + " and dwid=" + SetFieldValue.GetStringFieldValue(model.dwid));
            return builder.ToString();
        }
        #endregion

        #region 普通方法
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        private static db.sj_yw_yhxx GetModel(DbDataReader reader)
        {
            // Maps only the reader's current row and does not advance it, so the caller must
            // already have called Read and got true. A null or closed reader yields null. A DBNull
            // column leaves its property at the default, and every listed column must exist in the
            // result set or the indexer throws; the select * queries in this class supply all of
            // them.
            if (reader != null && !reader.IsClosed)
            {
                db.sj_yw_yhxx model = new db.sj_yw_yhxx();
                if (!(reader["yhid"] is DBNull)) { model.yhid = Convert.ToString(reader["yhid"]); }
                if (!(reader["dwid"] is DBNull)) { model.dwid = Convert.ToString(reader["dwid"]); }
                if (!(reader["sjly"] is DBNull)) { model.sjly = Convert.ToString(reader["sjly"]); }
                if (!(reader["dwmc"] is DBNull)) { model.dwmc = Convert.ToString(reader["dwmc"]); }
                if (!(reader["txdz"] is DBNull)) { model.txdz = Convert.ToString(reader["txdz"]); }
                if (!(reader["dwlb"] is DBNull)) { model.dwlb = Convert.ToString(reader["dwlb"]); }
                if (!(reader["ywlx"] is DBNull)) { model.ywlx = Convert.ToString(reader["ywlx"]); }
                if (!(reader["gzznum"] is DBNull)) { model.gzznum = Convert.ToInt32(reader["gzznum"]); }
                if (!(reader["lxr"] is DBNull)) { model.lxr = Convert.ToString(reader["lxr"]); }
                if (!(reader["lxr_dh"] is DBNull)) { model.lxr_dh = Convert.ToString(reader["lxr_dh"]); }
                if (!(reader["dqid"] is DBNull)) { model.dqid = Convert.ToString(reader["dqid"]); }
                if (!(reader["bz"] is DBNull)) { model.bz = Convert.ToString(reader["bz"]); }
                if (!(reader["ty"] is DBNull)) { model.ty = Convert.ToBoolean(reader["ty"]); }
                // Convert.ToByte throws OverflowException for values outside 0 to 255, so a stored
                // zt outside that range makes the whole mapping fail.
                if (!(reader["zt"] is DBNull)) { model.zt = Convert.ToByte(reader["zt"]); }
                if (!(reader["cjrq"] is DBNull)) { model.cjrq = Convert.ToDateTime(reader["cjrq"]); }
                if (!(reader["cjr"] is DBNull)) { model.cjr = Convert.ToString(reader["cjr"]); }
                if (!(reader["cjrid"] is DBNull)) { model.cjrid = Convert.ToString(reader["cjrid"]); }
                if (!(reader["last_modified"] is DBNull)) { model.last_modified = Convert.ToDateTime(reader["last_modified"]); }
                return model;
            }
            return null;
        }

        /// <summary>
        /// 从DataTable中得到实体
        /// </summary>
        /// <param name="dt">数据表</param>
        public static List<db.sj_yw_yhxx> GetModel(DataTable dt)
        {
            // Builds one model per DataRow using the same column rules as the reader overload; an
            // empty table gives an empty list, and a null dt throws NullReferenceException at
            // dt.Rows.
            List<db.sj_yw_yhxx> items = new List<db.sj_yw_yhxx>();
            foreach (DataRow row in dt.Rows)
            {
                db.sj_yw_yhxx model = new db.sj_yw_yhxx();
                if (!(row["yhid"] is DBNull)) { model.yhid = Convert.ToString(row["yhid"]); }
                if (!(row["dwid"] is DBNull)) { model.dwid = Convert.ToString(row["dwid"]); }
                if (!(row["sjly"] is DBNull)) { model.sjly = Convert.ToString(row["sjly"]); }
                if (!(row["dwmc"] is DBNull)) { model.dwmc = Convert.ToString(row["dwmc"]); }
                if (!(row["txdz"] is DBNull)) { model.txdz = Convert.ToString(row["txdz"]); }
                if (!(row["dwlb"] is DBNull)) { model.dwlb = Convert.ToString(row["dwlb"]); }
                if (!(row["ywlx"] is DBNull)) { model.ywlx = Convert.ToString(row["ywlx"]); }
                if (!(row["gzznum"] is DBNull)) { model.gzznum = Convert.ToInt32(row["gzznum"]); }
                if (!(row["lxr"] is DBNull)) { model.lxr = Convert.ToString(row["lxr"]); }
                if (!(row["lxr_dh"] is DBNull)) { model.lxr_dh = Convert.ToString(row["lxr_dh"]); }
                if (!(row["dqid"] is DBNull)) { model.dqid = Convert.ToString(row["dqid"]); }
                if (!(row["bz"] is DBNull)) { model.bz = Convert.ToString(row["bz"]); }
                if (!(row["ty"] is DBNull)) { model.ty = Convert.ToBoolean(row["ty"]); }
                if (!(row["zt"] is DBNull)) { model.zt = Convert.ToByte(row["zt"]); }
                if (!(row["cjrq"] is DBNull)) { model.cjrq = Convert.ToDateTime(row["cjrq"]); }
                if (!(row["cjr"] is DBNull)) { model.cjr = Convert.ToString(row["cjr"]); }
                if (!(row["cjrid"] is DBNull)) { model.cjrid = Convert.ToString(row["cjrid"]); }
                if (!(row["last_modified"] is DBNull)) { model.last_modified = Convert.ToDateTime(row["last_modified"]); }
                items.Add(model);
            }
            return items;
        }

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public static db.sj_yw_yhxx GetModel(string yhid,string dwid)
        {
            // Looks up the active row for the key pair; both keys pass through SqlText before
            // being placed inside quoted literals.
            string strSql = "select * from " + ConfigSetting._US + ".dbo.sj_yw_yhxx where 1 = 1 and zt = 0 and yhid='" + SqlText(yhid) + "' and dwid='" + SqlText(dwid) + "'";
            db.sj_yw_yhxx model;
            using (DbDataReader reader = DbHelper.ExecuteReader(strSql))
            {
                // Only the first row is mapped, so if several active rows share the pair the rest
                // are ignored. No row gives null, which Delete, RzWrite and the MySql upsert
                // branch all treat as not present.
                if (reader.Read())
                {
                    model = GetModel(reader);
                }
                else
                {
                    model = null;
                }

                reader.Close();
            }
            return model;
        }

        public static List<db.sj_yw_yhxx> GetModelFilter(string yhid, string strWhere)
        {
            List<db.sj_yw_yhxx> list = new List<db.sj_yw_yhxx>();
            // strWhere is inserted as given after the yhid condition, so the caller supplies
            // complete SQL that starts with a connector, for example " and dwlb='A' order by
            // dwmc"; an empty string returns every active row for that yhid.
            string strSql = "select *,dwid as 'key' from " + ConfigSetting._US + ".dbo.sj_yw_yhxx where 1 = 1 and zt = 0 and yhid='" + SqlText(yhid) + "' " + strWhere;
            using (DataTable dt = DbHelper.Query(strSql).Tables[0])
            {
                // With no rows the list created above is returned, so the result is empty rather
                // than null.
                if (dt.Rows.Count > 0)
                {
                    list = GetModel(dt);
                }
            }
            return list;
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public static bool Exists(string yhid, string dwid)
        {
            // Counts active rows for the pair. A null scalar is read as absent; otherwise any
            // count above zero means present, so two duplicate rows still give true.
            string strSql = "select count(1) from " + ConfigSetting._US + ".dbo.sj_yw_yhxx where 1 = 1 and zt = 0 and yhid='" + SqlText(yhid) + "' and dwid='" + SqlText(dwid) + "'";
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
        /// 增加一条数据
        /// </summary>
        public static void Add(db.sj_yw_yhxx model)
        {
            // Runs the single INSERT at once with no existence check; to insert or update
            // depending on the stored row, use InsertUpdateSqlForValue instead.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(AddSqlForValue(model));
            DbHelper.ExecuteSql(strSql.ToString());
        }

        /// <summary>
        /// 批量增加数据（使用事务）
        /// </summary>
        public static void Add(List<db.sj_yw_yhxx> List)
        {
            // Every INSERT text is built before anything runs, so an exception while building any
            // one of them means none is executed. The whole list then goes to
            // DbHelper.ExecuteSqlTran in a single call; an empty input passes an empty list.
            ArrayList strSql = new ArrayList();
            try
            {
                foreach (var model in List)
                {
                    strSql.Add(AddSqlForValue(model));
                }
                DbHelper.ExecuteSqlTran(strSql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public static void Update(db.sj_yw_yhxx model)
        {
            // Matches only an active row with the model's yhid and dwid, and every other column is
            // written from the model as it stands. A model with only some properties filled writes
            // the rest too, so load the row first, as Delete does, when changing just a few
            // fields.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(UpdateSqlForValue(model));
            DbHelper.ExecuteSql(strSql.ToString());
        }

        /// <summary>
        /// 批量更新数据（使用事务）
        /// </summary>
        public static void Update(List<db.sj_yw_yhxx> List)
        {
            // Same pattern as the batch Add: all UPDATE texts are built first, then handed to
            // ExecuteSqlTran together, in list order.
            ArrayList strSql = new ArrayList();
            try
            {
                foreach (var model in List)
                {
                    strSql.Add(UpdateSqlForValue(model));
                }
                DbHelper.ExecuteSqlTran(strSql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns the INSERT text without executing it, so a caller can combine it with other
        /// statements before running them.
        /// </summary>
        public static string AddSql(db.sj_yw_yhxx model)
        {
            return AddSqlForValue(model);
        }
        /// <summary>
        /// One INSERT per model in list order; nothing is executed here.
        /// </summary>
        public static ArrayList AddSql(List<db.sj_yw_yhxx> List)
        {
            ArrayList strSql = new ArrayList();
            try
            {
                foreach (var model in List)
                {
                    strSql.Add(AddSqlForValue(model));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return strSql;
        }

        /// <summary>
        /// Returns the UPDATE text without executing it; Delete(List) builds its statements through
        /// this method.
        /// </summary>
        public static string UpdateSql(db.sj_yw_yhxx model)
        {
            return UpdateSqlForValue(model);
        }
        /// <summary>
        /// One UPDATE per model in list order; nothing is executed here.
        /// </summary>
        public static ArrayList UpdateSql(List<db.sj_yw_yhxx> List)
        {
            ArrayList strSql = new ArrayList();
            try
            {
                foreach (var model in List)
                {
                    strSql.Add(UpdateSqlForValue(model));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return strSql;
        }

        /// <summary>
        /// Insert Or Update一条数据
        /// </summary>
        public static string InsertUpdateSqlForValue(db.sj_yw_yhxx model)
        {
            // A null model gives an empty string rather than a statement.
            if (model == null) { return string.Empty; }
            StringBuilder strSql = new StringBuilder();
            // Under the MySql.Data.MySqlClient provider, the choice between INSERT and UPDATE is
            // made now by querying through GetModel, so the returned text reflects the table as it
            // was when the text was built, not when it runs. Any other provider name gets a T-SQL
            // IF EXISTS block, whose branch is chosen by the server when the text executes.
            if (ConfigSetting._providerName == "MySql.Data.MySqlClient")
            {
                db.sj_yw_yhxx oldmodel = GetModel(model.yhid, model.dwid);
                if (oldmodel == null)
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
                // The existence test uses the same zt = 0 filter as the UPDATE, so a pair whose
                // stored row has another zt goes to the ELSE branch and an INSERT is attempted.
                strSql.Append("IF EXISTS(SELECT yhid FROM " + ConfigSetting._US + ".dbo.sj_yw_yhxx where 1=1 and zt=0 and yhid='" + SqlText(model.yhid) + "' and dwid='" + SqlText(model.dwid) + "')");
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
        /// Insert Or Update批量增加数据
        /// </summary>
        public static ArrayList InsertUpdateSqlForValue(List<db.sj_yw_yhxx> List)
        {
            // Builds one upsert string per model in list order with the same provider branches as
            // the single form; the MySql branch issues one lookup query per model while building.
            // Unlike the single form, a null element is not checked and throws at model.yhid.
            ArrayList strSql = new ArrayList();
            foreach (var model in List)
            {
                StringBuilder strsql = new StringBuilder();
                if (ConfigSetting._providerName == "MySql.Data.MySqlClient")
                {
                    db.sj_yw_yhxx oldmodel = GetModel(model.yhid, model.dwid);
                    if (oldmodel == null)
                    {
                        strsql.Append(AddSqlForValue(model));
                    }
                    else
                    {
                        strsql.Append(UpdateSqlForValue(model));
                    }
                }
                else
                {
                    strsql.Append("IF EXISTS(SELECT yhid FROM " + ConfigSetting._US + ".dbo.sj_yw_yhxx where 1=1 and zt=0 and yhid='" + SqlText(model.yhid) + "' and dwid='" + SqlText(model.dwid) + "')");
                    strsql.Append(" BEGIN ");
                    strsql.Append(UpdateSqlForValue(model));
                    strsql.Append(" END");
                    strsql.Append(" ELSE");
                    strsql.Append(" BEGIN ");
                    strsql.Append(AddSqlForValue(model));
                    strsql.Append(" END;");
                }
                // Trim(';') removes the semicolon appended after the final END, along with any
                // leading or trailing semicolons, so each T-SQL element ends with END.
                strSql.Add(strsql.ToString().Trim(';'));
            }
            return strSql;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public static void Delete(string yhid,string dwid)
        {
            // Loads the active row, sets zt to 1 and stamps last_modified with local DateTime.Now,
            // then saves through Update. The update's zt = 0 filter still matches, because the
            // stored row has not changed yet. If no active row exists for the pair, nothing
            // happens.
            var model = GetModel(yhid, dwid);
            if (model != null)
            {
                model.zt = 1;
                model.last_modified = DateTime.Now;
                Update(model);
            }
        }

        /// <summary>
        /// Sets zt to 1 and last_modified on each passed model, which changes the caller's objects,
        /// then runs every UPDATE in one ExecuteSqlTran call. Unlike the single form it does not
        /// reload the rows, so all other columns are written from the models exactly as given.
        /// </summary>
        public static void Delete(List<db.sj_yw_yhxx> List)
        {
            ArrayList strSql = new ArrayList();
            try
            {
                foreach (var model in List)
                {
                    model.zt = 1;
                    model.last_modified = DateTime.Now;
                    strSql.Add(UpdateSql(model));
                }
                DbHelper.ExecuteSqlTran(strSql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #region 日志记录
        public static JArray RzWrite(
            db.sj_yw_yhxx model,
            string status,
            string rzbz,
            loginCzy Czy
            )
        {
            JArray rzArr = new JArray();
            // Compares against the stored active row; if there is none, because the pair is new or
            // its zt is not 0, the result is an empty array. Call this before saving: once the
            // update has run, the stored row equals the model and no differences are found.
            db.sj_yw_yhxx oldModel = GetModel(model.yhid, model.dwid);
            if (oldModel != null)
            {
                var objArr = DbWrite.fileArr("sj_yw_yhxx");
                // parent_rz is built once per call and shared by every field entry below, so all
                // entries for one model carry the same rzid and header values.
                var parent_rz = RzPubModel(model, status, rzbz, Czy);
                // Each property is compared with != and adds one entry when it differs; if only
                // dwmc and bz changed, two entries are returned. String comparison is ordinal, so
                // a change in letter case alone, or null versus an empty string, also counts as a
                // change.
                if (model.yhid != oldModel.yhid) { rzArr.Add(DbWrite.RzObjWrite("yhid", objArr, oldModel.yhid, model.yhid, parent_rz, Czy.dwid)); }
                if (model.dwid != oldModel.dwid) { rzArr.Add(DbWrite.RzObjWrite("dwid", objArr, oldModel.dwid, model.dwid, parent_rz, Czy.dwid)); }
                if (model.sjly != oldModel.sjly) { rzArr.Add(DbWrite.RzObjWrite("sjly", objArr, oldModel.sjly, model.sjly, parent_rz, Czy.dwid)); }
                if (model.dwmc != oldModel.dwmc) { rzArr.Add(DbWrite.RzObjWrite("dwmc", objArr, oldModel.dwmc, model.dwmc, parent_rz, Czy.dwid)); }
                if (model.txdz != oldModel.txdz) { rzArr.Add(DbWrite.RzObjWrite("txdz", objArr, oldModel.txdz, model.txdz, parent_rz, Czy.dwid)); }
                if (model.dwlb != oldModel.dwlb) { rzArr.Add(DbWrite.RzObjWrite("dwlb", objArr, oldModel.dwlb, model.dwlb, parent_rz, Czy.dwid)); }
                if (model.ywlx != oldModel.ywlx) { rzArr.Add(DbWrite.RzObjWrite("ywlx", objArr, oldModel.ywlx, model.ywlx, parent_rz, Czy.dwid)); }
                if (model.gzznum != oldModel.gzznum) { rzArr.Add(DbWrite.RzObjWrite("gzznum", objArr, oldModel.gzznum, model.gzznum, parent_rz, Czy.dwid)); }
                if (model.lxr != oldModel.lxr) { rzArr.Add(DbWrite.RzObjWrite("lxr", objArr, oldModel.lxr, model.lxr, parent_rz, Czy.dwid)); }
                if (model.lxr_dh != oldModel.lxr_dh) { rzArr.Add(DbWrite.RzObjWrite("lxr_dh", objArr, oldModel.lxr_dh, model.lxr_dh, parent_rz, Czy.dwid)); }
                if (model.dqid != oldModel.dqid) { rzArr.Add(DbWrite.RzObjWrite("dqid", objArr, oldModel.dqid, model.dqid, parent_rz, Czy.dwid)); }
                if (model.bz != oldModel.bz) { rzArr.Add(DbWrite.RzObjWrite("bz", objArr, oldModel.bz, model.bz, parent_rz, Czy.dwid)); }
                if (model.ty != oldModel.ty) { rzArr.Add(DbWrite.RzObjWrite("ty", objArr, oldModel.ty, model.ty, parent_rz, Czy.dwid)); }
                if (model.zt != oldModel.zt) { rzArr.Add(DbWrite.RzObjWrite("zt", objArr, oldModel.zt, model.zt, parent_rz, Czy.dwid)); }
                if (model.cjrq != oldModel.cjrq) { rzArr.Add(DbWrite.RzObjWrite("cjrq", objArr, oldModel.cjrq, model.cjrq, parent_rz, Czy.dwid)); }
                if (model.cjr != oldModel.cjr) { rzArr.Add(DbWrite.RzObjWrite("cjr", objArr, oldModel.cjr, model.cjr, parent_rz, Czy.dwid)); }
                if (model.cjrid != oldModel.cjrid) { rzArr.Add(DbWrite.RzObjWrite("cjrid", objArr, oldModel.cjrid, model.cjrid, parent_rz, Czy.dwid)); }
                if (model.last_modified != oldModel.last_modified) { rzArr.Add(DbWrite.RzObjWrite("last_modified", objArr, oldModel.last_modified, model.last_modified, parent_rz, Czy.dwid)); }
            }
            return rzArr;
        }
        public static JArray RzWriteList(
            List<db.sj_yw_yhxx> models,
            string status,
            string rzbz,
            loginCzy Czy
            )
        {
            // Each model costs one lookup query inside RzWrite. JArray.Merge with default settings
            // appends that model's entries after the ones already collected.
            var rzArr = new JArray();
            foreach (var model in models)
            {
                var modelRzArr = RzWrite(model, status, rzbz, Czy);
                rzArr.Merge(modelRzArr);
            }
            return rzArr;
        }
        private static JObject RzPubModel(
            db.sj_yw_yhxx model,
            string status,
            string rzbz,
            loginCzy Czy
            )
        {
            // Builds the header for a log entry: a fresh rzid in "N" format (32 hex digits, no
            // hyphens), the operator fields from Czy and the local time. status defaults to "edit"
            // and rzbz to 数据变更 when those arguments are null or empty.
            var fileArr = DbWrite.fileArr("sj_yw_yhxx", "1");
            // The model is serialized to JSON and parsed back into a JObject, so its properties
            // can be handed to DbWrite.fileWrite together with parent_rz and the field list
            // fetched with the extra "1" argument.
            var o = JObject.Parse(JsonConvert.SerializeObject(model));
            var parent_rz = new JObject();
            parent_rz.Add("yhid", Czy.yhid);
            parent_rz.Add("rzid", Guid.NewGuid().ToString("N"));
            parent_rz.Add("czyid", Czy.czyid);
            parent_rz.Add("czyxm", Czy.xm);
            parent_rz.Add("rq", DateTime.Now);
            parent_rz.Add("status", String.IsNullOrEmpty(status) ? "edit" : status);
            parent_rz.Add("rzbz", String.IsNullOrEmpty(rzbz) ? "数据变更" : rzbz);
            // nameof yields the bare type name sj_yw_yhxx, without the db namespace.
            parent_rz.Add("tbname", nameof(db.sj_yw_yhxx));
            DbWrite.fileWrite(parent_rz, o, fileArr);
            return parent_rz;
        }
        #endregion
        #endregion
    }
}
