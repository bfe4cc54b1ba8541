/*
 * Reads and writes rows of the dm_yw_ywry table, in the database named by
 * DBCore.ConfigSetting._US, as db.YwryRecord objects keyed by the pair yhid and czyid. Private
 * builders turn one record into an insert or update statement. Public methods either return those
 * strings for callers to batch, or run them through DbHelper, one at a time or as a list passed to
 * ExecuteSqlTran. Every lookup, update and existence test only sees rows with zt = 0, and deleting
 * sets zt to 1 rather than removing the row. Change logging compares a record against its stored
 * active row, so it must run before the write it describes.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Data;
using System.Data.Common;
using DBCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OtherHelper;
using CoreModels;

namespace DbSql
{
	/// <summary>
	/// 返回客户端工单类型
	/// </summary>
	public class YwryDataAccess
	{
		public YwryDataAccess() { }

	
		#region String 返回Sql语句

		
		/// <summary>
		/// 增加Sql
		/// </summary>
		private static string AddSqlForValue(db.YwryRecord model)
		{
			// The column list and the value list must stay in the same order, with each value
			// rendered by SetFieldValue.GetStringFieldValue, so a new column needs an entry in
			// both places.
			StringBuilder strSql = new StringBuilder();
			strSql.Append("insert into " + DBCore.ConfigSetting._US + ".dbo.dm_yw_ywry(");
			strSql.Append("yhid,czyid,gdlx,ty,bz,zt,cjrq,cjr,cjrid,last_modified");
			strSql.Append(")");
			strSql.Append(" values(");
			strSql.Append(SetFieldValue.GetStringFieldValue(model.yhid));
			strSql.Append("," +SetFieldValue.GetStringFieldValue(model.czyid) );
			strSql.Append("," +SetFieldValue.GetStringFieldValue(model.gdlx) );
			strSql.Append("," +SetFieldValue.GetStringFieldValue(model.ty) );
			strSql.Append("," +SetFieldValue.GetStringFieldValue(model.bz) );
			strSql.Append("," +SetFieldValue.GetStringFieldValue(model.zt) );
			strSql.Append("," +SetFieldValue.GetStringFieldValue(model.cjrq) );
			strSql.Append("," +SetFieldValue.GetStringFieldValue(model.cjr) );
			strSql.Append("," +SetFieldValue.GetStringFieldValue(model.cjrid) );
			strSql.Append("," +SetFieldValue.GetStringFieldValue(model.last_modified) );
			strSql.Append(")");

            return strSql.ToString();
		}
		

		/// <summary>
		/// 修改Sql
		/// </summary>
		private static string UpdateSqlForValue(db.YwryRecord model)
		{
			StringBuilder strSql = new StringBuilder();
			// Sets every column except yhid and czyid, which form the key in the where clause; zt
			// is written from the model, which is how Delete turns an active row into a deleted
			// one.
			strSql.Append("update " + DBCore.ConfigSetting._US + ".dbo.dm_yw_ywry set ");
			strSql.Append("gdlx = " +SetFieldValue.GetStringFieldValue(model.gdlx) );
			strSql.Append(",ty = " +SetFieldValue.GetStringFieldValue(model.ty) );
			strSql.Append(",bz = " +SetFieldValue.GetStringFieldValue(model.bz) );
			strSql.Append(",zt = " +SetFieldValue.GetStringFieldValue(model.zt) );
			strSql.Append(",cjrq = " +SetFieldValue.GetStringFieldValue(model.cjrq) );
			strSql.Append(",cjr = " +SetFieldValue.GetStringFieldValue(model.cjr) );
			strSql.Append(",cjrid = " +SetFieldValue.GetStringFieldValue(model.cjrid) );
			strSql.Append(",last_modified = " +SetFieldValue.GetStringFieldValue(model.last_modified) );
			// Because of the zt = 0 test, only active rows change; a row already deleted is left
			// as it is and the statement affects nothing. For Delete the model carries zt = 1, so
			// this filter still matches the stored active row while the set clause flips it.
			strSql.Append(" where 1=1 and zt= 0  and yhid=" + SetFieldValue.GetStringFieldValue(model.yhid)+ " and czyid=" + SetFieldValue.GetStringFieldValue(model.czyid));

			return strSql.ToString();
		}

		/// <summary>
		/// 转义Sql字符串字面值
		/// </summary>
		private static string EscapeLiteral(string value)
		{
			// Doubles each single quote so the value can sit inside quotes in the statement, for
			// example ab'c becomes ab''c; a null input yields an empty string.
			string text = (value ?? string.Empty).Replace("'", "''");
			// MySQL treats backslash as an escape inside string literals, so under that provider
			// each backslash is doubled as well, turning a\b into a\\b; other providers keep
			// backslashes as they are.
			if (ConfigSetting._providerName == "MySql.Data.MySqlClient")
			{
				text = text.Replace("\\", "\\\\");
			}
			return text;
		}
		

        #region ========逻辑层-返回ms实体
		/// <summary>
		/// Maps the reader's current row, so the caller must already have called Read; a null or
		/// closed reader gives null. Columns holding DBNull are skipped, leaving that property as
		/// the new record holds it. ty and zt go through Convert.ToByte, so a stored value outside
		/// 0 to 255 throws OverflowException.
		/// </summary>
		private static db.YwryRecord GetModel(DbDataReader reader)
		{
			if (reader != null && !reader.IsClosed) {
                db.YwryRecord model = new db.YwryRecord();
				if (reader["yhid"] is DBNull == false)
					model.yhid = Convert.ToString(reader["yhid"]);
				if (reader["czyid"] is DBNull == false)
					model.czyid = Convert.ToString(reader["czyid"]);
				if (reader["gdlx"] is DBNull == false)
					model.gdlx = Convert.ToString(reader["gdlx"]);
				if (reader["ty"] is DBNull == false)
					model.ty = Convert.ToByte(reader["ty"]);
				if (reader["bz"] is DBNull == false)
					model.bz = Convert.ToString(reader["bz"]);
				if (reader["zt"] is DBNull == false)
					model.zt = Convert.ToByte(reader["zt"]);
				if (reader["cjrq"] is DBNull == false)
					model.cjrq = Convert.ToDateTime(reader["cjrq"]);
				if (reader["cjr"] is DBNull == false)
					model.cjr = Convert.ToString(reader["cjr"]);
				if (reader["cjrid"] is DBNull == false)
					model.cjrid = Convert.ToString(reader["cjrid"]);
				if (reader["last_modified"] is DBNull == false)
					model.last_modified = Convert.ToDateTime(reader["last_modified"]);
				return model;
			}
			else {
				return null;
			}
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public static List<db.YwryRecord> GetModel(DataTable dt)
		{
			// Same column mapping as the reader overload, applied once per row; an empty table
			// yields an empty list, not null. Both overloads must be kept in step when a column is
			// added.
			List<db.YwryRecord> List = new List<db.YwryRecord>();
			foreach (DataRow r in dt.Rows)
			{
                db.YwryRecord model = new db.YwryRecord();
				if (r["yhid"] is DBNull == false)
					model.yhid = Convert.ToString(r["yhid"]);
				if (r["czyid"] is DBNull == false)
					model.czyid = Convert.ToString(r["czyid"]);
				if (r["gdlx"] is DBNull == false)
					model.gdlx = Convert.ToString(r["gdlx"]);
				if (r["ty"] is DBNull == false)
					model.ty = Convert.ToByte(r["ty"]);
				if (r["bz"] is DBNull == false)
					model.bz = Convert.ToString(r["bz"]);
				if (r["zt"] is DBNull == false)
					model.zt = Convert.ToByte(r["zt"]);
				if (r["cjrq"] is DBNull == false)
					model.cjrq = Convert.ToDateTime(r["cjrq"]);
				if (r["cjr"] is DBNull == false)
					model.cjr = Convert.ToString(r["cjr"]);
				if (r["cjrid"] is DBNull == false)
					model.cjrid = Convert.ToString(r["cjrid"]);
				if (r["last_modified"] is DBNull == false)
					model.last_modified = Convert.ToDateTime(r["last_modified"]);
				List.Add(model);
			}

			return List;

		}
		

		#endregion
		#endregion


		#region 扩展方法

        /// <summary>
		/// 得到一个对象实体
		/// </summary>
		public static db.YwryRecord GetModel(string yhid,string czyid)
		{
			// Both key values are escaped and quoted, and only active rows match.
			string strSql = "select * from " + DBCore.ConfigSetting._US+ ".dbo.dm_yw_ywry where 1 = 1 and zt = 0 and yhid='" +EscapeLiteral(yhid)+"' and czyid='" +EscapeLiteral(czyid)+"'";
            
            db.YwryRecord model;
            DbDataReader rdr = DbHelper.ExecuteReader(strSql);
            // Only the first row is read, so if several active rows share the key, the first one
            // returned wins; no row gives null.
            if (rdr.Read())
            {
                model = GetModel(rdr);
            }
            else {
                model = null;
            }
            // The row is fully mapped into the model before the reader is closed and disposed.
            rdr.Close();
            rdr.Dispose();
            return model;
		}

		/// <summary>
		/// 返回对象实体
		/// </summary>
		/// <param name="strWhere">条件</param>
		public static List<db.YwryRecord> GetModelFilter(string yhid,string strWhere)
		{
            List<db.YwryRecord> list = new List<db.YwryRecord>();
            // strWhere is appended as is after the fixed conditions, so it must begin with its own
            // connector, such as " and gdlx='x'"; an empty string returns every active row for
            // yhid. The extra column key repeats czyid.
            string strSql = "select *,czyid as 'key' from " + DBCore.ConfigSetting._US + ".dbo.dm_yw_ywry where 1 = 1 and zt = 0 and yhid='" +EscapeLiteral(yhid)+"' "+ strWhere;
            DataSet ds = DbHelper.Query(strSql);

            DataTable dt = ds.Tables[0];
            dt.Dispose();
            ds.Dispose();
            // With no rows, the empty list created above is returned.
            if (dt.Rows.Count > 0)
            {
                list = GetModel(dt);
            }

            return list;
		}

        /// <summary>
        /// 是否存在已有记录
        /// </summary>
        public static bool Exists(string yhid,string czyid)
        {
            string strSql = "select count(1) from " + DBCore.ConfigSetting._US+ ".dbo.dm_yw_ywry where 1 = 1 and zt = 0 and yhid='" +EscapeLiteral(yhid)+"' and czyid='" +EscapeLiteral(czyid)+"'";
            // A null result from GetSingle gives false; otherwise the count is converted, so true
            // means at least one active row with this key.
            var obj = DbHelper.GetSingle(strSql);
            if (obj == null)
            {
                return false;
            }
            else
            {
                return (Convert.ToInt32(obj) > 0);
            }
        }

		#endregion


        #region 实体执行方法

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public static void Add(db.YwryRecord model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(AddSqlForValue(model));

            // Runs the insert directly with no existence check; InsertUpdateSqlForValue is the
            // path that chooses between insert and update.
            DbHelper.ExecuteSql(strSql.ToString());
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public static void Add(List<db.YwryRecord> List)
        {

            // All statements are built first and then passed together to DbHelper.ExecuteSqlTran,
            // in list order.
            ArrayList strSqlList = new ArrayList();
            try
            {
                foreach (db.YwryRecord model in List)
                {
                    //插入
                    strSqlList.Add(AddSqlForValue(model));
                }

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
        public static void Update(db.YwryRecord model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(UpdateSqlForValue(model));

            // Changes only the active row with the model's yhid and czyid; see UpdateSqlForValue
            // for the where clause.
            DbHelper.ExecuteSql(strSql.ToString());
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        public static void Update(List<db.YwryRecord> List)
        {

            // Builds one update per record and sends the whole batch to ExecuteSqlTran in list
            // order.
            ArrayList strSqlList = new ArrayList();
            try
            {
                foreach (db.YwryRecord model in List)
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

        /// <summary>
        /// 增加Sql
        /// </summary>
        public static string AddSql(db.YwryRecord model)
        {
            // Returns the statement without running it, so callers can combine it with other
            // statements in their own batch.
            return AddSqlForValue(model);
        }

        /// <summary>
        /// 增加Sql
        /// </summary>
        public static ArrayList AddSql(List<db.YwryRecord> List)
        {
            // Entries are statement strings in list order, ready to be passed to ExecuteSqlTran.
            ArrayList strSqlList = new ArrayList();
            try
            {
                foreach (db.YwryRecord model in List)
                {
                    //插入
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
        /// 修改Sql
        /// </summary>
        public static string UpdateSql(db.YwryRecord model)
        {
            // Returns the update text without running it, for use in a caller's own batch.
            return UpdateSqlForValue(model);
        }

        /// <summary>
        /// 修改Sql
        /// </summary>
        public static ArrayList UpdateSql(List<db.YwryRecord> List)
        {
            // One update string per record, in list order.
            ArrayList strSqlList = new ArrayList();
            try
            {
                foreach (db.YwryRecord model in List)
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
        /// 新增或更新(如存在就更新，否则就新增)
        /// </summary>
        public static string InsertUpdateSqlForValue(db.YwryRecord model)
        {
            // A null model yields an empty string rather than a statement.
            if (model == null) {
                return string.Empty;
            }
            StringBuilder strSql = new StringBuilder();

            // Under MySQL the choice is made here in C#: GetModel queries the table while the
            // string is built, so the result reflects the table at build time, not at the moment
            // the statement later runs.
            if (ConfigSetting._providerName == "MySql.Data.MySqlClient")
            {
                var oldModel = GetModel(model.yhid,model.czyid);
                if (oldModel == null)
                {
                    strSql.Append(AddSqlForValue(model));
                }
                else
                {
                    strSql.Append(UpdateSqlForValue(model));
                }
            }
            else {
                // Other providers get one T-SQL batch that checks for an active row when it
                // executes, in the form IF EXISTS(...) BEGIN update END ELSE BEGIN insert END. The
                // update text carries its own zt = 0 filter, matching this test.
                strSql.Append("IF EXISTS(SELECT yhid FROM " + DBCore.ConfigSetting._US+ ".dbo.dm_yw_ywry where 1=1 and zt=0 and yhid='" +EscapeLiteral(model.yhid)+"' and czyid='" +EscapeLiteral(model.czyid)+"')");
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
        /// 新增或更新(如存在就更新，否则就新增)
        /// </summary>
        public static ArrayList InsertUpdateSqlForValue(List<db.YwryRecord> List)
        {
            ArrayList strSqlList = new ArrayList();
            // Makes the same choice as the single-record overload, per record; under MySQL each
            // record costs one lookup query while the list is built.
            foreach (db.YwryRecord model in List)
            {
                StringBuilder strSql = new StringBuilder();

                if (ConfigSetting._providerName == "MySql.Data.MySqlClient")
                {
                    var oldModel = GetModel(model.yhid,model.czyid);
                    if (oldModel == null)
                    {
                        strSql.Append(AddSqlForValue(model));
                    }
                    else
                    {
                        strSql.Append(UpdateSqlForValue(model));
                    }
                }
                else {
                    strSql.Append("IF EXISTS(SELECT yhid FROM " + DBCore.ConfigSetting._US+ ".dbo.dm_yw_ywry where 1=1 and zt=0 and yhid='" +EscapeLiteral(model.yhid)+"' and czyid='" +EscapeLiteral(model.czyid)+"')");
                    strSql.Append(" BEGIN ");
                    strSql.Append(UpdateSqlForValue(model));
                    strSql.Append(" END");
                    strSql.Append(" ELSE");
                    strSql.Append(" BEGIN ");
                    strSql.Append(AddSqlForValue(model));
                    strSql.Append(" END;");
                }

                // Trim(';') strips the semicolon added after the final END, so "... END;" becomes
                // "... END" and each entry matches the single-record form. Every statement starts
                // with a keyword, so no leading character is lost.
                strSqlList.Add(strSql.ToString().Trim(';'));
            }
            return strSqlList;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public static void Delete(string yhid,string czyid)
        {

            // Loads the active row, sets zt to 1, stamps last_modified with local time, then
            // updates it. The update still matches because its where clause tests the stored zt =
            // 0. When no active row exists, nothing happens.
            var model = GetModel(yhid,czyid);
            if (model != null)
            {
                model.zt = 1;
                model.last_modified = DateTime.Now;
                
                Update(model);
            }
        }

        /// <summary>
        /// 批量删除一批数据
        /// </summary>
        public static void Delete(List<db.YwryRecord> List)
        {

            ArrayList strSqlList = new ArrayList();
            try
            {
                foreach (db.YwryRecord model in List)
                {
                    // The caller's records are changed in place, and every other field of each
                    // record is written back exactly as it stands in the list.
                    model.zt = 1;
                    model.last_modified = DateTime.Now;
                    
                    // The public UpdateSql wrapper returns the same text as UpdateSqlForValue.
                    strSqlList.Add(UpdateSql(model));
                }
                DbHelper.ExecuteSqlTran(strSqlList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        #endregion

        #region 操作记录

        /// <summary>
        /// 编辑前取数据后操作
        /// </summary>
        public static JArray RzWrite(db.YwryRecord model, string status, string rzbz, loginCzy Czy)
        {
            JArray newarr = new JArray(); //需返回的保存日志json

            // Compares against the stored active row, so this must run before Update writes the
            // model; afterwards the two would match and nothing would be logged. With no active
            // row, the result is an empty array.
            var oldModel = GetModel(model.yhid,model.czyid);
            if (oldModel != null)
            {
                // fileArr and pubComm are built once and passed to every changed-field entry, so a
                // single rzid is generated per call.
                JArray fileArr = DbWrite.fileArr("dm_yw_ywry");
                JObject pubComm = RzPubModel(model, status, rzbz, Czy);

                // One entry is added per field whose value differs, in this field order, holding
                // the old and new values; fields that match add nothing.
                if (model.yhid != oldModel.yhid)
                {
                    newarr.Add(DbWrite.RzObjWrite("yhid", fileArr, oldModel.yhid, model.yhid, pubComm, Czy.dwid));
                }
                if (model.czyid != oldModel.czyid)
                {
                    newarr.Add(DbWrite.RzObjWrite("czyid", fileArr, oldModel.czyid, model.czyid, pubComm, Czy.dwid));
                }
                if (model.gdlx != oldModel.gdlx)
                {
                    newarr.Add(DbWrite.RzObjWrite("gdlx", fileArr, oldModel.gdlx, model.gdlx, pubComm, Czy.dwid));
                }
                if (model.ty != oldModel.ty)
                {
                    newarr.Add(DbWrite.RzObjWrite("ty", fileArr, oldModel.ty, model.ty, pubComm, Czy.dwid));
                }
                if (model.bz != oldModel.bz)
                {
                    newarr.Add(DbWrite.RzObjWrite("bz", fileArr, oldModel.bz, model.bz, pubComm, Czy.dwid));
                }
                if (model.zt != oldModel.zt)
                {
                    newarr.Add(DbWrite.RzObjWrite("zt", fileArr, oldModel.zt, model.zt, pubComm, Czy.dwid));
                }
                if (model.cjrq != oldModel.cjrq)
                {
                    newarr.Add(DbWrite.RzObjWrite("cjrq", fileArr, oldModel.cjrq, model.cjrq, pubComm, Czy.dwid));
                }
                if (model.cjr != oldModel.cjr)
                {
                    newarr.Add(DbWrite.RzObjWrite("cjr", fileArr, oldModel.cjr, model.cjr, pubComm, Czy.dwid));
                }
                if (model.cjrid != oldModel.cjrid)
                {
                    newarr.Add(DbWrite.RzObjWrite("cjrid", fileArr, oldModel.cjrid, model.cjrid, pubComm, Czy.dwid));
                }
                if (model.last_modified != oldModel.last_modified)
                {
                    newarr.Add(DbWrite.RzObjWrite("last_modified", fileArr, oldModel.last_modified, model.last_modified, pubComm, Czy.dwid));
                }
            }

            return newarr;
        }

        /// <summary>
        /// 编辑前取数据后操作
        /// </summary>
        public static JArray RzWriteList(List<db.YwryRecord> models, string status, string rzbz, loginCzy Czy)
        {
            JArray arr = new JArray(); //需返回的保存日志json
            // Runs RzWrite per record, so each record does its own lookup and gets its own rzid;
            // Merge with default settings appends each record's entries after the previous ones.
            foreach (db.YwryRecord model in models)
            {
                JArray modelRzArr = RzWrite(model, status, rzbz, Czy);
                arr.Merge(modelRzArr);
            }

            return arr;
        }

        /// <summary>
        /// 操作记录公共属性
        /// </summary>
        static JObject RzPubModel(db.YwryRecord model, string status, string rzbz, loginCzy Czy)
        {
            // fileArr and the model serialized as JSON are passed with the header to
            // DbWrite.fileWrite, and the header object is returned after that call.
            JArray fileArr = DbWrite.fileArr("dm_yw_ywry", "1");
            JObject modelObj = JObject.Parse(JsonConvert.SerializeObject(model));

            JObject json = new JObject();
            json.Add("yhid", Czy.yhid);
            // Guid format N gives 32 hex digits without hyphens.
            json.Add("rzid", Guid.NewGuid().ToString("N"));
            json.Add("czyid", Czy.czyid);
            json.Add("czyxm", Czy.xm);
            json.Add("rq", DateTime.Now);
            // A null or empty status falls back to edit, and a null or empty rzbz falls back to
            // 数据变更.
            json.Add("status", string.IsNullOrEmpty(status) ? "edit" : status);
            json.Add("rzbz", string.IsNullOrEmpty(rzbz) ? "数据变更" : rzbz);
            json.Add("tbname", "dm_yw_ywry");
            DbWrite.fileWrite(json, modelObj, fileArr);

            return json;
        }
        #endregion

        /// <summary>
        /// 获取操作员所具备的工单类型
        /// </summary>
        public static string czyGdfl (string czyid)
        {
            // Looks up the operator's active row under the fixed yhid "000000" and returns its
            // gdlx; the empty string comes back only when no such row exists.
            var model = GetModel("000000", czyid);
            if (model != null) 
            {
                return model.gdlx;
            }
            return "";
        }
    }
}
