/*
 * Reads and writes the bz_xzdq table of administrative regions, keyed by the pair yhid and dqid.
 * It builds insert, update and upsert SQL by joining strings, runs them through DbHelper, and maps
 * result rows onto db.bz_xzdq models. Each read and update filters on zt = 0. Delete sets zt to 1
 * instead of removing the row, so deleted rows drop out of every later read. RzWrite compares an
 * incoming model with the stored row to produce change-log entries, so it must run before that row
 * is overwritten. The rest of the file turns the regions into a nested JSON tree or a flat list of
 * child regions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using DBCore;
using OtherHelper;
using CoreModels;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using System.Data.Common;

namespace DbSql
{
    /// <summary>
    /// 行政地区数据层
    /// </summary>
    public class RegionAccess
    {
        public RegionAccess()
        { }
        #region 公共方法
        /// <summary>
        /// 转义sql文本中的单引号
        /// </summary>
        private static string SqlText(string value)
        {
            // Doubles each single quote so the value can sit inside a '...' SQL literal, for
            // example a'b becomes a''b. A null returns null, and string concatenation then writes
            // it as an empty literal ''.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 构建新增sql
        /// </summary>
        private static string AddSqlForValue(db.bz_xzdq model)
        {
            // Column list and value list are written by hand in the same order, so adding or
            // moving a column means changing both lists together. Each value is formatted by
            // SetFieldValue.GetStringFieldValue, including the non-string fields xzjb, ty, zt and
            // last_modified.
            StringBuilder strSql = new StringBuilder();
            // Table names throughout are qualified as ConfigSetting._US followed by .dbo.bz_xzdq.
            strSql.Append("insert into " + ConfigSetting._US + ".dbo.bz_xzdq(");
            strSql.Append("yhid,dqid,dqid_f,bjdm,dqmc,pybm,dqfhmc,xzjb,xzjbmc,lng,lat,ty,bz,dwid,zt,last_modified");
            strSql.Append(")");
            strSql.Append(" values(");
            strSql.Append(SetFieldValue.GetStringFieldValue(model.yhid));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.dqid));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.dqid_f));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.bjdm));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.dqmc));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.pybm));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.dqfhmc));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.xzjb));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.xzjbmc));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.lng));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.lat));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.ty));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.bz));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.dwid));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.zt));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.last_modified));
            strSql.Append(")");
            return strSql.ToString();
        }

        /// <summary>
        /// 构建修改sql
        /// </summary>
        private static string UpdateSqlForValue(db.bz_xzdq model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update " + ConfigSetting._US + ".dbo.bz_xzdq set ");
            // yhid and dqid are left out of the set list. They only select the row in the where
            // clause, so this statement can never change a record's key.
            strSql.Append("dqid_f = " + SetFieldValue.GetStringFieldValue(model.dqid_f));
            strSql.Append(",bjdm = " + SetFieldValue.GetStringFieldValue(model.bjdm));
            strSql.Append(",dqmc = " + SetFieldValue.GetStringFieldValue(model.dqmc));
            strSql.Append(",pybm = " + SetFieldValue.GetStringFieldValue(model.pybm));
            strSql.Append(",dqfhmc = " + SetFieldValue.GetStringFieldValue(model.dqfhmc));
            strSql.Append(",xzjb = " + SetFieldValue.GetStringFieldValue(model.xzjb));
            strSql.Append(",xzjbmc = " + SetFieldValue.GetStringFieldValue(model.xzjbmc));
            strSql.Append(",lng = " + SetFieldValue.GetStringFieldValue(model.lng));
            strSql.Append(",lat = " + SetFieldValue.GetStringFieldValue(model.lat));
            strSql.Append(",ty = " + SetFieldValue.GetStringFieldValue(model.ty));
            strSql.Append(",bz = " + SetFieldValue.GetStringFieldValue(model.bz));
            strSql.Append(",dwid = " + SetFieldValue.GetStringFieldValue(model.dwid));
            strSql.Append(",zt = " + SetFieldValue.GetStringFieldValue(model.zt));
            strSql.Append(",last_modified = " + SetFieldValue.GetStringFieldValue(model.last_modified));
            // Only rows with zt = 0 are touched. An update aimed at a row that has already been
            // deleted matches nothing and has no effect.
            strSql.Append(" where 1=1 and zt= 0 and yhid=" + SetFieldValue.GetStringFieldValue(model.yhid) + " and dqid=" + SetFieldValue.GetStringFieldValue(model.dqid));
            return strSql.ToString();
        }
        /// <summary>
        /// 获取数据实体类
        /// </summary>
        private static db.bz_xzdq GetModel(DbDataReader reader)
        {
            // Maps whatever row the reader is positioned on, so the caller must already have
            // called Read and got true. A column holding DBNull leaves that property at the
            // default the model gives it.
            if (reader != null && !reader.IsClosed)
            {
                db.bz_xzdq model = new db.bz_xzdq();
                if (!(reader["yhid"] is DBNull)) model.yhid = Convert.ToString(reader["yhid"]);
                if (!(reader["dqid"] is DBNull)) model.dqid = Convert.ToString(reader["dqid"]);
                if (!(reader["dqid_f"] is DBNull)) model.dqid_f = Convert.ToString(reader["dqid_f"]);
                if (!(reader["bjdm"] is DBNull)) model.bjdm = Convert.ToString(reader["bjdm"]);
                if (!(reader["dqmc"] is DBNull)) model.dqmc = Convert.ToString(reader["dqmc"]);
                if (!(reader["pybm"] is DBNull)) model.pybm = Convert.ToString(reader["pybm"]);
                if (!(reader["dqfhmc"] is DBNull)) model.dqfhmc = Convert.ToString(reader["dqfhmc"]);
                if (!(reader["xzjb"] is DBNull)) model.xzjb = Convert.ToByte(reader["xzjb"]);
                if (!(reader["xzjbmc"] is DBNull)) model.xzjbmc = Convert.ToString(reader["xzjbmc"]);
                if (!(reader["lng"] is DBNull)) model.lng = Convert.ToString(reader["lng"]);
                if (!(reader["lat"] is DBNull)) model.lat = Convert.ToString(reader["lat"]);
                if (!(reader["ty"] is DBNull)) model.ty = Convert.ToBoolean(reader["ty"]);
                if (!(reader["bz"] is DBNull)) model.bz = Convert.ToString(reader["bz"]);
                if (!(reader["dwid"] is DBNull)) model.dwid = Convert.ToString(reader["dwid"]);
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
        /// 根据数据集合获取数据实体类集合
        /// </summary>
        public static List<db.bz_xzdq> GetModel(DataTable dt)
        {
            // Builds one model per DataRow using the same column mapping as the reader overload.
            // Extra columns such as the key alias from GetModelFilter are ignored, and an empty
            // table gives an empty list.
            List<db.bz_xzdq> Lists = new List<db.bz_xzdq>();
            foreach (DataRow dr in dt.Rows)
            {
                db.bz_xzdq model = new db.bz_xzdq();
                if (!(dr["yhid"] is DBNull)) model.yhid = Convert.ToString(dr["yhid"]);
                if (!(dr["dqid"] is DBNull)) model.dqid = Convert.ToString(dr["dqid"]);
                if (!(dr["dqid_f"] is DBNull)) model.dqid_f = Convert.ToString(dr["dqid_f"]);
                if (!(dr["bjdm"] is DBNull)) model.bjdm = Convert.ToString(dr["bjdm"]);
                if (!(dr["dqmc"] is DBNull)) model.dqmc = Convert.ToString(dr["dqmc"]);
                if (!(dr["pybm"] is DBNull)) model.pybm = Convert.ToString(dr["pybm"]);
                if (!(dr["dqfhmc"] is DBNull)) model.dqfhmc = Convert.ToString(dr["dqfhmc"]);
                if (!(dr["xzjb"] is DBNull)) model.xzjb = Convert.ToByte(dr["xzjb"]);
                if (!(dr["xzjbmc"] is DBNull)) model.xzjbmc = Convert.ToString(dr["xzjbmc"]);
                if (!(dr["lng"] is DBNull)) model.lng = Convert.ToString(dr["lng"]);
                if (!(dr["lat"] is DBNull)) model.lat = Convert.ToString(dr["lat"]);
                if (!(dr["ty"] is DBNull)) model.ty = Convert.ToBoolean(dr["ty"]);
                if (!(dr["bz"] is DBNull)) model.bz = Convert.ToString(dr["bz"]);
                if (!(dr["dwid"] is DBNull)) model.dwid = Convert.ToString(dr["dwid"]);
                if (!(dr["zt"] is DBNull)) model.zt = Convert.ToByte(dr["zt"]);
                if (!(dr["last_modified"] is DBNull)) model.last_modified = Convert.ToDateTime(dr["last_modified"]);
                Lists.Add(model);
            }
            return Lists;
        }

        #endregion

        #region  获取数据实体
        /// <summary>
        /// 获得数据实体类
        /// </summary>
        public static db.bz_xzdq GetModel(string yhid, string dqid)
        {
            // Returns null both when the pair does not exist and when its row has zt other than 0.
            // Callers such as Delete and RzWrite therefore treat deleted rows as missing.
            string sql = "select * from " + ConfigSetting._US + ".dbo.bz_xzdq where 1 = 1 and zt = 0 and yhid='" + SqlText(yhid) + "' and dqid='" + SqlText(dqid) + "'";
            db.bz_xzdq model;
            DbDataReader dbdr = DbHelper.ExecuteReader(sql);
            // Only the first matching row is mapped. Any further rows for the same yhid and dqid
            // are ignored.
            if (dbdr.Read())
            {
                model = GetModel(dbdr);
            }
            else
            {
                model = null;
            }
            // The reader is closed here only on the normal path. If an exception is thrown
            // earlier, this point is not reached.
            dbdr.Close();
            dbdr.Dispose();
            return model;
        }

        /// <summary>
        /// 根据sql语句获得数据实体类
        /// </summary>
        public static List<db.bz_xzdq> GetModelFilter(string yhid, string strWhere)
        {
            List<db.bz_xzdq> models = new List<db.bz_xzdq>();
            // strWhere is appended word for word after the yhid filter. It must therefore begin
            // with its own connector, for example " and xzjb=3", or with an order by clause. The
            // extra dqid as 'key' column is ignored by GetModel(DataTable).
            string sql = "select *,dqid as 'key' from " + ConfigSetting._US + ".dbo.bz_xzdq where 1 = 1 and zt = 0 and yhid='" + SqlText(yhid) + "' " + strWhere;
            DataTable dt = DbHelper.Query(sql).Tables[0];
            dt.Dispose();
            // When no row matches, the empty list created above is returned rather than null.
            if (dt.Rows.Count > 0)
            {
                models = GetModel(dt);
            }
            return models;
        }
        #endregion

        #region 是否存在
        /// <summary>
        /// 是否存在记录
        /// </summary>
        public static bool Exists(string yhid, string dqid)
        {
            // count(1) over active rows. A null scalar is read as not found, and any count above
            // zero as found.
            string sql = "select count(1) from " + ConfigSetting._US + ".dbo.bz_xzdq where 1 = 1 and zt = 0 and yhid='" + SqlText(yhid) + "' and dqid='" + SqlText(dqid) + "'";
            object result = DbHelper.GetSingle(sql);
            // If DbHelper.GetSingle returns null, for example when the query yields no result, the
            // method returns false rather than throwing.
            if (result == null)
            {
                return false;
            }
            else
            {
                return Convert.ToInt32(result) > 0;
            }
        }
        #endregion

        #region 新增
        /// <summary>
        /// 新增记录
        /// </summary>
        public static void Add(db.bz_xzdq model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(AddSqlForValue(model));
            DbHelper.ExecuteSql(strSql.ToString());
        }
        /// <summary>
        /// 新增记录
        /// </summary>
        public static void Add(List<db.bz_xzdq> List)
        {
            // One insert string is made per model, and all of them go to DbHelper.ExecuteSqlTran
            // in a single call. An empty list sends an empty ArrayList.
            ArrayList strSql = new ArrayList();
            try
            {
                foreach (db.bz_xzdq model in List)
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
        #endregion

        #region 修改
        /// <summary>
        /// 修改记录
        /// </summary>
        public static void Update(db.bz_xzdq model)
        {
            // Uses the model's yhid and dqid to find the row and overwrites every other column,
            // including zt and last_modified, with the model's values.
            StringBuilder strSql = new StringBuilder();
            strSql.Append(UpdateSqlForValue(model));
            DbHelper.ExecuteSql(strSql.ToString());
        }
        /// <summary>
        /// 修改记录
        /// </summary>
        public static void Update(List<db.bz_xzdq> List)
        {
            // Same pattern as the batch Add. Each statement keeps the zt = 0 condition, so models
            // whose rows are already deleted change nothing.
            ArrayList strSql = new ArrayList();
            try
            {
                foreach (db.bz_xzdq model in List)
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
        #endregion

        #region 返回sql语句
        /// <summary>
        /// 返回新增sql语句
        /// </summary>
        public static string AddSql(db.bz_xzdq model)
        {
            return AddSqlForValue(model);
        }
        /// <summary>
        /// 返回新增sql语句
        /// </summary>
        public static ArrayList AddSql(List<db.bz_xzdq> List)
        {
            // Only builds the statements without running them, so a caller can combine them with
            // SQL for other tables in one batch.
            ArrayList strSql = new ArrayList();
            try
            {
                foreach (db.bz_xzdq model in List)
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
        /// 返回修改sql语句
        /// </summary>
        public static string UpdateSql(db.bz_xzdq model)
        {
            return UpdateSqlForValue(model);
        }
        /// <summary>
        /// 返回修改sql语句
        /// </summary>
        public static ArrayList UpdateSql(List<db.bz_xzdq> List)
        {
            ArrayList strSql = new ArrayList();
            try
            {
                foreach (db.bz_xzdq model in List)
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
        /// 根据数据设置判断是要修改还是新增 sql语句
        /// </summary>
        public static string InsertUpdateSqlForValue(db.bz_xzdq model)
        {
            // A null model gives an empty string rather than SQL.
            if (model == null)
            {
                return string.Empty;
            }
            StringBuilder strSql = new StringBuilder();
            // mysql 不支持 if else 后面需要带begin...end
            // mysql 不支持 merge into
            // 此处判定为mysql 做了此句优化
            if( ConfigSetting._providerName == "MySql.Data.MySqlClient" ){
                // On MySQL the choice between insert and update is made now, by reading the table
                // with GetModel. The returned string is a plain insert or update whose choice was
                // fixed at build time, not at run time.
                var rlt = RegionAccess.GetModel(model.yhid, model.dqid);
                if(rlt == null){
                    strSql.Append(AddSqlForValue(model));
                }else{
                    strSql.Append(UpdateSqlForValue(model));
                }
            }else{
                // For other providers the choice is left to the database with IF EXISTS ... BEGIN
                // update END ELSE BEGIN insert END. The existence test uses the same zt = 0, yhid
                // and dqid filter as the update's where clause, so the update branch always finds
                // its row.
                strSql.Append("IF EXISTS(SELECT yhid FROM " + ConfigSetting._US + ".dbo.bz_xzdq where 1=1 and zt=0 and yhid='" + SqlText(model.yhid) + "' and dqid='" + SqlText(model.dqid) + "')");
                strSql.Append(" BEGIN ");
                strSql.Append(UpdateSqlForValue(model));
                strSql.Append(" END");
                strSql.Append(" ELSE");
                strSql.Append(" BEGIN ");
                strSql.Append(AddSqlForValue(model));
                strSql.Append(" END" );
            }
            return strSql.ToString();
        }
        /// <summary>
        /// 根据数据设置判断是要修改还是新增 sql语句
        /// </summary>
        public static ArrayList InsertUpdateSqlForValue(List<db.bz_xzdq> List)
        {
            // Same per-model choice as the single overload, giving one statement per model in
            // input order. Unlike the single overload, it has no null check on the models.
            ArrayList strSql = new ArrayList();
            foreach (db.bz_xzdq model in List)
            {
                StringBuilder sqlSb = new StringBuilder();
                if( ConfigSetting._providerName == "MySql.Data.MySqlClient" ){
                    var rlt = RegionAccess.GetModel(model.yhid, model.dqid);
                    if(rlt == null){
                        sqlSb.Append(AddSqlForValue(model));
                    }else{
                        sqlSb.Append(UpdateSqlForValue(model));
                    }
                    strSql.Add(sqlSb.ToString());
                }else{
                    sqlSb.Append("IF EXISTS(SELECT yhid FROM " + ConfigSetting._US + ".dbo.bz_xzdq where 1=1 and zt=0 and yhid='" + SqlText(model.yhid) + "' and dqid='" + SqlText(model.dqid) + "')");
                    sqlSb.Append(" BEGIN ");
                    sqlSb.Append(UpdateSqlForValue(model));
                    sqlSb.Append(" END");
                    sqlSb.Append(" ELSE");
                    sqlSb.Append(" BEGIN ");
                    sqlSb.Append(AddSqlForValue(model));
                    sqlSb.Append(" END;");
                    // The ';' appended just above is trimmed off again. Each list entry therefore
                    // ends with END, the same as the single-model form.
                    strSql.Add(sqlSb.ToString().Trim(';'));
                }
            }
            return strSql;
        }
        #endregion

        #region 删除
        /// <summary>
        /// 删除记录
        /// </summary>
        public static void Delete(string yhid, string dqid)
        {
            // Loads the stored row first, so a missing or already deleted pair does nothing.
            db.bz_xzdq model = GetModel(yhid, dqid);
            if (model != null)
            {
                // Soft delete: setting zt to 1 hides the row from every zt = 0 query. The update
                // still matches because the stored row is 0 until this statement runs.
                model.zt = 1;
                model.last_modified = DateTime.Now;
                Update(model);
            }
        }
        /// <summary>
        /// 删除记录
        /// </summary>
        public static void Delete(List<db.bz_xzdq> List)
        {
            // The passed models are changed in place, so the caller's objects end up with zt = 1
            // and a new last_modified. Every other column is written back from whatever values the
            // caller's models hold.
            ArrayList strSql = new ArrayList();
            try
            {
                foreach (db.bz_xzdq model in List)
                {
                    model.zt = 1;
                    model.last_modified = DateTime.Now;
                    strSql.Add(UpdateSql(model));
                }
                // All soft-delete updates are sent to DbHelper.ExecuteSqlTran together.
                DbHelper.ExecuteSqlTran(strSql);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        #region  日志
        //写入单条记录
        public static JArray RzWrite(db.bz_xzdq model, string status, string rzbz, loginCzy Czy)
        {
            // Returns one log entry per field whose value differs between the incoming model and
            // the stored active row.
            JArray retArr = new JArray();
            // The stored row supplies the old values, so this must be called before Update or
            // Delete writes the new ones. Afterwards no difference would be found.
            db.bz_xzdq tmodel = GetModel(model.yhid, model.dqid);
            // When no active row exists, as for a new record, the result is an empty array and no
            // log header is written.
            if (tmodel != null)
            {
                // tarr holds the field data DbWrite.fileArr returns for bz_xzdq. It is passed
                // unchanged to each RzObjWrite call below.
                JArray tarr = DbWrite.fileArr("bz_xzdq");
                // The header is built and written once per call even if no field turns out to
                // differ. Every entry below then refers to it.
                JObject rzpub = RzPubModel(model, status, rzbz, Czy);
                if (model.yhid != tmodel.yhid)
                {
                    retArr.Add(DbWrite.RzObjWrite("yhid", tarr, tmodel.yhid, model.yhid, rzpub, Czy.dwid));
                }
                if (model.dqid != tmodel.dqid)
                {
                    retArr.Add(DbWrite.RzObjWrite("dqid", tarr, tmodel.dqid, model.dqid, rzpub, Czy.dwid));
                }
                if (model.dqid_f != tmodel.dqid_f)
                {
                    retArr.Add(DbWrite.RzObjWrite("dqid_f", tarr, tmodel.dqid_f, model.dqid_f, rzpub, Czy.dwid));
                }
                if (model.bjdm != tmodel.bjdm)
                {
                    retArr.Add(DbWrite.RzObjWrite("bjdm", tarr, tmodel.bjdm, model.bjdm, rzpub, Czy.dwid));
                }
                if (model.dqmc != tmodel.dqmc)
                {
                    retArr.Add(DbWrite.RzObjWrite("dqmc", tarr, tmodel.dqmc, model.dqmc, rzpub, Czy.dwid));
                }
                if (model.pybm != tmodel.pybm)
                {
                    retArr.Add(DbWrite.RzObjWrite("pybm", tarr, tmodel.pybm, model.pybm, rzpub, Czy.dwid));
                }
                if (model.dqfhmc != tmodel.dqfhmc)
                {
                    retArr.Add(DbWrite.RzObjWrite("dqfhmc", tarr, tmodel.dqfhmc, model.dqfhmc, rzpub, Czy.dwid));
                }
                if (model.xzjb != tmodel.xzjb)
                {
                    retArr.Add(DbWrite.RzObjWrite("xzjb", tarr, tmodel.xzjb, model.xzjb, rzpub, Czy.dwid));
                }
                if (model.xzjbmc != tmodel.xzjbmc)
                {
                    retArr.Add(DbWrite.RzObjWrite("xzjbmc", tarr, tmodel.xzjbmc, model.xzjbmc, rzpub, Czy.dwid));
                }
                if (model.lng != tmodel.lng)
                {
                    retArr.Add(DbWrite.RzObjWrite("lng", tarr, tmodel.lng, model.lng, rzpub, Czy.dwid));
                }
                if (model.lat != tmodel.lat)
                {
                    retArr.Add(DbWrite.RzObjWrite("lat", tarr, tmodel.lat, model.lat, rzpub, Czy.dwid));
                }
                if (model.ty != tmodel.ty)
                {
                    retArr.Add(DbWrite.RzObjWrite("ty", tarr, tmodel.ty, model.ty, rzpub, Czy.dwid));
                }
                if (model.bz != tmodel.bz)
                {
                    retArr.Add(DbWrite.RzObjWrite("bz", tarr, tmodel.bz, model.bz, rzpub, Czy.dwid));
                }
                if (model.dwid != tmodel.dwid)
                {
                    retArr.Add(DbWrite.RzObjWrite("dwid", tarr, tmodel.dwid, model.dwid, rzpub, Czy.dwid));
                }
                if (model.zt != tmodel.zt)
                {
                    retArr.Add(DbWrite.RzObjWrite("zt", tarr, tmodel.zt, model.zt, rzpub, Czy.dwid));
                }
                // The checks go field by field in table column order. For example, if only dqmc
                // and zt differ, the result holds two entries in that order, each carrying the
                // stored value first and the incoming value second.
                if (model.last_modified != tmodel.last_modified)
                {
                    retArr.Add(DbWrite.RzObjWrite("last_modified", tarr, tmodel.last_modified, model.last_modified, rzpub, Czy.dwid));
                }
            }
            return retArr;
        }
        //写入多条记录
        public static JArray RzWriteList(List<db.bz_xzdq> models, string status, string rzbz, loginCzy Czy)
        {
            // Runs RzWrite for each model in turn.
            JArray retArr = new JArray();
            foreach (db.bz_xzdq model in models)
            {
                JArray modelRzArr = RzWrite(model, status, rzbz, Czy);
                // JArray.Merge appends the entries by default, so the result is all per-model
                // entries in input order. Models without a stored row add nothing.
                retArr.Merge(modelRzArr);
            }
            return retArr;
        }
        //日志发布
        private static JObject RzPubModel(db.bz_xzdq model, string status, string rzbz, loginCzy Czy)
        {
            // This field data comes from DbWrite.fileArr called with the extra argument "1". It
            // differs from the call in RzWrite, which omits that argument.
            JArray farr = DbWrite.fileArr("bz_xzdq", "1");
            // The whole model is serialized with Json.NET and parsed back into a JObject, so every
            // property goes to DbWrite.fileWrite with its current values.
            JObject mobj = JObject.Parse(JsonConvert.SerializeObject(model));
            //发布日志
            JObject pm = new JObject();
            pm.Add("yhid", Czy.yhid);
            // A new Guid in "N" format, 32 hex digits with no hyphens, gives each header its own
            // rzid.
            pm.Add("rzid", Guid.NewGuid().ToString("N"));
            pm.Add("czyid", Czy.czyid);
            pm.Add("czyxm", Czy.xm);
            pm.Add("rq", DateTime.Now);
            // Empty or null status and rzbz fall back to the defaults "edit" and "数据变更".
            pm.Add("status", String.IsNullOrEmpty(status) ? "edit" : status);
            pm.Add("rzbz", String.IsNullOrEmpty(rzbz) ? "数据变更" : rzbz);
            pm.Add("tbname", "bz_xzdq");
            // The header is written together with the full model snapshot. The same JObject is
            // then returned so RzWrite can attach it to each field entry.
            DbWrite.fileWrite(pm, mobj, farr);
            return pm;
        }
        #endregion

        #region 方法
        public static Newtonsoft.Json.Linq.JArray LoadRegionTree(string dqid_f, byte xzjb, string yhid)
        {
            try
            {
                // The arguments are not used, so the result is always the full tree built by
                // xzdqDataInit.
                return xzdqDataInit();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// 初始化行政地区
        /// </summary>
        private static Newtonsoft.Json.Linq.JArray xzdqDataInit()
        {
            try
            {
                // Loads all active rows for the fixed yhid '000000' with xzjb below 6 in one
                // query. The columns are aliased to key, title, value and label, and the tree is
                // then assembled in memory without further queries.
                string sql = "select dqid as [key],dqid_f,xzjb,dqmc as title,dqid as value,dqmc as label from " + ConfigSetting._US + ".dbo.bz_xzdq where zt=0 and yhid='000000' and xzjb<6 order by dqid asc,xzjb desc";
                DataTable dt = DbHelper.Query(sql).Tables[0];
                dt.Dispose();
                // Starting at parent "0" with level 1 makes the top of the tree the rows whose
                // dqid_f is '0' and whose xzjb is 2, because the recursion looks one level down.
                return xzdqRowsLoad(dt, "0", 1);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        private static Newtonsoft.Json.Linq.JArray xzdqRowsLoad(DataTable dt, string dqid_f, int xzjb)
        {
            // Children are taken one level below the current one. For example, called with level
            // 2, the method selects rows with xzjb 3 whose dqid_f equals the given dqid.
            int nxzjb = xzjb + 1;
            // The filter is evaluated in memory by DataTable.Select on the table loaded once, not
            // by a new database query.
            DataRow[] drs = dt.Select("dqid_f='" + dqid_f + "' and xzjb='" + nxzjb.ToString() + "'");
            Newtonsoft.Json.Linq.JArray jarr = new Newtonsoft.Json.Linq.JArray();

            foreach (DataRow dr in drs)
            {
                string dqid = dr["key"].ToString();

                Newtonsoft.Json.Linq.JObject jobj = new Newtonsoft.Json.Linq.JObject();
                jobj.Add("key", dr["key"].ToString());
                jobj.Add("dqid_f", dr["dqid_f"].ToString());
                jobj.Add("xzjb", dr["xzjb"].ToString());
                jobj.Add("title", dr["title"].ToString());
                jobj.Add("value", dr["key"].ToString());
                jobj.Add("label", dr["title"].ToString());
                // Rows at levels 2 to 4 recurse and always get a children array, which may be
                // empty. Level 5 rows get no children key, and nothing below level 5 is loaded.
                if (Convert.ToInt32(dr["xzjb"].ToString()) < 5)
                {
                    // The row's own dqid and level become the parent and level for the next call.
                    // The depth is therefore at most four levels: 2, 3, 4 and 5.
                    Newtonsoft.Json.Linq.JArray cjarr = xzdqRowsLoad(dt, dqid, Convert.ToInt32(dr["xzjb"].ToString()));
                    jobj.Add("children", cjarr);
                }
                jarr.Add(jobj);
            }
            return jarr;
        }

        /// <summary>
        /// 加载下级行政地区
        /// </summary>
        /// <param name="dqid"></param>
        /// <returns></returns>
        public static Newtonsoft.Json.Linq.JArray xzdqListLoad(string dqid)
        {
            // Returns the direct children of one region as a flat array in the same key, title,
            // value and label shape as the tree nodes. Unlike the tree query, it has no xzjb limit
            // and nests nothing.
            return DbHelper.QueryArr("select dqid as [key],dqid_f,xzjb,dqmc as title,dqid as value,dqmc as label from " + ConfigSetting._US + ".dbo.bz_xzdq where zt=0 and yhid='000000' and dqid_f='" + SqlText(dqid) + "' order by dqid asc,xzjb desc");
        }
        #endregion
    }
}
