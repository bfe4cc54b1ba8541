/*
 * Maps rows of the dm_yw_cpxx table to and from db.ProductRecord objects by building SQL text and
 * handing it to DBCore.DbHelper. Every query and update here filters on zt = 0. Deletion only sets
 * zt to 1 and refreshes last_modified, so deleted rows stay in the table but drop out of all of
 * these queries. The private builders AddSqlForValue and UpdateSqlForValue produce the statements
 * that the public Add, Update, Delete and *Sql methods either run at once or return for callers to
 * batch. RzWrite compares a record against the stored row and turns each changed field into a log
 * entry via DBCore.DbWrite, so it has to run before the change is written.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using CoreModels;
using OtherHelper;
namespace DbSql
{
    /// <summary>
    /// All members are static and share no state, so the public constructor creates an instance
    /// that has nothing to hold.
    /// </summary>
    public class ProductDataAccess
    {
        public ProductDataAccess()
        { }
        #region 私有方法
        /// <summary>
        /// Doubles each single quote so the value can sit inside a hand-quoted SQL literal; null
        /// becomes an empty string rather than throwing.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? string.Empty : value.Replace("'", "''");
        }
        /// <summary>
        /// Builds one INSERT covering all 14 columns. The column list and the value list are in the
        /// same order, so a new column must be added in both places. Each GetStringFieldValue
        /// result is placed without surrounding quotes, so it has to be a complete SQL literal on
        /// its own.
        /// </summary>
        private static string AddSqlForValue(db.ProductRecord model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into " + DBCore.ConfigSetting._US + ".dbo.dm_yw_cpxx(");
            strSql.Append("yhid,cpid,cpmc,cpsm,cpjg,yyms,fmimg,ty,bz,zt,cjrq,cjr,cjrid,last_modified");
            strSql.Append(")");
            strSql.Append(" values(");
            strSql.Append(SetFieldValue.GetStringFieldValue(model.yhid));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.cpid));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.cpmc));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.cpsm));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.cpjg));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.yyms));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.fmimg));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.ty));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.bz));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.zt));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.cjrq));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.cjr));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.cjrid));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.last_modified));
            strSql.Append(")");
            return strSql.ToString();
        }
        /// <summary>
        /// Builds an UPDATE of every non-key column for the row named by yhid and cpid; the keys
        /// themselves are never changed. The WHERE clause also requires zt = 0 in the stored row,
        /// so updating a row that is already logically deleted affects no rows.
        /// </summary>
        private static string UpdateSqlForValue(db.ProductRecord model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update " + DBCore.ConfigSetting._US + ".dbo.dm_yw_cpxx set ");
            strSql.Append("cpmc = " + SetFieldValue.GetStringFieldValue(model.cpmc));
            strSql.Append(",cpsm = " + SetFieldValue.GetStringFieldValue(model.cpsm));
            strSql.Append(",cpjg = " + SetFieldValue.GetStringFieldValue(model.cpjg));
            strSql.Append(",yyms = " + SetFieldValue.GetStringFieldValue(model.yyms));
            strSql.Append(",fmimg = " + SetFieldValue.GetStringFieldValue(model.fmimg));
            strSql.Append(",ty = " + SetFieldValue.GetStringFieldValue(model.ty));
            strSql.Append(",bz = " + SetFieldValue.GetStringFieldValue(model.bz));
            strSql.Append(",zt = " + SetFieldValue.GetStringFieldValue(model.zt));
            strSql.Append(",cjrq = " + SetFieldValue.GetStringFieldValue(model.cjrq));
            strSql.Append(",cjr = " + SetFieldValue.GetStringFieldValue(model.cjr));
            strSql.Append(",cjrid = " + SetFieldValue.GetStringFieldValue(model.cjrid));
            strSql.Append(",last_modified = " + SetFieldValue.GetStringFieldValue(model.last_modified));
            strSql.Append(" where 1=1 and zt= 0 and yhid=" + SetFieldValue.GetStringFieldValue(model.yhid) + " and cpid=" + SetFieldValue.GetStringFieldValue(model.cpid));
            return strSql.ToString();
        }
        /// <summary>
        /// Copies the current row of a reader that Read has already positioned into a new record,
        /// and returns null for a null or closed reader. A DBNull column leaves its property at its
        /// type's default instead of throwing.
        /// </summary>
        private static db.ProductRecord GetModel(DbDataReader reader)
        {
            if (reader != null && !reader.IsClosed)
            {
                db.ProductRecord model = new db.ProductRecord();
                if (!(reader["yhid"] is DBNull)) { model.yhid = Convert.ToString(reader["yhid"]); }
                if (!(reader["cpid"] is DBNull)) { model.cpid = Convert.ToString(reader["cpid"]); }
                if (!(reader["cpmc"] is DBNull)) { model.cpmc = Convert.ToString(reader["cpmc"]); }
                if (!(reader["cpsm"] is DBNull)) { model.cpsm = Convert.ToString(reader["cpsm"]); }
                if (!(reader["cpjg"] is DBNull)) { model.cpjg = Convert.ToString(reader["cpjg"]); }
                if (!(reader["yyms"] is DBNull)) { model.yyms = Convert.ToString(reader["yyms"]); }
                if (!(reader["fmimg"] is DBNull)) { model.fmimg = Convert.ToString(reader["fmimg"]); }
                if (!(reader["ty"] is DBNull)) { model.ty = Convert.ToBoolean(reader["ty"]); }
                if (!(reader["bz"] is DBNull)) { model.bz = Convert.ToString(reader["bz"]); }
                // Convert.ToByte throws OverflowException if the stored value lies outside 0 to
                // 255.
                if (!(reader["zt"] is DBNull)) { model.zt = Convert.ToByte(reader["zt"]); }
                if (!(reader["cjrq"] is DBNull)) { model.cjrq = Convert.ToDateTime(reader["cjrq"]); }
                if (!(reader["cjr"] is DBNull)) { model.cjr = Convert.ToString(reader["cjr"]); }
                if (!(reader["cjrid"] is DBNull)) { model.cjrid = Convert.ToString(reader["cjrid"]); }
                if (!(reader["last_modified"] is DBNull)) { model.last_modified = Convert.ToDateTime(reader["last_modified"]); }
                return model;
            }
            else { return null; }
        }
        #endregion

        #region  成员方法

        /// <summary>
        /// 得到实体
        /// </summary>
        public static List<db.ProductRecord> GetModel(DataTable dt)
        {
            // Uses the same column mapping as the reader overload, one record per row. An empty
            // table gives an empty list, and a table lacking any of the 14 columns throws when
            // that column is indexed.
            List<db.ProductRecord> l_model = new List<db.ProductRecord>();
            foreach (DataRow row in dt.Rows)
            {
                db.ProductRecord model = new db.ProductRecord();
                if (!(row["yhid"] is DBNull)) { model.yhid = Convert.ToString(row["yhid"]); }
                if (!(row["cpid"] is DBNull)) { model.cpid = Convert.ToString(row["cpid"]); }
                if (!(row["cpmc"] is DBNull)) { model.cpmc = Convert.ToString(row["cpmc"]); }
                if (!(row["cpsm"] is DBNull)) { model.cpsm = Convert.ToString(row["cpsm"]); }
                if (!(row["cpjg"] is DBNull)) { model.cpjg = Convert.ToString(row["cpjg"]); }
                if (!(row["yyms"] is DBNull)) { model.yyms = Convert.ToString(row["yyms"]); }
                if (!(row["fmimg"] is DBNull)) { model.fmimg = Convert.ToString(row["fmimg"]); }
                if (!(row["ty"] is DBNull)) { model.ty = Convert.ToBoolean(row["ty"]); }
                if (!(row["bz"] is DBNull)) { model.bz = Convert.ToString(row["bz"]); }
                if (!(row["zt"] is DBNull)) { model.zt = Convert.ToByte(row["zt"]); }
                if (!(row["cjrq"] is DBNull)) { model.cjrq = Convert.ToDateTime(row["cjrq"]); }
                if (!(row["cjr"] is DBNull)) { model.cjr = Convert.ToString(row["cjr"]); }
                if (!(row["cjrid"] is DBNull)) { model.cjrid = Convert.ToString(row["cjrid"]); }
                if (!(row["last_modified"] is DBNull)) { model.last_modified = Convert.ToDateTime(row["last_modified"]); }

                l_model.Add(model);
            }
            return l_model;
        }

        /// <summary>
        /// 得到一个实体
        /// </summary>
        public static db.ProductRecord GetModel(string yhid, string cpid)
        {
            // Only active rows are looked up, and the key values are escaped and quoted by hand
            // because the query is plain text.
            string sql = "select * from " + DBCore.ConfigSetting._US + ".dbo.dm_yw_cpxx where 1 = 1 and zt = 0 and yhid='" + EscapeSql(yhid) + "' and cpid='" + EscapeSql(cpid) + "'";
            db.ProductRecord model;
            DbDataReader rdr = DBCore.DbHelper.ExecuteReader(sql);
            // Only the first matching row is read; if several active rows share yhid and cpid, the
            // rest are ignored.
            if (rdr.Read())
            {
                model = GetModel(rdr);
            }
            else { model = null; }
            // The record has already been copied out, which matters because GetModel(reader) reads
            // from the live row.
            rdr.Close();
            rdr.Dispose();
            return model;
        }

        /// <summary>
        /// 根据参数，查表
        /// </summary>
        public static List<db.ProductRecord> GetModelFilter(string yhid, string strWhere)
        {
            List<db.ProductRecord> list = new List<db.ProductRecord>();
            // strWhere is appended verbatim after the fixed conditions, so it must begin with its
            // own connector. For example, " and ty = 1" yields "... yhid='U1'  and ty = 1". The
            // extra key column duplicates cpid and is ignored by GetModel(DataTable).
            string sql = "select *,cpid as 'key' from " + DBCore.ConfigSetting._US + ".dbo.dm_yw_cpxx where 1 = 1 and zt = 0 and yhid='" + EscapeSql(yhid) + "' " + strWhere;

            DataSet ds = DBCore.DbHelper.Query(sql);
            DataTable dt = ds.Tables[0];
            ds.Dispose();
            // An empty result keeps the empty list created above, so callers get an empty list,
            // not null.
            if (dt.Rows.Count > 0)
            {
                list = GetModel(dt);
            }
            return list;
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public static bool Exists(string yhid, string cpid)
        {
            string sql = "select count(1) from " + DBCore.ConfigSetting._US + ".dbo.dm_yw_cpxx where 1 = 1 and zt = 0 and yhid='" + EscapeSql(yhid) + "' and cpid='" + EscapeSql(cpid) + "'";
            // A null scalar counts as no match; otherwise a count above zero means at least one
            // active row has these keys.
            object obj = DBCore.DbHelper.GetSingle(sql);
            if (obj == null) return false;
            else return Convert.ToInt32(obj) > 0;
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public static void Add(db.ProductRecord model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(AddSqlForValue(model));
            DBCore.DbHelper.ExecuteSql(strSql.ToString());
        }

        /// <summary>
        /// 增加多条数据
        /// </summary>
        public static void Add(List<db.ProductRecord> List)
        {
            // Every INSERT is built before anything is sent, so a model that fails while being
            // built stops the call before the database is touched.
            System.Collections.ArrayList strSqlList = new System.Collections.ArrayList();
            try
            {
                foreach (db.ProductRecord model in List)
                {
                    strSqlList.Add(AddSqlForValue(model));
                }
                // All statements go to ExecuteSqlTran together in one call.
                DBCore.DbHelper.ExecuteSqlTran(strSqlList);
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public static void Update(db.ProductRecord model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(UpdateSqlForValue(model));
            DBCore.DbHelper.ExecuteSql(strSql.ToString());
        }

        /// <summary>
        /// 更新一批数据
        /// </summary>
        public static void Update(List<db.ProductRecord> List)
        {
            System.Collections.ArrayList strSqlList = new System.Collections.ArrayList();
            try
            {
                foreach (db.ProductRecord model in List)
                {
                    // Each statement matches only an active row, so deleted rows in the list are
                    // passed over by the database without an error here.
                    strSqlList.Add(UpdateSqlForValue(model));
                }
                DBCore.DbHelper.ExecuteSqlTran(strSqlList);
            }
            catch (Exception ex) { throw ex; }
        }
        /// <summary>
        /// 得到insert into sql语句
        /// </summary>
        public static string AddSql(db.ProductRecord model)
        {
            // Returns the statement without running it, so a caller can combine it with other
            // statements in its own batch.
            return AddSqlForValue(model);
        }

        /// <summary>
        /// 得到insert into sql语句列表
        /// </summary>
        public static System.Collections.ArrayList AddSql(List<db.ProductRecord> List)
        {
            // An empty input list gives an empty ArrayList.
            System.Collections.ArrayList strSqlList = new System.Collections.ArrayList();
            try
            {
                foreach (db.ProductRecord model in List)
                {
                    strSqlList.Add(AddSqlForValue(model));
                }
            }
            catch (Exception ex) { throw ex; }
            return strSqlList;
        }

        /// <summary>
        /// 得到update sql语句
        /// </summary>
        public static string UpdateSql(db.ProductRecord model)
        {
            return UpdateSqlForValue(model);
        }
        /// <summary>
        /// 得到update sql语句列表
        /// </summary>
        public static System.Collections.ArrayList UpdateSql(List<db.ProductRecord> List)
        {
            System.Collections.ArrayList strSqlList = new System.Collections.ArrayList();
            try
            {
                foreach (db.ProductRecord model in List)
                {
                    strSqlList.Add(UpdateSqlForValue(model));
                }
            }
            catch (Exception ex) { throw ex; }
            return strSqlList;
        }
        /// <summary>
        /// 得到insert into + update where sql 语句
        /// </summary>
        public static string InsertUpdateSqlForValue(db.ProductRecord model)
        {
            // A null model yields an empty string instead of a statement.
            if (model == null) return string.Empty;
            StringBuilder strSql = new StringBuilder();
            // The provider name picks the strategy. For MySql the insert-or-update choice is made
            // now by querying the database, so the returned text reflects the row's state when it
            // was built. For any other provider the check is written into the SQL as IF EXISTS and
            // decided when the statement runs.
            if (DBCore.ConfigSetting._providerName == "MySql.Data.MySqlClient")//MySql
            {
                // GetModel finds only rows with zt = 0, so a logically deleted row counts as
                // missing and an INSERT with the same keys is produced.
                db.ProductRecord m = GetModel(model.yhid, model.cpid);
                if (m == null)
                {
                    strSql.Append(AddSqlForValue(model));
                }
                else
                {
                    strSql.Append(UpdateSqlForValue(model));
                }
            }
            else//Sql Server
            {
                // IF EXISTS uses the same zt = 0 and key filter as the UPDATE inside it, so the
                // update branch targets exactly the rows the check found.
                strSql.Append("IF EXISTS(SELECT yhid FROM " + DBCore.ConfigSetting._US + ".dbo.dm_yw_cpxx where 1=1 and zt=0 and yhid='" + EscapeSql(model.yhid) + "' and cpid='" + EscapeSql(model.cpid) + "')");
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
        /// 得到insert into + update where sql 语句
        /// </summary>
        public static System.Collections.ArrayList InsertUpdateSqlForValue(List<db.ProductRecord> List)
        {
            // Builds one upsert per model by the same rules as the single-record overload, but
            // without its null check, so a null entry throws.
            System.Collections.ArrayList strSqlList = new System.Collections.ArrayList();
            foreach (db.ProductRecord model in List)
            {
                StringBuilder strSql = new StringBuilder();
                if (DBCore.ConfigSetting._providerName == "MySql.Data.MySqlClient")//MySql
                {
                    // On MySql this runs one SELECT per model while the list is being built.
                    db.ProductRecord m = GetModel(model.yhid, model.cpid);
                    if (m == null)
                    {
                        strSql.Append(AddSqlForValue(model));
                    }
                    else
                    {
                        strSql.Append(UpdateSqlForValue(model));
                    }
                }
                else//Sql Server
                {
                    strSql.Append("IF EXISTS(SELECT yhid FROM " + DBCore.ConfigSetting._US + ".dbo.dm_yw_cpxx where 1=1 and zt=0 and yhid='" + EscapeSql(model.yhid) + "' and cpid='" + EscapeSql(model.cpid) + "')");
                    strSql.Append(" BEGIN ");
                    strSql.Append(UpdateSqlForValue(model));
                    strSql.Append(" END");
                    strSql.Append(" ELSE");
                    strSql.Append(" BEGIN ");
                    strSql.Append(AddSqlForValue(model));
                    // The trailing semicolon here is removed again by the Trim below, so each
                    // entry ends with END.
                    strSql.Append(" END;");
                }
                // Trim(';') strips semicolons from both ends of the text; the MySql statements
                // carry none, so they pass through unchanged.
                strSqlList.Add(strSql.ToString().Trim(';'));
            }
            return strSqlList;
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public static void Delete(string yhid, string cpid)
        {
            // The stored row is reloaded so that only zt and last_modified change, and every other
            // column is written back with its stored value. If no active row exists, nothing
            // happens.
            db.ProductRecord model = GetModel(yhid, cpid);
            if (model != null)
            {
                model.zt = 1;
                model.last_modified = DateTime.Now;
                // Update's zt = 0 condition still matches because the stored row keeps zt 0 until
                // this statement runs.
                Update(model);// 逻辑删除
            }
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public static void Delete(List<db.ProductRecord> List)
        {
            // Unlike the single Delete, this does not reload the stored rows. Each UPDATE writes
            // every column from the given models, so they must hold full current data. The models'
            // zt and last_modified are changed in place, and the caller sees those changes.
            System.Collections.ArrayList strSqlList = new System.Collections.ArrayList();
            try
            {
                foreach (db.ProductRecord model in List)
                {
                    model.zt = 1;
                    model.last_modified = DateTime.Now;
                    strSqlList.Add(UpdateSql(model));// 逻辑删除
                }
                // All the logical deletes go to ExecuteSqlTran in one call, after every statement
                // has been built.
                DBCore.DbHelper.ExecuteSqlTran(strSqlList);
            }
            catch (Exception ex) { throw ex; }
        }
        #endregion

        #region 日志记录
        /// <summary>
        /// 日志记录
        /// </summary>
        public static JArray RzWrite(db.ProductRecord model, string status, string rzbz, loginCzy Czy)
        {
            // Returns an empty array when no active row exists for the model's keys, so a record
            // that is being inserted produces no entries.
            JArray RzArray = new JArray();

            // The stored row serves as the before-image, so this must run before the change is
            // saved; afterwards the stored row matches the model and no differences are found.
            db.ProductRecord oldModel = GetModel(model.yhid, model.cpid);
            if (oldModel != null)
            {
                // The same field list from fileArr is passed to every RzObjWrite call for this
                // record.
                JArray ArrTableItem = DBCore.DbWrite.fileArr("dm_yw_cpxx");

                // The header is built once per call, so every field comparison below is given the
                // same header with one rzid.
                JObject RzPubObj = RzPubModel(model, status, rzbz, Czy);
                // String fields are compared with the ordinal != operator, so a change only in
                // letter case is logged; for example, cpmc going from "Pen" to "pen" adds one
                // entry.
                if (model.yhid != oldModel.yhid) { RzArray.Add(DBCore.DbWrite.RzObjWrite("yhid", ArrTableItem, oldModel.yhid, model.yhid, RzPubObj, Czy.dwid)); }
                if (model.cpid != oldModel.cpid) { RzArray.Add(DBCore.DbWrite.RzObjWrite("cpid", ArrTableItem, oldModel.cpid, model.cpid, RzPubObj, Czy.dwid)); }
                if (model.cpmc != oldModel.cpmc) { RzArray.Add(DBCore.DbWrite.RzObjWrite("cpmc", ArrTableItem, oldModel.cpmc, model.cpmc, RzPubObj, Czy.dwid)); }
                if (model.cpsm != oldModel.cpsm) { RzArray.Add(DBCore.DbWrite.RzObjWrite("cpsm", ArrTableItem, oldModel.cpsm, model.cpsm, RzPubObj, Czy.dwid)); }
                if (model.cpjg != oldModel.cpjg) { RzArray.Add(DBCore.DbWrite.RzObjWrite("cpjg", ArrTableItem, oldModel.cpjg, model.cpjg, RzPubObj, Czy.dwid)); }
                if (model.yyms != oldModel.yyms) { RzArray.Add(DBCore.DbWrite.RzObjWrite("yyms", ArrTableItem, oldModel.yyms, model.yyms, RzPubObj, Czy.dwid)); }
                if (model.fmimg != oldModel.fmimg) { RzArray.Add(DBCore.DbWrite.RzObjWrite("fmimg", ArrTableItem, oldModel.fmimg, model.fmimg, RzPubObj, Czy.dwid)); }
                if (model.ty != oldModel.ty) { RzArray.Add(DBCore.DbWrite.RzObjWrite("ty", ArrTableItem, oldModel.ty, model.ty, RzPubObj, Czy.dwid)); }
                if (model.bz != oldModel.bz) { RzArray.Add(DBCore.DbWrite.RzObjWrite("bz", ArrTableItem, oldModel.bz, model.bz, RzPubObj, Czy.dwid)); }
                if (model.zt != oldModel.zt) { RzArray.Add(DBCore.DbWrite.RzObjWrite("zt", ArrTableItem, oldModel.zt, model.zt, RzPubObj, Czy.dwid)); }
                if (model.cjrq != oldModel.cjrq) { RzArray.Add(DBCore.DbWrite.RzObjWrite("cjrq", ArrTableItem, oldModel.cjrq, model.cjrq, RzPubObj, Czy.dwid)); }
                if (model.cjr != oldModel.cjr) { RzArray.Add(DBCore.DbWrite.RzObjWrite("cjr", ArrTableItem, oldModel.cjr, model.cjr, RzPubObj, Czy.dwid)); }
                if (model.cjrid != oldModel.cjrid) { RzArray.Add(DBCore.DbWrite.RzObjWrite("cjrid", ArrTableItem, oldModel.cjrid, model.cjrid, RzPubObj, Czy.dwid)); }
                if (model.last_modified != oldModel.last_modified) { RzArray.Add(DBCore.DbWrite.RzObjWrite("last_modified", ArrTableItem, oldModel.last_modified, model.last_modified, RzPubObj, Czy.dwid)); }
            }

            return RzArray;
        }
        /// <summary>
        /// 批量日志记录
        /// </summary>
        public static JArray RzWriteList(List<db.ProductRecord> models, string status, string rzbz, loginCzy Czy)
        {
            // Each model gets its own RzWrite call and therefore its own rzid. Merge with default
            // settings appends the entries, so the result holds every changed field of every model
            // in list order.
            JArray RzArray = new JArray();
            foreach (db.ProductRecord model in models)
            {
                JArray tempArray = RzWrite(model, status, rzbz, Czy);
                RzArray.Merge(tempArray);
            }
            return RzArray;
        }
        /// <summary>
        /// 公共的部分
        /// </summary>
        private static JObject RzPubModel(db.ProductRecord model, string status, string rzbz, loginCzy Czy)
        {
            // The whole model is serialized to JSON and passed to fileWrite together with the
            // header and a second field list, which is fetched with the extra "1" argument.
            JArray ArrTableItem = DBCore.DbWrite.fileArr("dm_yw_cpxx", "1");
            JObject jo = JObject.Parse(JsonConvert.SerializeObject(model));
            JObject RzPubObj = new JObject();
            // The header's yhid comes from the operator Czy, not from the model being logged.
            RzPubObj.Add("yhid", Czy.yhid);
            RzPubObj.Add("rzid", Guid.NewGuid().ToString("N"));
            RzPubObj.Add("czyid", Czy.czyid);
            RzPubObj.Add("czyxm", Czy.xm);
            // rq is local time taken from DateTime.Now.
            RzPubObj.Add("rq", DateTime.Now);
            // A null or empty status falls back to "edit", and a null or empty rzbz falls back to
            // "数据变更".
            RzPubObj.Add("status", string.IsNullOrEmpty(status) ? "edit" : status);
            RzPubObj.Add("rzbz", string.IsNullOrEmpty(rzbz) ? "数据变更" : rzbz);
            RzPubObj.Add("tbname", "dm_yw_cpxx");
            DBCore.DbWrite.fileWrite(RzPubObj, jo, ArrTableItem);
            return RzPubObj;
        }
        #endregion
    }
}
