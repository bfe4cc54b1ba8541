/*
 * Builds SQL text for the sj_yw_yybbgl table by concatenating values, runs it through DbHelper,
 * and maps result rows back into YybbglModel objects. Reads and updates only touch rows whose zt
 * is 0, and Delete sets zt to 1 through an ordinary update rather than removing the row. The
 * private builders AddSqlForValue and UpdateSqlForValue are the single source of INSERT and UPDATE
 * text; the public Add, Update, Delete and *Sql methods either execute that text or return it for
 * the caller to batch. The insert-or-update helpers choose between the two builders differently
 * per provider. RzWrite and RzPubModel compare a model with the stored row to produce per-field
 * change entries.
 */
using System;
using System.Data;
using System.Text;
using System.Data.Common;
using System.Collections;
using System.Collections.Generic;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using CoreModels;
using DBCore;
using OtherHelper;
namespace DbSql
{
	/// <summary>
	/// sj_yw_yybbgl
	/// </summary>
	public class YybbglDataAccess
	{
		public YybbglDataAccess()
		{}
		/// <summary>
		/// 转义拼入sql语句的字符串
		/// </summary>
		/// <param name="value">字符串</param>
		/// <returns>转义后的字符串</returns>
		static string SqlText(string value)
		{
			if (value == null)
			{
				return null;
			}
			string text = value.Replace("'", "''");
			// The backslash step runs only when the configured provider name is exactly this
			// string.
			if (ConfigSetting._providerName == "MySql.Data.MySqlClient")
			{
				text = text.Replace("\\", "\\\\");
			}
			return text;
		}
		/// <summary>
		/// 获得添加sql语句
		/// </summary>
		/// <param name="model">实体类</param>
		/// <returns>sql</returns>
		static string AddSqlForValue(YybbglModel model)
		{
			
            StringBuilder strSql = new StringBuilder();
            // The column list and the value list below must stay in the same order and count (15
            // each); adding a column means appending it at the same position in both.
            strSql.Append("insert into "+ ConfigSetting._US+".dbo.sj_yw_yybbgl(");
            strSql.Append("yhid,sjid,cpid,cpmc,wjfl,wjflxh,wjdx,scrq,scr,wjdz,wjtitle,wjsm,yxq,zt,last_modified");
            strSql.Append(")");
            strSql.Append(" values(");			                                       
            // Quoting and formatting of each value is left to SetFieldValue.GetStringFieldValue,
            // not to SqlText.
            strSql.Append(SetFieldValue.GetStringFieldValue(model.yhid));
            strSql.Append(","+SetFieldValue.GetStringFieldValue(model.sjid) );
            strSql.Append(","+SetFieldValue.GetStringFieldValue(model.cpid) );
            strSql.Append(","+SetFieldValue.GetStringFieldValue(model.cpmc) );
            strSql.Append(","+SetFieldValue.GetStringFieldValue(model.wjfl) );
            strSql.Append(","+SetFieldValue.GetStringFieldValue(model.wjflxh) );
            strSql.Append(","+SetFieldValue.GetStringFieldValue(model.wjdx) );
            strSql.Append(","+SetFieldValue.GetStringFieldValue(model.scrq) );
            strSql.Append(","+SetFieldValue.GetStringFieldValue(model.scr) );
            strSql.Append(","+SetFieldValue.GetStringFieldValue(model.wjdz) );
            strSql.Append(","+SetFieldValue.GetStringFieldValue(model.wjtitle) );
            strSql.Append(","+SetFieldValue.GetStringFieldValue(model.wjsm) );
            strSql.Append(","+SetFieldValue.GetStringFieldValue(model.yxq) );
            strSql.Append(","+SetFieldValue.GetStringFieldValue(model.zt) );
            strSql.Append(","+SetFieldValue.GetStringFieldValue(model.last_modified) );
			strSql.Append(")");
			
            return strSql.ToString();
		}
		/// <summary>
		/// 获得更新sql语句
		/// </summary>
		/// <param name="model">实体类</param>		
		/// <returns>sql</returns>
        static string UpdateSqlForValue(YybbglModel model)
		{
            StringBuilder strSql = new StringBuilder();
            // yhid and sjid are not in the SET list; they act as the row key in the WHERE clause
            // at the end.
            strSql.Append("update "+ ConfigSetting._US+".dbo.sj_yw_yybbgl set ");            
			strSql.Append("cpid = "+SetFieldValue.GetStringFieldValue(model.cpid) );
			strSql.Append(",cpmc = "+SetFieldValue.GetStringFieldValue(model.cpmc) );
			strSql.Append(",wjfl = "+SetFieldValue.GetStringFieldValue(model.wjfl) );
			strSql.Append(",wjflxh = "+SetFieldValue.GetStringFieldValue(model.wjflxh) );
			strSql.Append(",wjdx = "+SetFieldValue.GetStringFieldValue(model.wjdx) );
			strSql.Append(",scrq = "+SetFieldValue.GetStringFieldValue(model.scrq) );
			strSql.Append(",scr = "+SetFieldValue.GetStringFieldValue(model.scr) );
			strSql.Append(",wjdz = "+SetFieldValue.GetStringFieldValue(model.wjdz) );
			strSql.Append(",wjtitle = "+SetFieldValue.GetStringFieldValue(model.wjtitle) );
			strSql.Append(",wjsm = "+SetFieldValue.GetStringFieldValue(model.wjsm) );
			strSql.Append(",yxq = "+SetFieldValue.GetStringFieldValue(model.yxq) );
			// zt is written like any other column, which is how Delete marks a row by setting zt
			// to 1 before calling Update.
			strSql.Append(",zt = "+SetFieldValue.GetStringFieldValue(model.zt) );
			strSql.Append(",last_modified = "+SetFieldValue.GetStringFieldValue(model.last_modified) );
			// The zt = 0 filter checks the stored value, so a row with zt 0 is still matched while
			// this statement sets it to 1, but a row already at zt 1 is never changed again.
			strSql.Append(" where 1=1 and zt= 0 and yhid="+SetFieldValue.GetStringFieldValue(model.yhid)+" and sjid="+SetFieldValue.GetStringFieldValue(model.sjid)+"");
			
            return strSql.ToString();
		}

