/*
 * Reads and writes rows of the bz_dwbm table in the database named by DBCore.ConfigSetting._US.
 * Each row is keyed by yhid plus bmid, and only rows with zt = 0 are treated as live.
 * AddSqlForValue and UpdateSqlForValue build literal insert and update text: the single-record
 * methods run it directly, the list methods run it in one ExecuteSqlTran call, and the *Sql
 * methods return it unexecuted. Deletion is soft: the row's zt is set to 1 through the ordinary
 * update. RzWrite compares a model with the stored live row and returns one JSON change entry per
 * differing field.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Text;
using System.Linq;

namespace DbSql
{
	/// <summary>
	/// 数据访问类:单位部门(权限)代码类
	/// </summary>
	public class Bzdwbm
	{
		public Bzdwbm()
		{}
        #region 私有方法
        /// <summary>
        /// 转义拼接到SQL中的字符串值
        /// </summary>
        private static string EscapeSql(string value)
        {
            // Doubles each single quote so the value stays one string literal inside '...'; for
            // example a'b becomes a''b. A null value becomes the empty string.
            return (value ?? string.Empty).Replace("'", "''");
        }
		/// <summary>
        /// 供修改或保存调用的字符串
        /// </summary>
        private static string AddSqlForValue(db.bz_dwbm model)
        {
			// Builds one insert for all 13 columns, soft-delete flag included, so the caller must
			// set zt (normally 0) for the row to be readable through this class.
			StringBuilder strValSql = new StringBuilder();
			strValSql.Append("insert into "+DBCore.ConfigSetting._US+".dbo.bz_dwbm(");
            // The column list and the value list below must stay in the same order; adding a
            // column means adding it in both places. Values are rendered by GetStringFieldValue,
            // and no quotes are added here.
            strValSql.Append("yhid,bmid,bmid_f,bmmc,bmxx,ty,bz,hyfl,zt,cjrq,cjr,cjrid,last_modified");
            strValSql.Append(")");
            strValSql.Append(" values(");
			strValSql.Append(OtherHelper.SetFieldValue.GetStringFieldValue(model.yhid));
            strValSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.bmid));
            strValSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.bmid_f));
            strValSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.bmmc));
            strValSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.bmxx));
            strValSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.ty));
            strValSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.bz));
            strValSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.hyfl));
            strValSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.zt));
            strValSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.cjrq));
            strValSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.cjr));
            strValSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.cjrid));
            strValSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.last_modified));
            strValSql.Append(")");
			return strValSql.ToString();
		}
        /// <summary>
        /// 供修改或保存调用的字符串
        /// </summary>
        private static string UpdateSqlForValue(db.bz_dwbm model)
        {
            StringBuilder strValSql = new StringBuilder();
            // yhid and bmid are not in the set list; they only locate the row in the where clause,
            // so this update cannot change a record's key.
            strValSql.Append("update " + DBCore.ConfigSetting._US + ".dbo.bz_dwbm set ");
            strValSql.Append("bmid_f = " + OtherHelper.SetFieldValue.GetStringFieldValue(model.bmid_f));
            strValSql.Append(",bmmc = " + OtherHelper.SetFieldValue.GetStringFieldValue(model.bmmc));
            strValSql.Append(",bmxx = " + OtherHelper.SetFieldValue.GetStringFieldValue(model.bmxx));
            strValSql.Append(",ty = " + OtherHelper.SetFieldValue.GetStringFieldValue(model.ty));
            strValSql.Append(",bz = " + OtherHelper.SetFieldValue.GetStringFieldValue(model.bz));
            strValSql.Append(",hyfl = " + OtherHelper.SetFieldValue.GetStringFieldValue(model.hyfl));
            strValSql.Append(",zt = " + OtherHelper.SetFieldValue.GetStringFieldValue(model.zt));
            strValSql.Append(",cjrq = " + OtherHelper.SetFieldValue.GetStringFieldValue(model.cjrq));
            strValSql.Append(",cjr = " + OtherHelper.SetFieldValue.GetStringFieldValue(model.cjr));
            strValSql.Append(",cjrid = " + OtherHelper.SetFieldValue.GetStringFieldValue(model.cjrid));
            strValSql.Append(",last_modified = " + OtherHelper.SetFieldValue.GetStringFieldValue(model.last_modified));
            // Because of zt = 0, only a live row is changed; an update aimed at a soft-deleted or
            // missing key affects no row and raises nothing here.
            strValSql.Append(" where 1=1 and zt= 0 and yhid=" + OtherHelper.SetFieldValue.GetStringFieldValue(model.yhid) + " and bmid=" + OtherHelper.SetFieldValue.GetStringFieldValue(model.bmid));
            return strValSql.ToString();
        }
        /// <summary>
        /// 获取一个DataReader对象，转换为实体
        /// </summary>
        private static db.bz_dwbm GetModel(DbDataReader reader)
        {
            // Maps the reader's current row, so the caller must already have called Read() and got
            // true. A null or closed reader yields null instead of a model.
            if (reader != null && !reader.IsClosed)
            {
                db.bz_dwbm model = new db.bz_dwbm();
                // Each column that is DBNull is skipped and its property keeps the model's default
                // value. ty and zt are read as byte, and cjrq and last_modified as DateTime; all
                // other columns are read as strings.
                if (!(reader["yhid"] is DBNull))
                    model.yhid = Convert.ToString(reader["yhid"]);
                if (!(reader["bmid"] is DBNull))
                    model.bmid = Convert.ToString(reader["bmid"]);
                if (!(reader["bmid_f"] is DBNull))
                    model.bmid_f = Convert.ToString(reader["bmid_f"]);
                if (!(reader["bmmc"] is DBNull))
                    model.bmmc = Convert.ToString(reader["bmmc"]);
                if (!(reader["bmxx"] is DBNull))
                    model.bmxx = Convert.ToString(reader["bmxx"]);
                if (!(reader["ty"] is DBNull))
                    model.ty = Convert.ToByte(reader["ty"]);
                if (!(reader["bz"] is DBNull))
                    model.bz = Convert.ToString(reader["bz"]);
                if (!(reader["hyfl"] is DBNull))
                    model.hyfl = Convert.ToString(reader["hyfl"]);
                if (!(reader["zt"] is DBNull))
                    model.zt = Convert.ToByte(reader["zt"]);
                if (!(reader["cjrq"] is DBNull))
                    model.cjrq = Convert.ToDateTime(reader["cjrq"]);
                if (!(reader["cjr"] is DBNull))
                    model.cjr = Convert.ToString(reader["cjr"]);
                if (!(reader["cjrid"] is DBNull))
                    model.cjrid = Convert.ToString(reader["cjrid"]);
                if (!(reader["last_modified"] is DBNull))
                    model.last_modified = Convert.ToDateTime(reader["last_modified"]);
                return model;
            }
            else
            {
                return null;
            }
        }
        #endregion
        #region  BasicMethod
        /// <summary>
        /// 将数据表行信息转换为实体
        /// </summary>
        public static List<db.bz_dwbm> GetModel(DataTable dt)
        {
            // An empty table gives an empty list. Each named column must exist in dt, or the
            // DataRow indexer throws. Extra columns, such as the key alias added by
            // GetModelFilter, are ignored.
            List<db.bz_dwbm> list = new List<db.bz_dwbm>();
            foreach (DataRow dr in dt.Rows)
            {
                db.bz_dwbm model = new db.bz_dwbm();
                if (!(dr["yhid"] is DBNull))
                    model.yhid = Convert.ToString(dr["yhid"]);
                if (!(dr["bmid"] is DBNull))
                    model.bmid = Convert.ToString(dr["bmid"]);
                if (!(dr["bmid_f"] is DBNull))
                    model.bmid_f = Convert.ToString(dr["bmid_f"]);
                if (!(dr["bmmc"] is DBNull))
                    model.bmmc = Convert.ToString(dr["bmmc"]);
                if (!(dr["bmxx"] is DBNull))
                    model.bmxx = Convert.ToString(dr["bmxx"]);
                if (!(dr["ty"] is DBNull))
                    model.ty = Convert.ToByte(dr["ty"]);
                if (!(dr["bz"] is DBNull))
                    model.bz = Convert.ToString(dr["bz"]);
                if (!(dr["hyfl"] is DBNull))
                    model.hyfl = Convert.ToString(dr["hyfl"]);
                if (!(dr["zt"] is DBNull))
                    model.zt = Convert.ToByte(dr["zt"]);
                if (!(dr["cjrq"] is DBNull))
                    model.cjrq = Convert.ToDateTime(dr["cjrq"]);
                if (!(dr["cjr"] is DBNull))
                    model.cjr = Convert.ToString(dr["cjr"]);
                if (!(dr["cjrid"] is DBNull))
                    model.cjrid = Convert.ToString(dr["cjrid"]);
                if (!(dr["last_modified"] is DBNull))
                    model.last_modified = Convert.ToDateTime(dr["last_modified"]);
                list.Add(model);
            }
            return list;
        }
        /// <summary>
        /// 获取一条记录实体
        /// </summary>
        public static db.bz_dwbm GetModel(string yhid, string bmid)
        {
            // Only live rows match. A soft-deleted or missing key leaves the reader without a row,
            // so the method returns null.
            string sql = "select * from "+DBCore.ConfigSetting._US+".dbo.bz_dwbm where 1 = 1 and zt = 0 and yhid='" + EscapeSql(yhid) + "' and bmid='" + EscapeSql(bmid) + "'";

            db.bz_dwbm model;
            using (var reader = DBCore.DbHelper.ExecuteReader(sql))
            {
                if (reader.Read())
                {
                    model = GetModel(reader);
                }
                else
                {
                    model = null;
                }
                // The explicit Close comes before the using block disposes the reader; the model
                // has already been copied out by then.
                reader.Close();
            };
            return model;
        }
        /// <summary>
        /// 根据strWhere返回实体
        /// </summary>
        public static List<db.bz_dwbm> GetModelFilter(string yhid, string strWhere)
        {
            List<db.bz_dwbm> list = new List<db.bz_dwbm>();
			
			// strWhere is appended after the fixed conditions exactly as given, so it must begin
			// with its own connector, for example " and bmid_f='01'" or " order by bmid". An empty
			// string returns every live row for yhid.
			string sql = "select *,bmid as 'key' from "+DBCore.ConfigSetting._US+".dbo.bz_dwbm where 1 = 1 and zt = 0 and yhid='" + EscapeSql(yhid) + "' "+strWhere;
            
            DataTable dt;
            using (var reader = DBCore.DbHelper.Query(sql))
            {
                // Only the first result table is mapped. With zero rows the list stays the empty
                // one created above rather than null.
                dt = reader.Tables[0];
                reader.Dispose();
                if (dt.Rows.Count > 0)
                {
                    list = GetModel(dt);
                }
            };

            return list;
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public static bool Exists(string yhid, string bmid)
        {
			string sql = "select count(1) from "+DBCore.ConfigSetting._US+".dbo.bz_dwbm where 1 = 1 and zt = 0 and yhid='" + EscapeSql(yhid) + "' and bmid='" + EscapeSql(bmid) + "'";

            object obj = DBCore.DbHelper.GetSingle(sql);
            // A null scalar counts as not found. Otherwise any count above 0, which includes only
            // zt = 0 rows, counts as existing.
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
        /// 增加一条新记录
        /// </summary>
        public static void Add(db.bz_dwbm model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(AddSqlForValue(model));

            // Runs the single statement directly, with no transaction around it.
            DBCore.DbHelper.ExecuteSql(strSql.ToString());
        }
        /// <summary>
        /// 增加一个实体集新记录
        /// </summary>
        public static void Add(List<db.bz_dwbm> List)
        {
            // Every statement is built before anything runs. If building fails, for example on a
            // null element, nothing is executed. Otherwise all inserts go to the database in one
            // ExecuteSqlTran call.
            ArrayList strSqlList = new ArrayList();
            try
            {
                //添加业务
                foreach (var model in List)
                {
                    strSqlList.Add(AddSqlForValue(model));
                }
                DBCore.DbHelper.ExecuteSqlTran(strSqlList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 更新一条记录
        /// </summary>
        public static void Update(db.bz_dwbm model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(UpdateSqlForValue(model));
            DBCore.DbHelper.ExecuteSql(strSql.ToString());
        }
        /// <summary>
        /// 更新一个实体集记录
        /// </summary>
        public static void Update(List<db.bz_dwbm> List)
        {
            // Same pattern as the list Add: each model becomes one update, and the whole set is
            // run in one ExecuteSqlTran call.
            ArrayList strSqlList = new ArrayList();
            try
            {
                foreach (var model in List)
                {
                    strSqlList.Add(UpdateSqlForValue(model));
                }
                DBCore.DbHelper.ExecuteSqlTran(strSqlList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// 增加一条新记录
        /// </summary>
        public static string AddSql(db.bz_dwbm model)
        {
            // Returns the insert text without running it, so the caller can batch it with
            // statements for other tables.
            return AddSqlForValue(model);

        }
        /// <summary>
        /// 增加一条新记录
        /// </summary>
        public static ArrayList AddSql(List<db.bz_dwbm> List)
        {
            // Builds the same inserts as Add(List) but hands the ArrayList back unexecuted; an
            // empty input gives an empty list.
            ArrayList strSqlList = new ArrayList();
            try
            {
                //添加业务
                foreach (var model in List)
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
        /// 更新一条记录
        /// </summary>
        public static string UpdateSql(db.bz_dwbm model)
        {
            return UpdateSqlForValue(model);
        }
        /// <summary>
        /// 更新一条记录
        /// </summary>
        public static ArrayList UpdateSql(List<db.bz_dwbm> List)
        {
            // Returns one update per model, in input order, without executing them.
            ArrayList strSqlList = new ArrayList();
            try
            {
                foreach (var model in List)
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
        /// 增加操作
        /// </summary>
        public static string InsertUpdateSqlForValue(db.bz_dwbm model)
        {
            // A null model yields an empty string, not SQL, so a caller that executes the result
            // should check for it first.
            if (model == null)
            {
                return string.Empty;
            }

            StringBuilder strValSql = new StringBuilder();
            // On MySQL the choice between insert and update is made in C# by querying the current
            // row while the text is built, so it reflects the table at build time. For other
            // providers the T-SQL IF EXISTS below makes the choice when the statement runs.
            if (DBCore.ConfigSetting._providerName == "MySql.Data.MySqlClient")
            {
                var m = GetModel(model.yhid, model.bmid);
                if (m == null)
                {
                    strValSql.Append(AddSqlForValue(model));           
                }
                else 
                {
                    strValSql.Append(UpdateSqlForValue(model));
                }
            }
            else 
            {
                // The existence test also requires zt = 0. A soft-deleted row with the same key
                // therefore takes the ELSE branch and gets an insert, not a revival by update.
                strValSql.Append("IF EXISTS(SELECT yhid FROM "+DBCore.ConfigSetting._US+".dbo.bz_dwbm where 1=1 and zt=0 and yhid='" + EscapeSql(model.yhid) + "' and bmid='" + EscapeSql(model.bmid) + "')");
                strValSql.Append(" BEGIN ");
                strValSql.Append(UpdateSqlForValue(model));
                strValSql.Append(" END");
                strValSql.Append(" ELSE");
                strValSql.Append(" BEGIN ");
                strValSql.Append(AddSqlForValue(model));
                strValSql.Append(" END");
            }
            
            return strValSql.ToString();
        }
        /// <summary>
        /// 增加操作
        /// </summary>
        public static ArrayList InsertUpdateSqlForValue(List<db.bz_dwbm> List)
        {
            ArrayList strValSqlList = new ArrayList();
            // Unlike the single-model overload, this overload has no null check, so a null element
            // throws when its yhid is read.
            foreach (var model in List)
            {
                StringBuilder strValSql = new StringBuilder();
                if (DBCore.ConfigSetting._providerName == "MySql.Data.MySqlClient")
                {
                    var m = GetModel(model.yhid, model.bmid);
                    if (m == null)
                    {
                        strValSql.Append(AddSqlForValue(model));           
                    }
                    else 
                    {
                        strValSql.Append(UpdateSqlForValue(model));
                    }
                }
                else 
                {
                    strValSql.Append("IF EXISTS(SELECT yhid FROM "+DBCore.ConfigSetting._US+".dbo.bz_dwbm where 1=1 and zt=0 and yhid='" + EscapeSql(model.yhid) + "' and bmid='" + EscapeSql(model.bmid) + "')");
                    strValSql.Append(" BEGIN ");
                    strValSql.Append(UpdateSqlForValue(model));
                    strValSql.Append(" END");
                    strValSql.Append(" ELSE");
                    strValSql.Append(" BEGIN ");
                    strValSql.Append(AddSqlForValue(model));
                    // The trailing semicolon is added here and removed again by Trim(';') below,
                    // so each entry ends in "END"; for example "... END;" becomes "... END".
                    strValSql.Append(" END;");
                }
                // Trim(';') removes semicolons only at the two ends, and MySQL statements normally
                // have none there. Each model gives exactly one list entry.
                strValSqlList.Add(strValSql.ToString().Trim(';'));
            }
            return strValSqlList;
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public static void Delete(string yhid, string bmid)
        {
            // The live row is reloaded, its zt is set to 1 and last_modified is refreshed, and
            // then it is written back with Update. The update's zt = 0 filter matches the stored
            // row, so the row is hidden from later reads. A missing or already deleted key does
            // nothing.
            var model = GetModel(yhid,bmid);
            if(model != null)
            {
				model.zt=1;
                model.last_modified=DateTime.Now;
                Update(model);
            }
        }
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public static void Delete(List<db.bz_dwbm> List)
        {
            ArrayList strSqlList = new ArrayList();
            try
            {
                foreach (var model in List)
                {
                	// Changes the caller's objects in place, so their zt and last_modified keep
                	// the new values even if the transaction fails.
                	model.zt=1;
                    model.last_modified=DateTime.Now;
                    // Every column in the update's set list is written from these models, so they
                    // must carry full current values, not just yhid and bmid.
                    strSqlList.Add(UpdateSql(model));
                }
                DBCore.DbHelper.ExecuteSqlTran(strSqlList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion  BasicMethod
        #region ----日志记录--------
        /// <summary>
        /// 日志记录
        /// </summary>
        public static JArray RzWrite(db.bz_dwbm model, string status, string rzbz, CoreModels.loginCzy Czy)
        {
            var rz = new JArray();
            // The comparison is against the stored live row, so this must run before the change is
            // saved. After a save the row matches the model. After a soft delete GetModel returns
            // null and the result is an empty array.
            var oldModel = GetModel(model.yhid, model.bmid);
            if (oldModel != null)
            {
                // fileArr("bz_dwbm") is fetched once and passed to every field entry; RzPubModel
                // separately uses fileArr with a second argument "1".
                var files = DBCore.DbWrite.fileArr("bz_dwbm");
                // One header object is built per call and shared by all the field entries added
                // below, so they share one rzid and timestamp.
                var pubModel = RzPubModel(model, status, rzbz, Czy);
                if (model.yhid != oldModel.yhid)
                {
                    rz.Add(DBCore.DbWrite.RzObjWrite("yhid", files, oldModel.yhid, model.yhid, pubModel, Czy.dwid));
                }
                if (model.bmid != oldModel.bmid)
                {
                    rz.Add(DBCore.DbWrite.RzObjWrite("bmid", files, oldModel.bmid, model.bmid, pubModel, Czy.dwid));
                }
                if (model.bmid_f != oldModel.bmid_f)
                {
                    rz.Add(DBCore.DbWrite.RzObjWrite("bmid_f", files, oldModel.bmid_f, model.bmid_f, pubModel, Czy.dwid));
                }
                if (model.bmmc != oldModel.bmmc)
                {
                    rz.Add(DBCore.DbWrite.RzObjWrite("bmmc", files, oldModel.bmmc, model.bmmc, pubModel, Czy.dwid));
                }
                if (model.bmxx != oldModel.bmxx)
                {
                    rz.Add(DBCore.DbWrite.RzObjWrite("bmxx", files, oldModel.bmxx, model.bmxx, pubModel, Czy.dwid));
                }
                // ty and zt are compared as bytes, and cjrq and last_modified as DateTime values.
                // Delete sets last_modified to DateTime.Now, so that field almost always shows a
                // change when compared with the stored value.
                if (model.ty != oldModel.ty)
                {
                    rz.Add(DBCore.DbWrite.RzObjWrite("ty", files, oldModel.ty, model.ty, pubModel, Czy.dwid));
                }
                if (model.bz != oldModel.bz)
                {
                    rz.Add(DBCore.DbWrite.RzObjWrite("bz", files, oldModel.bz, model.bz, pubModel, Czy.dwid));
                }
                if (model.hyfl != oldModel.hyfl)
                {
                    rz.Add(DBCore.DbWrite.RzObjWrite("hyfl", files, oldModel.hyfl, model.hyfl, pubModel, Czy.dwid));
                }
                if (model.zt != oldModel.zt)
                {
                    rz.Add(DBCore.DbWrite.RzObjWrite("zt", files, oldModel.zt, model.zt, pubModel, Czy.dwid));
                }
                if (model.cjrq != oldModel.cjrq)
                {
                    rz.Add(DBCore.DbWrite.RzObjWrite("cjrq", files, oldModel.cjrq, model.cjrq, pubModel, Czy.dwid));
                }
                if (model.cjr != oldModel.cjr)
                {
                    rz.Add(DBCore.DbWrite.RzObjWrite("cjr", files, oldModel.cjr, model.cjr, pubModel, Czy.dwid));
                }
                if (model.cjrid != oldModel.cjrid)
                {
                    rz.Add(DBCore.DbWrite.RzObjWrite("cjrid", files, oldModel.cjrid, model.cjrid, pubModel, Czy.dwid));
                }
                // Each differing field adds one entry holding the field name, old value, new
                // value, shared header and the operator's dwid. A model identical to the stored
                // row gives an empty array.
                if (model.last_modified != oldModel.last_modified)
                {
                    rz.Add(DBCore.DbWrite.RzObjWrite("last_modified", files, oldModel.last_modified, model.last_modified, pubModel, Czy.dwid));
                }
            }
            return rz;
        }
        /// <summary>
        /// 日志记录
        /// </summary>
        public static JArray RzWriteList(List<db.bz_dwbm> models, string status, string rzbz, CoreModels.loginCzy Czy)
        {
            // Each model runs its own GetModel query through RzWrite. JArray.Merge with default
            // settings appends the entries, so the result is all models' changes in input order.
            JArray rz = new JArray();
            foreach (var model in models)
            {
                var r = RzWrite(model, status, rzbz, Czy);
                rz.Merge(r);
            }
            return rz;
        }
        /// <summary>
        /// 日志记录 - 统一使用 插入 修改 删除 (edit/edits)日志
        /// </summary>
        private static JObject RzPubModel(db.bz_dwbm model, string status, string rzbz, CoreModels.loginCzy Czy)
        {
            var files = DBCore.DbWrite.fileArr("bz_dwbm", "1");
            // The model is round-tripped through JSON, so the record's field names and value
            // formats follow Json.NET's serialization of db.bz_dwbm.
            var record = JObject.Parse(JsonConvert.SerializeObject(model));
            var pubModel = new JObject();
            pubModel.Add("yhid", Czy.yhid);
            // A new id is generated per call, formatted "N" as 32 hex digits with no hyphens.
            pubModel.Add("rzid", Guid.NewGuid().ToString("N"));
            pubModel.Add("czyid", Czy.czyid);
            pubModel.Add("czyxm", Czy.xm);
            pubModel.Add("rq", DateTime.Now);
            // A null or empty status falls back to "edit", and a null or empty rzbz falls back to
            // "数据变更".
            pubModel.Add("status", string.IsNullOrEmpty(status) ? "edit" : status);
            pubModel.Add("rzbz", string.IsNullOrEmpty(rzbz) ? "数据变更" : rzbz);
            pubModel.Add("tbname", "bz_dwbm");
            // fileWrite receives the header, the record and the field list before the header is
            // returned, so any fields it adds travel with every entry RzWrite creates from it.
            DBCore.DbWrite.fileWrite(pubModel, record, files);
            return pubModel;
        }
        #endregion
    }
}
