/*
 * Maps rows of the bz_xtsz table to SystemSetting objects and builds SQL text to read, insert,
 * update, upsert and soft-delete them, plus change-log JSON. The private builders AddSqlForValue
 * and UpdateSqlForValue produce statement strings. Add and Update run those strings through
 * DbHelper, while AddSql, UpdateSql and InsertUpdateSqlForValue return them so callers can run
 * them later or batch them with other statements. Reads, the update's WHERE clause and the
 * upsert's existence test only match rows with zt = 0, and Delete writes zt = 1, which hides the
 * row from every later read here. RzWrite compares a model with the stored active row, so it must
 * run before the matching update executes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using DBCore;
using OtherHelper;
using CoreModels;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using db;

namespace DbSql
{
    /// <summary>
    /// 标准列表
    /// </summary>
    public class SystemSettingRepository
    {
        #region Model
        /// <summary>
        /// All members are static, so the instance constructor holds no state and is not needed to
        /// use the repository.
        /// </summary>
        public SystemSettingRepository()
        { }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal, for example
        /// a'b becomes a''b. A null input returns null, which string concatenation then turns into
        /// an empty literal ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Builds one INSERT statement for every stored column of the model. Nothing is executed
        /// here.
        /// </summary>
        private static string AddSqlForValue(SystemSetting model)
        {
            StringBuilder strSql = new StringBuilder();
            // The column list and the value list below are matched by position, so adding,
            // removing or reordering a column must be done in both places.
            strSql.Append("insert into " + ConfigSetting._US + ".dbo.bz_xtsz(");


			strSql.Append("yhid,sjid,yyid,yycx,dm,mc,ty,xs,gd,lx,dqz,mrz,qzfw,bz,zt,last_modified");
            strSql.Append(")");
            strSql.Append(" values(");


			strSql.Append($@"{SetFieldValue.GetStringFieldValue(model.yhid)}");
			strSql.Append($@",{SetFieldValue.GetStringFieldValue(model.sjid)}");
			strSql.Append($@",{SetFieldValue.GetStringFieldValue(model.yyid)}");
			strSql.Append($@",{SetFieldValue.GetStringFieldValue(model.yycx)}");
			strSql.Append($@",{SetFieldValue.GetStringFieldValue(model.dm)}");
			strSql.Append($@",{SetFieldValue.GetStringFieldValue(model.mc)}");
			strSql.Append($@",{SetFieldValue.GetStringFieldValue(model.ty)}");
			strSql.Append($@",{SetFieldValue.GetStringFieldValue(model.xs)}");
			strSql.Append($@",{SetFieldValue.GetStringFieldValue(model.gd)}");
			strSql.Append($@",{SetFieldValue.GetStringFieldValue(model.lx)}");
			strSql.Append($@",{SetFieldValue.GetStringFieldValue(model.dqz)}");
			strSql.Append($@",{SetFieldValue.GetStringFieldValue(model.mrz)}");
			strSql.Append($@",{SetFieldValue.GetStringFieldValue(model.qzfw)}");
			strSql.Append($@",{SetFieldValue.GetStringFieldValue(model.bz)}");
			strSql.Append($@",{SetFieldValue.GetStringFieldValue(model.zt)}");
			strSql.Append($@",{SetFieldValue.GetStringFieldValue(model.last_modified)}");
strSql.Append(")");
            return strSql.ToString();
        }

        /// <summary>
        /// Builds one UPDATE that rewrites every non-key column from the model. sjid and yhid are
        /// not set; they only select the row, so every other field of the model must hold the full
        /// intended row value.
        /// </summary>
        private static string UpdateSqlForValue(SystemSetting model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update " + ConfigSetting._US + ".dbo.bz_xtsz set ");


			strSql.Append($@"yyid = {SetFieldValue.GetStringFieldValue(model.yyid)}");
			strSql.Append($@",yycx = {SetFieldValue.GetStringFieldValue(model.yycx)}");
			strSql.Append($@",dm = {SetFieldValue.GetStringFieldValue(model.dm)}");
			strSql.Append($@",mc = {SetFieldValue.GetStringFieldValue(model.mc)}");
			strSql.Append($@",ty = {SetFieldValue.GetStringFieldValue(model.ty)}");
			strSql.Append($@",xs = {SetFieldValue.GetStringFieldValue(model.xs)}");
			strSql.Append($@",gd = {SetFieldValue.GetStringFieldValue(model.gd)}");
			strSql.Append($@",lx = {SetFieldValue.GetStringFieldValue(model.lx)}");
			strSql.Append($@",dqz = {SetFieldValue.GetStringFieldValue(model.dqz)}");
			strSql.Append($@",mrz = {SetFieldValue.GetStringFieldValue(model.mrz)}");
			strSql.Append($@",qzfw = {SetFieldValue.GetStringFieldValue(model.qzfw)}");
			strSql.Append($@",bz = {SetFieldValue.GetStringFieldValue(model.bz)}");
			strSql.Append($@",zt = {SetFieldValue.GetStringFieldValue(model.zt)}");
			strSql.Append($@",last_modified = {SetFieldValue.GetStringFieldValue(model.last_modified)}");
// The row is matched by sjid and yhid and must still have zt = 0 in the database. A row already
// marked deleted is left unchanged and no error is raised.
strSql.Append(" where 1=1 and zt= 0 and sjid=" + SetFieldValue.GetStringFieldValue(model.sjid) + " and yhid=" + SetFieldValue.GetStringFieldValue(model.yhid));
            return strSql.ToString();
        }

        /// <summary>
        /// Reads the reader's current row into a new model. The caller must have called Read first.
        /// A null or closed reader gives null. Columns are looked up by name, so the result set
        /// must contain all sixteen columns or the indexer throws.
        /// </summary>
        private static SystemSetting GetModel(DbDataReader reader)
        {
            if (reader != null && !reader.IsClosed)
            {
                SystemSetting model = new SystemSetting();

				            // A DBNull column is skipped and leaves the property at its default
				            // value, for example false for the bool fields and DateTime.MinValue
				            // for last_modified when those properties are plain value types.
				            if (!(reader["yhid"] is DBNull))
                model.yhid = Convert.ToString(reader["yhid"]);
            			            if (!(reader["sjid"] is DBNull))
                model.sjid = Convert.ToString(reader["sjid"]);
            			            if (!(reader["yyid"] is DBNull))
                model.yyid = Convert.ToString(reader["yyid"]);
            			            if (!(reader["yycx"] is DBNull))
                model.yycx = Convert.ToString(reader["yycx"]);
            			            if (!(reader["dm"] is DBNull))
                model.dm = Convert.ToString(reader["dm"]);
            			            if (!(reader["mc"] is DBNull))
                model.mc = Convert.ToString(reader["mc"]);
            			            // ty, xs and gd are read with Convert.ToBoolean, so the stored
            			            // value must convert to bool, such as a bit column or 0/1.
            			            if (!(reader["ty"] is DBNull))
                model.ty = Convert.ToBoolean(reader["ty"]);
            			            if (!(reader["xs"] is DBNull))
                model.xs = Convert.ToBoolean(reader["xs"]);
            			            if (!(reader["gd"] is DBNull))
                model.gd = Convert.ToBoolean(reader["gd"]);
            			            if (!(reader["lx"] is DBNull))
                model.lx = Convert.ToString(reader["lx"]);
            			            if (!(reader["dqz"] is DBNull))
                model.dqz = Convert.ToString(reader["dqz"]);
            			            if (!(reader["mrz"] is DBNull))
                model.mrz = Convert.ToString(reader["mrz"]);
            			            if (!(reader["qzfw"] is DBNull))
                model.qzfw = Convert.ToString(reader["qzfw"]);
            			            if (!(reader["bz"] is DBNull))
                model.bz = Convert.ToString(reader["bz"]);
            			            if (!(reader["zt"] is DBNull))
                model.zt = Convert.ToByte(reader["zt"]);
            			            if (!(reader["last_modified"] is DBNull))
                model.last_modified = Convert.ToDateTime(reader["last_modified"]);
            			

				
                return model;
            }
            else return null;
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public static List<SystemSetting> GetModel(DataTable dt)
		{
			// Builds one model per DataRow with the same per-column null handling as the reader
			// overload. An empty table gives an empty list, and a missing column makes the row
			// indexer throw.
			List<SystemSetting> list = new List<SystemSetting>();
            foreach (DataRow row in dt.Rows)
            {
				SystemSetting model = new SystemSetting();

                				                if (!(row["yhid"] is DBNull))
                    model.yhid = Convert.ToString(row["yhid"]);
                				                if (!(row["sjid"] is DBNull))
                    model.sjid = Convert.ToString(row["sjid"]);
                				                if (!(row["yyid"] is DBNull))
                    model.yyid = Convert.ToString(row["yyid"]);
                				                if (!(row["yycx"] is DBNull))
                    model.yycx = Convert.ToString(row["yycx"]);
                				                if (!(row["dm"] is DBNull))
                    model.dm = Convert.ToString(row["dm"]);
                				                if (!(row["mc"] is DBNull))
                    model.mc = Convert.ToString(row["mc"]);
                				                if (!(row["ty"] is DBNull))
                    model.ty = Convert.ToBoolean(row["ty"]);
                				                if (!(row["xs"] is DBNull))
                    model.xs = Convert.ToBoolean(row["xs"]);
                				                if (!(row["gd"] is DBNull))
                    model.gd = Convert.ToBoolean(row["gd"]);
                				                if (!(row["lx"] is DBNull))
                    model.lx = Convert.ToString(row["lx"]);
                				                if (!(row["dqz"] is DBNull))
                    model.dqz = Convert.ToString(row["dqz"]);
                				                if (!(row["mrz"] is DBNull))
                    model.mrz = Convert.ToString(row["mrz"]);
                				                if (!(row["qzfw"] is DBNull))
                    model.qzfw = Convert.ToString(row["qzfw"]);
                				                if (!(row["bz"] is DBNull))
                    model.bz = Convert.ToString(row["bz"]);
                				                if (!(row["zt"] is DBNull))
                    model.zt = Convert.ToByte(row["zt"]);
                				                if (!(row["last_modified"] is DBNull))
                    model.last_modified = Convert.ToDateTime(row["last_modified"]);
                				

				list.Add(model);
            }
			return list;
		}


        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public static SystemSetting GetModel(string sjid,string yhid)
        {
            // Values are escaped and placed in quotes. A null sjid or yhid becomes an empty
            // literal, so it matches rows whose key is an empty string.
            string strSql = "select * from " + ConfigSetting._US + ".dbo.bz_xtsz where 1 = 1 and zt = 0 and sjid='" + EscapeSql(sjid)+"' and yhid='"+EscapeSql(yhid)+"'";
            SystemSetting model;
            using (DbDataReader reader = DbHelper.ExecuteReader(strSql))
            {
                // Only the first returned row is used. If several active rows share the same sjid
                // and yhid, the others are ignored.
                if (reader.Read())
                {
                    model = GetModel(reader);
                }
                else
                {
                    model = null;
                }
                // The explicit Close and Dispose run before the using block disposes the reader
                // again.
                reader.Close();
                reader.Dispose();
            }
            return model;
        }

        /// <summary>
        /// 检查参数是否符合条件
        /// </summary>
        public static List<SystemSetting> GetModelFilter(string yhid,string strWhere)
        {
            List<SystemSetting> list = new List<SystemSetting>();
            // strWhere is appended verbatim after the yhid condition, so it must start with a
            // connective such as " and ..." or be empty. The extra "key" alias column is returned
            // but not copied into the models.
            string strSql = "select *,sjid as 'key' from " + ConfigSetting._US + ".dbo.bz_xtsz where 1 = 1 and zt = 0 and yhid='"+EscapeSql(yhid)+"' "+ strWhere;
            using (DataTable dt = DbHelper.Query(strSql).Tables[0])
            {
                // When nothing matches, the method returns an empty list, never null.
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
        public static bool Exists(string sjid, string yhid)
        {
			// Counts active rows for the key pair. Rows soft-deleted by Delete are not counted.
			string strSql = "select count(1) from "+ ConfigSetting._US + ".dbo.bz_xtsz where 1 = 1 and zt = 0 and sjid='" + EscapeSql(sjid)+"' and yhid='"+EscapeSql(yhid)+"'";
			object obj = DbHelper.GetSingle(strSql);
			// A null scalar result is treated as "does not exist".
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
		public static void Add(SystemSetting model)
		{
			StringBuilder strSql = new StringBuilder();
			// The statement is executed directly. Adding a row whose keys already exist is not
			// checked here, so callers use Exists or InsertUpdateSqlForValue first.
			strSql.Append(SystemSettingRepository.AddSqlForValue(model));
			DbHelper.ExecuteSql(strSql.ToString());
		}

		/// <summary>
		/// 增加一批数据
		/// </summary>
		public static void Add(List<SystemSetting> List)
		{
			// All statements are built before anything is sent to the database. If building any of
			// them throws, no statement is executed.
			ArrayList sqlList = new ArrayList();
			try
			{
				foreach (SystemSetting model in List)
				{
					sqlList.Add(SystemSettingRepository.AddSqlForValue(model));
				}
				// The whole batch is handed to DbHelper.ExecuteSqlTran in a single call.
				DbHelper.ExecuteSqlTran(sqlList);
			}
			catch (Exception e)
			{
				throw e;
			}
		}


        /// <summary>
        /// 更新一条数据
        /// </summary>
        public static void Update(SystemSetting model)
        {
			StringBuilder strSql = new StringBuilder();
			strSql.Append(SystemSettingRepository.UpdateSqlForValue(model));
			DbHelper.ExecuteSql(strSql.ToString());
        }

		/// <summary>
		/// 更新一批数据
		/// </summary>
		public static void Update(List<SystemSetting> List)
		{
			ArrayList sqlList = new ArrayList();
			try
			{
				foreach (SystemSetting model in List)
				{
					sqlList.Add(SystemSettingRepository.UpdateSqlForValue(model));
				}
				DbHelper.ExecuteSqlTran(sqlList);
			}
			catch (Exception e)
			{
				throw e;
			}
		}


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public static string AddSql(SystemSetting model)
        {
            // Returns the INSERT text without executing it, so the caller can combine it with
            // statements for other tables.
            return SystemSettingRepository.AddSqlForValue(model);
        }

        /// <summary>
        /// 增加一批数据
        /// </summary>
        public static ArrayList AddSql(List<SystemSetting> List)
        {
            // Each list entry is a string, in the same order as the input models.
            ArrayList list = new ArrayList();
            try
            {
                foreach (SystemSetting model in List)
                {
                    list.Add(SystemSettingRepository.AddSqlForValue(model));
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return list;
        }


        /// <summary>
        /// 更新一条数据
        /// </summary>
        public static string UpdateSql(SystemSetting model)
        {
            return SystemSettingRepository.UpdateSqlForValue(model);
        }

        /// <summary>
        /// 更新一批数据
        /// </summary>
        public static ArrayList UpdateSql(List<SystemSetting> List)
        {
            // Each entry is an UPDATE string, in input order. As in the single-row form, sjid and
            // yhid of each model choose the row.
            ArrayList list = new ArrayList();
            try
            {
                foreach (SystemSetting model in List)
                {
                    list.Add(SystemSettingRepository.UpdateSqlForValue(model));
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return list;
        }

        /// <summary>
        /// 增加或更新一条数据
        /// </summary>
        public static string InsertUpdateSqlForValue(SystemSetting model)
		{
			// A null model gives an empty string, so callers can append the result without a null
			// check.
			if (model == null)
			{
				return string.Empty;
			}
			StringBuilder strSql = new StringBuilder();
            // The provider name must match this exact string. Any other provider gets the IF
            // EXISTS form below.
            if (ConfigSetting._providerName == "MySql.Data.MySqlClient")
            {
                // For MySQL, the existence check is a database read made now. The choice between
                // insert and update is fixed when the string is built, not when it runs. Example:
                // no active row yields an INSERT, and an active row yields an UPDATE.
                var entity = GetModel(model.sjid, model.yhid);
                if (entity == null)
                {
                    strSql.Append(SystemSettingRepository.AddSqlForValue(model));
                }
                else
                {
                    strSql.Append(SystemSettingRepository.UpdateSqlForValue(model));
                }
            }
            else
            {
                // For other providers, a single batch decides at execution time: if an active row
                // with this sjid and yhid exists, the UPDATE branch runs, otherwise the INSERT
                // branch runs.
                strSql.Append("IF EXISTS(SELECT yhid FROM " + ConfigSetting._US + ".dbo.bz_xtsz where 1=1 and zt=0 and sjid='" + EscapeSql(model.sjid) +"' and yhid='"+EscapeSql(model.yhid)+"')");
                strSql.Append(" BEGIN ");
                strSql.Append(SystemSettingRepository.UpdateSqlForValue(model));
                strSql.Append(" END");
                strSql.Append(" ELSE");
                strSql.Append(" BEGIN ");
                strSql.Append(SystemSettingRepository.AddSqlForValue(model));
                strSql.Append(" END");
            }
            return strSql.ToString();
		}

        /// <summary>
        /// 增加或更新一批数据
        /// </summary>
        public static ArrayList InsertUpdateSqlForValue(List<SystemSetting> List)
        {
            ArrayList list = new ArrayList();
            // Unlike the single-model overload, there is no null check, so a null entry in the
            // list throws when its fields are read.
            foreach (SystemSetting model in List)
            {
				StringBuilder strSql = new StringBuilder();
                // The MySQL branch reads the database once per model while the list is being
                // built.
                if (ConfigSetting._providerName == "MySql.Data.MySqlClient")
                {
                    var entity = GetModel(model.sjid, model.yhid);
                    if (entity == null)
                    {
                        strSql.Append(SystemSettingRepository.AddSqlForValue(model));
                    }
                    else
                    {
                        strSql.Append(SystemSettingRepository.UpdateSqlForValue(model));
                    }
                    list.Add(strSql.ToString());
                }
                else
                {
                    strSql.Append("IF EXISTS(SELECT yhid FROM " + ConfigSetting._US + ".dbo.bz_xtsz where 1=1 and zt=0 and sjid='" + EscapeSql(model.sjid) +"' and yhid='"+EscapeSql(model.yhid)+"')");
                    strSql.Append(" BEGIN ");
                    strSql.Append(SystemSettingRepository.UpdateSqlForValue(model));
                    strSql.Append(" END");
                    strSql.Append(" ELSE");
                    strSql.Append(" BEGIN ");
                    strSql.Append(SystemSettingRepository.AddSqlForValue(model));
                    strSql.Append(" END;");
                    // Trim removes the trailing semicolon added just above. The text starts with
                    // IF, so only the end is affected, and each entry ends in " END" like the
                    // single-model form.
                    list.Add(strSql.ToString().Trim(';'));
                }
            }
            return list;
        }

        /// <summary>
        /// 逻辑删除一条数据
        /// </summary>
        public static void Delete(string sjid,string yhid)
        {
            // Loads only an active row. If none exists, the method does nothing and reports
            // nothing.
            var entity = GetModel(sjid, yhid);
            if (entity != null)
            {
                // Marking zt = 1 and then updating works because the database row still has zt = 0
                // when the UPDATE runs. Afterwards, every read here skips the row.
                entity.zt = 1;
                entity.last_modified = DateTime.Now;
                // Update rewrites all columns, and here they are written back with the values just
                // loaded, so only zt and last_modified actually change.
                Update(entity);
            }
        }

        /// <summary>
        /// 逻辑删除一批数据
        /// </summary>
        public static void Delete(List<SystemSetting> List)
        {
            // The caller's objects are changed in place: zt and last_modified stay set even if the
            // batch later fails. Every other column is rewritten from each item, so the items must
            // carry complete row data.
            ArrayList list = new ArrayList();
            try
            {
                foreach (var item in List)
                {
                    item.zt = 1;
                    item.last_modified = DateTime.Now;
                    // UpdateSql only builds the string. Execution happens once, for the whole
                    // list, below.
                    list.Add(SystemSettingRepository.UpdateSql(item));
                }
                DbHelper.ExecuteSqlTran(list);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

		/// <summary>
		/// 更新-日志文件
		/// </summary>
        public static JArray RzWrite(SystemSetting model, string status, string rzbz, loginCzy Czy)
        {
			// Returns one log entry for each field that differs between the given model and the
			// stored active row. If there is no active row, for example for a new or deleted
			// record, the array is empty.
			JArray rzarr = new JArray();
            // This reads the current database state, so the method must be called before the
            // update is executed. Called afterwards, both sides would be equal and no changes
            // would be logged.
            var oldModel = GetModel(model.sjid, model.yhid);

            if (oldModel != null)
			{
				JArray FileArr = DbWrite.fileArr("bz_xtsz");
				// A single header object, with one rzid, is shared by every field entry produced
				// in this call.
				JObject _rzObj = RzPubModel(model, status, rzbz, Czy);

				// Each comparison passes the field name, the table's field list, the old and new
				// values, the shared header and the operator's dwid to DbWrite.RzObjWrite. sjid
				// and yhid were used to find oldModel, so these two usually compare equal.
				if (model.yhid != oldModel.yhid) rzarr.Add(DbWrite.RzObjWrite("yhid",FileArr, oldModel.yhid, model.yhid, _rzObj, Czy.dwid));
				if (model.sjid != oldModel.sjid) rzarr.Add(DbWrite.RzObjWrite("sjid",FileArr, oldModel.sjid, model.sjid, _rzObj, Czy.dwid));
				if (model.yyid != oldModel.yyid) rzarr.Add(DbWrite.RzObjWrite("yyid",FileArr, oldModel.yyid, model.yyid, _rzObj, Czy.dwid));
				if (model.yycx != oldModel.yycx) rzarr.Add(DbWrite.RzObjWrite("yycx",FileArr, oldModel.yycx, model.yycx, _rzObj, Czy.dwid));
				if (model.dm != oldModel.dm) rzarr.Add(DbWrite.RzObjWrite("dm",FileArr, oldModel.dm, model.dm, _rzObj, Czy.dwid));
				if (model.mc != oldModel.mc) rzarr.Add(DbWrite.RzObjWrite("mc",FileArr, oldModel.mc, model.mc, _rzObj, Czy.dwid));
				if (model.ty != oldModel.ty) rzarr.Add(DbWrite.RzObjWrite("ty",FileArr, oldModel.ty, model.ty, _rzObj, Czy.dwid));
				if (model.xs != oldModel.xs) rzarr.Add(DbWrite.RzObjWrite("xs",FileArr, oldModel.xs, model.xs, _rzObj, Czy.dwid));
				if (model.gd != oldModel.gd) rzarr.Add(DbWrite.RzObjWrite("gd",FileArr, oldModel.gd, model.gd, _rzObj, Czy.dwid));
				if (model.lx != oldModel.lx) rzarr.Add(DbWrite.RzObjWrite("lx",FileArr, oldModel.lx, model.lx, _rzObj, Czy.dwid));
				if (model.dqz != oldModel.dqz) rzarr.Add(DbWrite.RzObjWrite("dqz",FileArr, oldModel.dqz, model.dqz, _rzObj, Czy.dwid));
				if (model.mrz != oldModel.mrz) rzarr.Add(DbWrite.RzObjWrite("mrz",FileArr, oldModel.mrz, model.mrz, _rzObj, Czy.dwid));
				if (model.qzfw != oldModel.qzfw) rzarr.Add(DbWrite.RzObjWrite("qzfw",FileArr, oldModel.qzfw, model.qzfw, _rzObj, Czy.dwid));
				if (model.bz != oldModel.bz) rzarr.Add(DbWrite.RzObjWrite("bz",FileArr, oldModel.bz, model.bz, _rzObj, Czy.dwid));
				if (model.zt != oldModel.zt) rzarr.Add(DbWrite.RzObjWrite("zt",FileArr, oldModel.zt, model.zt, _rzObj, Czy.dwid));
				// last_modified is compared exactly, so a model carrying a new timestamp always
				// yields a log entry for this field.
				if (model.last_modified != oldModel.last_modified) rzarr.Add(DbWrite.RzObjWrite("last_modified",FileArr, oldModel.last_modified, model.last_modified, _rzObj, Czy.dwid));
			}
			return rzarr;
        }

        /// <summary>
        /// 多个数据模块日志更新
        /// </summary>
        public static JArray RzWriteList(List<SystemSetting> models, string status, string rzbz, loginCzy Czy)
        {
            // Logs each model separately, so each model gets its own header and rzid. A model with
            // no stored active row adds nothing.
            JArray rzarr = new JArray();
            foreach (SystemSetting model in models)
            {
                var itemLog = RzWrite(model, status, rzbz, Czy);
                // JArray.Merge with default settings appends the item's entries to the end of the
                // accumulated array.
                rzarr.Merge(itemLog);
            }
            return rzarr;
        }
        /// <summary>
        /// Builds the log header shared by one model's field entries and passes it, together with
        /// the model serialized to JSON, to DbWrite.fileWrite.
        /// </summary>
        private static JObject RzPubModel(SystemSetting model, string status, string rzbz, loginCzy Czy)
        {
            JObject _obj = new JObject();
            JArray FileArr = DbWrite.fileArr("bz_xtsz", "1");
            // The model is round-tripped through JSON text so fileWrite receives its properties as
            // a JObject keyed by property name.
            JObject _modelObj = JObject.Parse(JsonConvert.SerializeObject(model));
            _obj.Add("yhid", Czy.yhid);
            // A new GUID in "N" format: 32 hex digits with no hyphens, unique per call.
            _obj.Add("rzid", Guid.NewGuid().ToString("N"));
            _obj.Add("czyid", Czy.czyid);
            _obj.Add("czyxm", Czy.xm);
            _obj.Add("rq", DateTime.Now);
            // Empty or null status defaults to "edit", and an empty or null rzbz defaults to the
            // fixed change text on the next line.
            _obj.Add("status", string.IsNullOrEmpty(status) ? "edit" : status);
            _obj.Add("rzbz", string.IsNullOrEmpty(rzbz) ? "数据变更" : rzbz);
            _obj.Add("tbname", "bz_xtsz");
            // fileWrite receives the header, the serialized model and the field list returned by
            // fileArr for this table with the "1" argument. The header is returned after that
            // call.
            DbWrite.fileWrite(_obj, _modelObj, FileArr);
            return _obj;
        }
        #endregion
    }
}