		#region 数据转换方法
		/// <summary>
		/// 获得数据实体
		/// </summary>
		/// <param name="reader">数据读取器</param>
		/// <returns>数据实体</returns>
		static YybbglModel GetModel(DbDataReader reader)
		{
			if (reader != null && !reader.IsClosed)
			{
			    YybbglModel model=new YybbglModel();
				if (!(reader["yhid"] is System.DBNull))model.yhid=Convert.ToString(reader["yhid"]); 
				if (!(reader["sjid"] is System.DBNull))model.sjid=Convert.ToString(reader["sjid"]); 
				if (!(reader["cpid"] is System.DBNull))model.cpid=Convert.ToString(reader["cpid"]); 
				if (!(reader["cpmc"] is System.DBNull))model.cpmc=Convert.ToString(reader["cpmc"]); 
				if (!(reader["wjfl"] is System.DBNull))model.wjfl=Convert.ToString(reader["wjfl"]); 
				// wjflxh is converted to int, scrq, yxq and last_modified to DateTime, and zt to
				// byte; the other columns are converted to strings.
				if (!(reader["wjflxh"] is System.DBNull))model.wjflxh=Convert.ToInt32(reader["wjflxh"]); 
				if (!(reader["wjdx"] is System.DBNull))model.wjdx=Convert.ToString(reader["wjdx"]); 
				if (!(reader["scrq"] is System.DBNull))model.scrq=Convert.ToDateTime(reader["scrq"]); 
				if (!(reader["scr"] is System.DBNull))model.scr=Convert.ToString(reader["scr"]); 
				if (!(reader["wjdz"] is System.DBNull))model.wjdz=Convert.ToString(reader["wjdz"]); 
				if (!(reader["wjtitle"] is System.DBNull))model.wjtitle=Convert.ToString(reader["wjtitle"]); 
				if (!(reader["wjsm"] is System.DBNull))model.wjsm=Convert.ToString(reader["wjsm"]); 
				if (!(reader["yxq"] is System.DBNull))model.yxq=Convert.ToDateTime(reader["yxq"]); 
				if (!(reader["zt"] is System.DBNull))model.zt=Convert.ToByte(reader["zt"]); 
				if (!(reader["last_modified"] is System.DBNull))model.last_modified=Convert.ToDateTime(reader["last_modified"]); 
				return model;
			}
			return null;
		}

		/// <summary>
		/// 获得数据实体
		/// </summary>
		/// <param name="dt">数据集</param>
		/// <returns>数据实体</returns>
		public static List<YybbglModel> GetModel(DataTable dt)
		{
			List< YybbglModel> modelList = new List<YybbglModel>();
			foreach (DataRow row in dt.Rows)
			{
				YybbglModel model=new YybbglModel();				
				if (!(row["yhid"] is System.DBNull))model.yhid=Convert.ToString(row["yhid"]); 
				if (!(row["sjid"] is System.DBNull))model.sjid=Convert.ToString(row["sjid"]); 
				if (!(row["cpid"] is System.DBNull))model.cpid=Convert.ToString(row["cpid"]); 
				if (!(row["cpmc"] is System.DBNull))model.cpmc=Convert.ToString(row["cpmc"]); 
				if (!(row["wjfl"] is System.DBNull))model.wjfl=Convert.ToString(row["wjfl"]); 
				if (!(row["wjflxh"] is System.DBNull))model.wjflxh=Convert.ToInt32(row["wjflxh"]); 
				if (!(row["wjdx"] is System.DBNull))model.wjdx=Convert.ToString(row["wjdx"]); 
				if (!(row["scrq"] is System.DBNull))model.scrq=Convert.ToDateTime(row["scrq"]); 
				if (!(row["scr"] is System.DBNull))model.scr=Convert.ToString(row["scr"]); 
				if (!(row["wjdz"] is System.DBNull))model.wjdz=Convert.ToString(row["wjdz"]); 
				if (!(row["wjtitle"] is System.DBNull))model.wjtitle=Convert.ToString(row["wjtitle"]); 
				if (!(row["wjsm"] is System.DBNull))model.wjsm=Convert.ToString(row["wjsm"]); 
				if (!(row["yxq"] is System.DBNull))model.yxq=Convert.ToDateTime(row["yxq"]); 
				if (!(row["zt"] is System.DBNull))model.zt=Convert.ToByte(row["zt"]); 
				if (!(row["last_modified"] is System.DBNull))model.last_modified=Convert.ToDateTime(row["last_modified"]); 
				modelList.Add(model);
			}
			return modelList;
		}
		#endregion

		#region  获得数据实体
		/// <summary>
		/// 获得数据实体
		/// </summary>
		/// <param name="yhid">用户id</param>
		/// <param name="sjid">数据id</param>
        public static YybbglModel GetModel(string yhid, string sjid)
        {

            string strSql = "select * from " + ConfigSetting._US + ".dbo.sj_yw_yybbgl where 1 = 1 and zt = 0 and yhid='" + SqlText(yhid) + "' and sjid='" + SqlText(sjid) + "'";
            YybbglModel model;
            using (DbDataReader reader = DbHelper.ExecuteReader(strSql))
            {
                // Only the first row is read; any further rows with the same keys are ignored.
                if (reader.Read())
                {
                    //赋值
                    model = GetModel(reader);

                }
                else
                {
                    model = null;
                }
                reader.Close();
                reader.Dispose();
            }
            return model;
        }
        /// <summary>
        /// Lists rows with zt 0 for one yhid, narrowed further by strWhere, which is appended
        /// unchanged after the yhid test and so has to begin with its own connector such as " and
        /// ...". The extra key column repeats sjid under the name key.
        /// </summary>
        public static List<YybbglModel> GetModelFilter(string yhid, string strWhere)
        {
            List<YybbglModel> modelList = new List<YybbglModel>();

            string strSql = "select *,sjid as 'key' from " + ConfigSetting._US + ".dbo.sj_yw_yybbgl where 1 = 1 and zt = 0 and yhid='" + SqlText(yhid) + "' " + strWhere;
            DataTable dt = DbHelper.Query(strSql).Tables[0];
            dt.Dispose();

            // With no rows the empty list created above is returned instead of calling the mapper.
            if (dt.Rows.Count > 0)
            {
                //赋值
                modelList = GetModel(dt);
            }
            return modelList;
        }
		#endregion

		#region  执行sql
		/// <summary>
		/// 是否存在
		/// </summary>
		/// <param name="yhid">用户id</param>
		/// <param name="sjid">数据id</param>
		/// <returns></returns>
        public static bool Exists(string yhid, string sjid)
        {
            string strSql = "select count(*) from " + ConfigSetting._US + ".dbo.sj_yw_yybbgl where 1 = 1 and zt = 0 and yhid='" + SqlText(yhid) + "' and sjid='" + SqlText(sjid) + "'";
            object result = DbHelper.GetSingle(strSql);
            if (result == null)
            {
                return false;
            }
            else
            {
                return Convert.ToInt32(result) > 0;
            }
        }
		/// <summary>
		/// 增加一条数据
		/// </summary>
        public static void Add(YybbglModel model)
		{
			
            StringBuilder strSql = new StringBuilder();		
            strSql.Append(AddSqlForValue(model));  
			DbHelper.ExecuteSql(strSql.ToString());

		}
		/// <summary>
		/// 批量添加
		/// </summary>
		/// <param name="List"></param>
        public static void Add(List<YybbglModel> List)
		{
			ArrayList arrList=new ArrayList();
			try
			{

                foreach (YybbglModel model in List)
				{
					arrList.Add(AddSqlForValue(model));
				}
				DbHelper.ExecuteSqlTran(arrList);
			}
			catch(Exception ex)
			{
			    throw ex;
			}

		}
		
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public static void Update(YybbglModel model)
		{

            StringBuilder strSql = new StringBuilder();
            strSql.Append(UpdateSqlForValue(model));
			DbHelper.ExecuteSql(strSql.ToString());

		}
        /// <summary>
        /// 批量更新
        /// </summary>
        /// <param name="List"></param>
		public static void Update(List<YybbglModel> List)
		{
			ArrayList arrList=new ArrayList();
			try
			{

                foreach (YybbglModel model in List)
				{
					arrList.Add(UpdateSqlForValue(model));
				}
				DbHelper.ExecuteSqlTran(arrList);
			}
			catch(Exception ex)
			{
			    throw ex;
			}

		}
		/// <summary>
        /// 实体类转换为sql
		/// </summary>
		/// <param name="model">实体类</param>
		/// <returns>sql</returns>
        public static string AddSql(YybbglModel model)
		{
			
            		
            return AddSqlForValue(model);
		}
		/// <summary>
		///批量转换为sql
		/// </summary>
		/// <param name="List">List集合</param>
		/// <returns>ArrayList</returns>
        public static ArrayList AddSql(List<YybbglModel> List)
		{
			ArrayList arrList=new ArrayList();
			try
			{
				
                foreach (YybbglModel model in List)
				{
                  
					arrList.Add(AddSqlForValue(model));
				}
				
				
			}
			catch(Exception ex)
			{
			    throw ex;
			}
			return arrList;

		}
		/// <summary>
        /// 实体类转换为sql
		/// </summary>
		/// <param name="model">实体类</param>
		/// <returns>sql</returns>
        public static string UpdateSql(YybbglModel model)
		{	
            		
            return UpdateSqlForValue(model);
		}
		/// <summary>
		///批量转换为sql
		/// </summary>
		/// <param name="List">List集合</param>
		/// <returns>ArrayList</returns>
        public static ArrayList UpdateSql(List<YybbglModel> List)
		{
			ArrayList arrList=new ArrayList();
			try
			{
				
                foreach (YybbglModel model in List)
				{
				
					arrList.Add(UpdateSqlForValue(model));
				}
				
				
			}
			catch(Exception ex)
			{
			    throw ex;
			}
			return arrList;

		}
        /// <summary>
        /// 实体类转换为sql
        /// </summary>
        /// <param name="model">实体类</param>
        /// <returns>sql</returns>
        public static string InsertUpdateSqlForValue(YybbglModel model)
        {
            if(model==null){       
                return string.Empty;
            }

            StringBuilder strSql = new StringBuilder();
            // Under MySQL the existence check is a query run now, while the SQL is being built, so
            // the choice reflects the table at build time rather than when the text is later
            // executed.
            if (ConfigSetting._providerName == "MySql.Data.MySqlClient")
            {
                YybbglModel myModel = GetModel(model.yhid, model.sjid);
                if (myModel == null)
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
                // For other providers the check is left to the database: an IF EXISTS ... BEGIN
                // ... END ELSE BEGIN ... END batch decides at execution time which of the two
                // statements runs.
                strSql.Append("IF EXISTS(SELECT yhid FROM " + ConfigSetting._US + ".dbo.sj_yw_yybbgl where 1=1 and zt=0 and yhid='"+SqlText(model.yhid)+"' and sjid='"+SqlText(model.sjid)+"')");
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
        ///批量转换为sql
        /// </summary>
        /// <param name="List">List集合</param>
        /// <returns>ArrayList</returns>
        public static ArrayList InsertUpdateSqlForValue(List<YybbglModel> List)
        {
            ArrayList arrList = new ArrayList();

            foreach (YybbglModel model in List)
            {
                StringBuilder strSql = new StringBuilder();
                if (ConfigSetting._providerName == "MySql.Data.MySqlClient")
                {
                    YybbglModel myModel = GetModel(model.yhid, model.sjid);
                    if (myModel == null)
                    {
                        strSql.Append(AddSqlForValue(model));
                    }
                    else
                    {
                        strSql.Append(UpdateSqlForValue(model));
                    }
                    arrList.Add(strSql.ToString());
                }
                else
                {
                    strSql.Append("IF EXISTS(SELECT yhid FROM " + ConfigSetting._US + ".dbo.sj_yw_yybbgl where 1=1 and zt=0 and yhid='" + SqlText(model.yhid) + "' and sjid='" + SqlText(model.sjid) + "')");
                    strSql.Append(" BEGIN ");
                    strSql.Append(UpdateSqlForValue(model));
                    strSql.Append(" END");
                    strSql.Append(" ELSE");
                    strSql.Append(" BEGIN ");
                    strSql.Append(AddSqlForValue(model));
                    // The trailing semicolon is added here and stripped again by Trim(';') below,
                    // so each list entry ends in "END" just like the single-model form.
                    strSql.Append(" END;");
                    arrList.Add(strSql.ToString().Trim(';'));                    
                }                
            }


            return arrList;

        }
		/// <summary>
		/// 根据条件删除数据
		/// </summary>
        public static void Delete(string yhid, string sjid)
		{
            YybbglModel model = GetModel(yhid, sjid);
            if (model != null)
            {
                model.zt = 1;
                model.last_modified = DateTime.Now;
                Update(model);

            }
		}
		/// <summary>
		/// 批量删除
		/// </summary>
		/// <param name="List"></param>
        public static void Delete(List<YybbglModel> List)
        {
            ArrayList arrList = new ArrayList();
            try
            {
                foreach (YybbglModel model in List)
                {
                    model.zt = 1;
                    model.last_modified = DateTime.Now;
                    // UpdateSql matches on yhid and sjid, so only those keys and the other stored
                    // columns from the model matter; every column is overwritten with the model's
                    // values.
                    arrList.Add(UpdateSql(model));
                }
                DbHelper.ExecuteSqlTran(arrList);

            }
            catch (Exception ex)
            {
                throw ex;
            }

        }
		#endregion

		#region  设置数据日志
		/// <summary>
		/// 生成数据变更日志
		/// </summary>
        public static JArray RzWrite(YybbglModel model, string status, string rzbz, loginCzy Czy)
		{
            JArray jarray = new JArray();

            YybbglModel oldmodel = YybbglDataAccess.GetModel(model.yhid, model.sjid);
            if (oldmodel != null)
            {
                // The field list and the shared header are built once here and reused for every
                // changed field, so all entries from one call carry the same header, including the
                // same rzid.
                JArray filejson = DbWrite.fileArr("sj_yw_yybbgl");
                JObject pubmodel = RzPubModel(model, status, rzbz, Czy);
                // Strings are compared by value and DateTime fields by exact value, so a
                // difference of even one tick in last_modified produces an entry.
                if (model.yhid != oldmodel.yhid)
                {
                    jarray.Add(DbWrite.RzObjWrite("yhid", filejson, oldmodel.yhid, model.yhid, pubmodel, Czy.dwid));
                }
                if (model.sjid != oldmodel.sjid)
                {
                    jarray.Add(DbWrite.RzObjWrite("sjid", filejson, oldmodel.sjid, model.sjid, pubmodel, Czy.dwid));
                }
                if (model.cpid != oldmodel.cpid)
                {
                    jarray.Add(DbWrite.RzObjWrite("cpid", filejson, oldmodel.cpid, model.cpid, pubmodel, Czy.dwid));
                }
                if (model.cpmc != oldmodel.cpmc)
                {
                    jarray.Add(DbWrite.RzObjWrite("cpmc", filejson, oldmodel.cpmc, model.cpmc, pubmodel, Czy.dwid));
                }
                if (model.wjfl != oldmodel.wjfl)
                {
                    jarray.Add(DbWrite.RzObjWrite("wjfl", filejson, oldmodel.wjfl, model.wjfl, pubmodel, Czy.dwid));
                }
                if (model.wjflxh != oldmodel.wjflxh)
                {
                    jarray.Add(DbWrite.RzObjWrite("wjflxh", filejson, oldmodel.wjflxh, model.wjflxh, pubmodel, Czy.dwid));
                }
                if (model.wjdx != oldmodel.wjdx)
                {
                    jarray.Add(DbWrite.RzObjWrite("wjdx", filejson, oldmodel.wjdx, model.wjdx, pubmodel, Czy.dwid));
                }
                if (model.scrq != oldmodel.scrq)
                {
                    jarray.Add(DbWrite.RzObjWrite("scrq", filejson, oldmodel.scrq, model.scrq, pubmodel, Czy.dwid));
                }
                if (model.scr != oldmodel.scr)
                {
                    jarray.Add(DbWrite.RzObjWrite("scr", filejson, oldmodel.scr, model.scr, pubmodel, Czy.dwid));
                }
                if (model.wjdz != oldmodel.wjdz)
                {
                    jarray.Add(DbWrite.RzObjWrite("wjdz", filejson, oldmodel.wjdz, model.wjdz, pubmodel, Czy.dwid));
                }
                if (model.wjtitle != oldmodel.wjtitle)
                {
                    jarray.Add(DbWrite.RzObjWrite("wjtitle", filejson, oldmodel.wjtitle, model.wjtitle, pubmodel, Czy.dwid));
                }
                if (model.wjsm != oldmodel.wjsm)
                {
                    jarray.Add(DbWrite.RzObjWrite("wjsm", filejson, oldmodel.wjsm, model.wjsm, pubmodel, Czy.dwid));
                }
                if (model.yxq != oldmodel.yxq)
                {
                    jarray.Add(DbWrite.RzObjWrite("yxq", filejson, oldmodel.yxq, model.yxq, pubmodel, Czy.dwid));
                }
                if (model.zt != oldmodel.zt)
                {
                    jarray.Add(DbWrite.RzObjWrite("zt", filejson, oldmodel.zt, model.zt, pubmodel, Czy.dwid));
                }
                if (model.last_modified != oldmodel.last_modified)
                {
                    jarray.Add(DbWrite.RzObjWrite("last_modified", filejson, oldmodel.last_modified, model.last_modified, pubmodel, Czy.dwid));
                }              
            }
		    return jarray;

		}
        /// <summary>
        /// Concatenates the change entries of every model into one array; each model gets its own
        /// lookup and its own header, so entries from different models have different rzid values.
        /// </summary>
        public static JArray RzWriteList(List<YybbglModel> models, string status, string rzbz, loginCzy Czy)
        {
            JArray jarray = new JArray();
            foreach (YybbglModel model in models)
            {
                JArray newarray = RzWrite(model, status, rzbz, Czy);
                // JArray.Merge with default settings appends the new items to the end of the
                // existing array.
                jarray.Merge(newarray);
            }

            return jarray;
        }

        /// <summary>
        /// Builds the header shared by one model's change entries: operator ids and name from Czy,
        /// a new 32-character hex rzid, the current local time, and the table name. A null or empty
        /// status becomes "edit" and an empty rzbz becomes "数据变更".
        /// </summary>
        static JObject RzPubModel(YybbglModel model, string status, string rzbz, loginCzy Czy)
        {

            JArray filejson = DbWrite.fileArr("sj_yw_yybbgl", "1");
            // The model is round-tripped through JSON so its properties can be handed to
            // DbWrite.fileWrite as a JObject along with the header and the field list.
            JObject modelObj = JObject.Parse(JsonConvert.SerializeObject(model));
            JObject pubmodel = new JObject();
            pubmodel.Add("yhid", Czy.yhid);
            pubmodel.Add("rzid", System.Guid.NewGuid().ToString("N"));
            pubmodel.Add("czyid", Czy.czyid);
            pubmodel.Add("czyxm", Czy.xm);
            pubmodel.Add("rq", System.DateTime.Now);
            pubmodel.Add("status", string.IsNullOrEmpty(status) ? "edit" : status);
            pubmodel.Add("rzbz", string.IsNullOrEmpty(rzbz) ? "数据变更" : rzbz);
            pubmodel.Add("tbname", "sj_yw_yybbgl");
            DbWrite.fileWrite(pubmodel, modelObj, filejson);

            return pubmodel;
        }
		#endregion

	}
}
