/*
 * Builds SQL text for the dm_zsk_group table (qualified as ConfigSetting._HT + ".dbo"), runs it
 * through DbHelper, and maps result rows back into dm_zsk_group objects keyed by yhid and groupid.
 * Reads, existence checks and updates only match rows with zt = 0, and Delete sets zt to 1 through
 * an update instead of removing the row. The two private builders, AddSqlForValue and
 * UpdateSqlForValue, feed every other write path: single execution, batches passed to
 * DbHelper.ExecuteSqlTran, methods that only return the SQL, and insert-or-update text whose form
 * depends on ConfigSetting._providerName. The logging methods load the stored row, compare it
 * field by field with the incoming model, and build change records through DbWrite.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using db;
using DBCore;
using Newtonsoft.Json.Linq;
using CoreModels;

namespace DbSql
{
    public class Dmzskgroup
    {
        public Dmzskgroup()
        {           
        }
        #region 生成要执行的SQL语句
        /// <summary>
        /// Makes a value fit inside a '...' literal by doubling single quotes, so O'Brien becomes
        /// O''Brien. For the MySQL provider it also doubles backslashes, because MySQL treats a
        /// backslash inside a string literal as an escape; under that provider a\b'c becomes
        /// a\\b''c.
        /// </summary>
        private static string SqlText(string value)
        {
            // A null result concatenated into the callers' SQL adds no text, so the literal
            // becomes ''.
            if (value == null)
            {
                return null;
            }
            // The provider name must match this exact string. Any other provider gets only quote
            // doubling.
            if (ConfigSetting._providerName == "MySql.Data.MySqlClient")
            {
                return value.Replace("\\", "\\\\").Replace("'", "''");
            }
            return value.Replace("'", "''");
        }
        /// <summary>
        /// Builds one INSERT covering all twelve columns. The column list and the appended values
        /// must stay in the same order, because the values are matched by position.
        /// </summary>
        private static string AddSqlForValue(dm_zsk_group model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into "+ConfigSetting._HT+".dbo.dm_zsk_group(");
            strSql.Append("yhid,groupid,groupname,totalnum,groupinfo,bz,dwid,zt,cjrq,cjr,cjrid,last_modified");
            strSql.Append(")");
            strSql.Append(" values(");
            strSql.Append(OtherHelper.SetFieldValue.GetStringFieldValue(model.yhid));
            strSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.groupid));
            strSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.groupname));
            strSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.totalnum));
            strSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.groupinfo));
            strSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.bz));
            strSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.dwid));
            strSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.zt));
            strSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.cjrq));
            strSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.cjr));
            strSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.cjrid));
            strSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.last_modified));
            strSql.Append(")");
            return strSql.ToString();
        }
        /// <summary>
        /// Writes every non-key column from the model. yhid and groupid appear only in the WHERE
        /// clause, so this statement cannot change a row's keys.
        /// </summary>
        private static string UpdateSqlForValue(dm_zsk_group model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update "+ConfigSetting._HT+".dbo.dm_zsk_group set ");
            strSql.Append("groupname = " + OtherHelper.SetFieldValue.GetStringFieldValue(model.groupname));
            strSql.Append(",totalnum = " + OtherHelper.SetFieldValue.GetStringFieldValue(model.totalnum));
            strSql.Append(",groupinfo = " + OtherHelper.SetFieldValue.GetStringFieldValue(model.groupinfo));
            strSql.Append(",bz = " + OtherHelper.SetFieldValue.GetStringFieldValue(model.bz));
            strSql.Append(",dwid = " + OtherHelper.SetFieldValue.GetStringFieldValue(model.dwid));
            strSql.Append(",zt = " + OtherHelper.SetFieldValue.GetStringFieldValue(model.zt));
            strSql.Append(",cjrq = " + OtherHelper.SetFieldValue.GetStringFieldValue(model.cjrq));
            strSql.Append(",cjr = " + OtherHelper.SetFieldValue.GetStringFieldValue(model.cjr));
            strSql.Append(",cjrid = " + OtherHelper.SetFieldValue.GetStringFieldValue(model.cjrid));
            strSql.Append(",last_modified = " + OtherHelper.SetFieldValue.GetStringFieldValue(model.last_modified));
            // Because of zt = 0, a row already marked with zt = 1 is not matched and the statement
            // updates nothing. Delete still works because it sends zt = 1 as a new value against a
            // row whose stored zt is 0.
            strSql.Append(" where 1=1 and zt= 0 and yhid=" + OtherHelper.SetFieldValue.GetStringFieldValue(model.yhid) + " and groupid=" + OtherHelper.SetFieldValue.GetStringFieldValue(model.groupid) + "");
            return strSql.ToString();
        }
        #endregion 生成要执行的SQL语句

        #region 获得数据实体
        /// <summary>
        /// Maps the reader's current row, so the caller must already have called Read and got true.
        /// The query must supply every column named below. A DBNull column leaves that property at
        /// its default. A null or closed reader yields null.
        /// </summary>
        private static dm_zsk_group GetModel(System.Data.Common.DbDataReader reader)
        {
            if (reader != null && reader.IsClosed == false)
            {
            dm_zsk_group model=new dm_zsk_group();
	if(!(reader["yhid"] is DBNull)) model.yhid=Convert.ToString(reader["yhid"]);
	if(!(reader["groupid"] is DBNull)) model.groupid=Convert.ToString(reader["groupid"]);
	if(!(reader["groupname"] is DBNull)) model.groupname=Convert.ToString(reader["groupname"]);
	if(!(reader["totalnum"] is DBNull)) model.totalnum=Convert.ToInt32(reader["totalnum"]);
	if(!(reader["groupinfo"] is DBNull)) model.groupinfo=Convert.ToString(reader["groupinfo"]);
	if(!(reader["bz"] is DBNull)) model.bz=Convert.ToString(reader["bz"]);
	if(!(reader["dwid"] is DBNull)) model.dwid=Convert.ToString(reader["dwid"]);
	if(!(reader["zt"] is DBNull)) model.zt=Convert.ToByte(reader["zt"]);
	if(!(reader["cjrq"] is DBNull)) model.cjrq=Convert.ToDateTime(reader["cjrq"]);
	if(!(reader["cjr"] is DBNull)) model.cjr=Convert.ToString(reader["cjr"]);
	if(!(reader["cjrid"] is DBNull)) model.cjrid=Convert.ToString(reader["cjrid"]);
	if(!(reader["last_modified"] is DBNull)) model.last_modified=Convert.ToDateTime(reader["last_modified"]);
                return model;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Applies the same column mapping to each DataRow. Extra columns, such as the key alias
        /// added by GetModelFilter, are ignored, and an empty table gives an empty list.
        /// </summary>
        public static List<dm_zsk_group> GetModel(DataTable dt)
        {
            List<dm_zsk_group> models = new List<dm_zsk_group>();
            foreach (DataRow row in dt.Rows)
            {
                dm_zsk_group model=new dm_zsk_group();
	if(!(row["yhid"] is DBNull)) model.yhid=Convert.ToString(row["yhid"]);
	if(!(row["groupid"] is DBNull)) model.groupid=Convert.ToString(row["groupid"]);
	if(!(row["groupname"] is DBNull)) model.groupname=Convert.ToString(row["groupname"]);
	if(!(row["totalnum"] is DBNull)) model.totalnum=Convert.ToInt32(row["totalnum"]);
	if(!(row["groupinfo"] is DBNull)) model.groupinfo=Convert.ToString(row["groupinfo"]);
	if(!(row["bz"] is DBNull)) model.bz=Convert.ToString(row["bz"]);
	if(!(row["dwid"] is DBNull)) model.dwid=Convert.ToString(row["dwid"]);
	if(!(row["zt"] is DBNull)) model.zt=Convert.ToByte(row["zt"]);
	if(!(row["cjrq"] is DBNull)) model.cjrq=Convert.ToDateTime(row["cjrq"]);
	if(!(row["cjr"] is DBNull)) model.cjr=Convert.ToString(row["cjr"]);
	if(!(row["cjrid"] is DBNull)) model.cjrid=Convert.ToString(row["cjrid"]);
	if(!(row["last_modified"] is DBNull)) model.last_modified=Convert.ToDateTime(row["last_modified"]);
                models.Add(model);
            }
            return models;
        }        
        /// <summary>
        /// Returns the active row for the key pair, or null if none matches. Only the first row
        /// read is used, and the reader is closed and disposed before returning.
        /// </summary>
        public static dm_zsk_group GetModel(string yhid,string groupid)
        {
            string strSql = "select * from "+ConfigSetting._HT+".dbo.dm_zsk_group where 1 = 1 and zt = 0 and yhid='" + SqlText(yhid) + "' and groupid='" + SqlText(groupid) + "'";
            dm_zsk_group model;
            System.Data.Common.DbDataReader DR = DbHelper.ExecuteReader(strSql);
            if (DR.Read())
            {
                model = GetModel(DR);
            }
            else
            {
                model = null;
            }
            DR.Close();
            DR.Dispose();
            return model; 
        }
        /// <summary>
        /// strWhere is appended verbatim after the yhid condition, so it must begin with its own
        /// connector, for example " and groupname like '%a%'". The extra key column repeats groupid
        /// under another name.
        /// </summary>
        public static List<dm_zsk_group> GetModelFilter(string yhid,string strWhere)
        {
            List<dm_zsk_group> models=new List<dm_zsk_group>();
            string strSql = "select *,groupid as 'key' from "+ConfigSetting._HT+".dbo.dm_zsk_group where 1 = 1 and zt = 0 and yhid='" + SqlText(yhid) + "' "+strWhere;
            DataSet ds = DbHelper.Query(strSql);
            DataTable dt = ds.Tables[0];
            ds.Dispose();
            // With no rows the freshly created empty list is returned, never null.
            if (dt.Rows.Count>0)
            {
                models = GetModel(dt);
            }
            return models;
        }
        #endregion 获得数据实体
        #region 数据存在性检测
        /// <summary>
        /// Counts active rows for the key pair. A null scalar is treated as no match.
        /// </summary>
        public static bool Exists(string yhid,string groupid)
        {
            string strSql = "select count(1) from "+ConfigSetting._HT+".dbo.dm_zsk_group where 1 = 1 and zt = 0 and yhid='" + SqlText(yhid) + "' and groupid='" + SqlText(groupid) + "'";
            object obj = DbHelper.GetSingle(strSql);
            if (obj == null) {
                return false;
            } else {
                return Convert.ToInt32(obj) > 0;
            }
        }
        #endregion 数据存在性检测

        #region 插入、更新、删除
        /// <summary>
        /// Runs the single INSERT at once.
        /// </summary>
        public static void Add(dm_zsk_group model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(AddSqlForValue(model));
            DbHelper.ExecuteSql(strSql.ToString());
        }
        /// <summary>
        /// Builds every INSERT before any runs, then passes the whole list to
        /// DbHelper.ExecuteSqlTran in one call. If a model throws while its SQL is being built,
        /// nothing is executed.
        /// </summary>
        public static void Add(List<dm_zsk_group> List)
        {
            ArrayList strSqlList=new ArrayList();
            try
            {
                foreach (var model in List)
                {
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
        /// Runs the single UPDATE at once, subject to the zt = 0 filter in its WHERE clause.
        /// </summary>
        public static void Update(dm_zsk_group model)
        {
             StringBuilder strSql = new StringBuilder();
             strSql.Append(UpdateSqlForValue(model));
             DbHelper.ExecuteSql(strSql.ToString());
        }
        /// <summary>
        /// Batches the updates the same way the list overload of Add batches inserts.
        /// </summary>
        public static void Update(List<dm_zsk_group> List)
        {
            ArrayList strSqlList=new ArrayList();
            try
            {
                foreach (var model in List)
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
        /// Returns the INSERT without running it, so callers can combine it with other statements
        /// in their own batch.
        /// </summary>
        public static string AddSql(dm_zsk_group model)
        {
            return AddSqlForValue(model);
        }
        /// <summary>
        /// Returns one INSERT per model, in list order, without executing any of them.
        /// </summary>
        public static ArrayList AddSql(List<dm_zsk_group> List)
        {
            ArrayList strSqlList=new ArrayList();
            try
            {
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
        /// Returns the UPDATE text only.
        /// </summary>
        public static string UpdateSql(dm_zsk_group model)
        {
            return UpdateSqlForValue(model);
        }
        /// <summary>
        /// Returns one UPDATE per model, in list order, without executing any of them.
        /// </summary>
        public static ArrayList UpdateSql(List<dm_zsk_group> List)
        {
            ArrayList strSqlList=new ArrayList();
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
        /// Produces SQL that updates the row if an active one exists and inserts it otherwise. A
        /// null model yields an empty string.
        /// </summary>
        public static string InsertUpdateSqlForValue(dm_zsk_group model)
        {
            if (model == null)
            {
                return String.Empty;
            }
            StringBuilder strSql=new StringBuilder();
            // For MySQL the existence check runs now, as a query, so the choice between insert and
            // update is fixed when the text is built. Other providers leave the check to the
            // server inside the statement.
            if(ConfigSetting._providerName == "MySql.Data.MySqlClient")
            {
                dm_zsk_group dbmodel = GetModel(model.yhid,model.groupid);
                if (dbmodel == null)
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
                // Produces IF EXISTS(...) BEGIN update END ELSE BEGIN insert END. A row with the
                // same keys but zt = 1 counts as absent here, so the insert branch is taken.
                strSql.Append("IF EXISTS(SELECT yhid FROM "+ConfigSetting._HT+".dbo.dm_zsk_group where 1=1 and zt=0 and yhid='"+SqlText(model.yhid)+"' and groupid='"+SqlText(model.groupid)+"')");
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
        /// Same choice as the single-model overload, made for each model in turn. Under MySQL this
        /// runs one lookup query per model.
        /// </summary>
        public static ArrayList InsertUpdateSqlForValue(List<dm_zsk_group> List)
        {
          ArrayList strSqlList=new ArrayList();
            foreach (var model in List)
            {
                StringBuilder strSql=new StringBuilder();
                if(ConfigSetting._providerName == "MySql.Data.MySqlClient")
                {
                    dm_zsk_group dbmodel = GetModel(model.yhid,model.groupid);
                    if (dbmodel == null)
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
                    strSql.Append("IF EXISTS(SELECT yhid FROM "+ConfigSetting._HT+".dbo.dm_zsk_group where 1=1 and zt=0 and yhid='"+SqlText(model.yhid)+"' and groupid='"+SqlText(model.groupid)+"')");
                    strSql.Append(" BEGIN ");
                    strSql.Append(UpdateSqlForValue(model));
                    strSql.Append(" END");
                    strSql.Append(" ELSE");
                    strSql.Append(" BEGIN ");
                    strSql.Append(AddSqlForValue(model));
                    // The separator added here is trimmed again below, so every entry has the same
                    // shape as the single-model result.
                    strSql.Append(" END;");
                }
                // Trim removes the trailing ';' from the T-SQL form and leaves the MySQL form
                // unchanged.
                strSqlList.Add(strSql.ToString().Trim(';'));
            }
            return strSqlList;
        }
        /// <summary>
        /// Soft delete: loads the active row, sets zt to 1 and last_modified to the current local
        /// time, and writes it back through Update. Because UpdateSqlForValue writes every column,
        /// the other columns are rewritten with their stored values. A missing row does nothing.
        /// </summary>
        public static void Delete(string yhid,string groupid)
        {
            var model = GetModel(yhid,groupid);
            if (model != null)
            {
                model.zt = 1;
                model.last_modified = DateTime.Now;
                Update(model);
            }
        }
        /// <summary>
        /// Marks the caller's own objects (zt = 1, last_modified = now) and writes all their other
        /// columns as given, without reloading them from the database. All the statements are
        /// passed together to ExecuteSqlTran.
        /// </summary>
        public static void Delete(List<dm_zsk_group> List)
        {
            ArrayList strSqlList=new ArrayList();
            try
            {
                foreach (var model in List)
                {
                    model.zt = 1;
                    model.last_modified = DateTime.Now;
                    strSqlList.Add(UpdateSql(model));
                }
                DbHelper.ExecuteSqlTran(strSqlList);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion 插入、更新、删除

        #region 带日志
        /// <summary>
        /// Returns one change record per field that differs between the model and its stored active
        /// row. When no stored row exists, for example for a new insert, the result is an empty
        /// array and nothing is written.
        /// </summary>
        public static JArray RzWrite(dm_zsk_group model,string status,string rzbz, loginCzy Czy)
        {
            JArray modelJsonArr=new JArray();
            dm_zsk_group oldModel = GetModel(model.yhid,model.groupid);
            if (oldModel != null)
            {
            // Field metadata for the table, passed to each RzObjWrite call.
            JArray jsonArr = DbWrite.fileArr("dm_zsk_group");
            // Built once per model, so every change record for that model shares the same rzid. It
            // is built whenever the stored row exists, even if no field turns out to differ.
            JObject pubJson=RzPubModel(model,status,rzbz, Czy);
                // Each comparison uses the property's own equality. For strings that means value
                // comparison, so null against "" counts as a change.
                if (model.yhid != oldModel.yhid)
                {
                    modelJsonArr.Add(DbWrite.RzObjWrite("yhid",jsonArr,oldModel.yhid,model.yhid,pubJson, Czy.dwid));
                }
                if (model.groupid != oldModel.groupid)
                {
                    modelJsonArr.Add(DbWrite.RzObjWrite("groupid",jsonArr,oldModel.groupid,model.groupid,pubJson, Czy.dwid));
                }
                if (model.groupname != oldModel.groupname)
                {
                    modelJsonArr.Add(DbWrite.RzObjWrite("groupname",jsonArr,oldModel.groupname,model.groupname,pubJson, Czy.dwid));
                }
                if (model.totalnum != oldModel.totalnum)
                {
                    modelJsonArr.Add(DbWrite.RzObjWrite("totalnum",jsonArr,oldModel.totalnum,model.totalnum,pubJson, Czy.dwid));
                }
                if (model.groupinfo != oldModel.groupinfo)
                {
                    modelJsonArr.Add(DbWrite.RzObjWrite("groupinfo",jsonArr,oldModel.groupinfo,model.groupinfo,pubJson, Czy.dwid));
                }
                if (model.bz != oldModel.bz)
                {
                    modelJsonArr.Add(DbWrite.RzObjWrite("bz",jsonArr,oldModel.bz,model.bz,pubJson, Czy.dwid));
                }
                if (model.dwid != oldModel.dwid)
                {
                    modelJsonArr.Add(DbWrite.RzObjWrite("dwid",jsonArr,oldModel.dwid,model.dwid,pubJson, Czy.dwid));
                }
                if (model.zt != oldModel.zt)
                {
                    modelJsonArr.Add(DbWrite.RzObjWrite("zt",jsonArr,oldModel.zt,model.zt,pubJson, Czy.dwid));
                }
                if (model.cjrq != oldModel.cjrq)
                {
                    modelJsonArr.Add(DbWrite.RzObjWrite("cjrq",jsonArr,oldModel.cjrq,model.cjrq,pubJson, Czy.dwid));
                }
                if (model.cjr != oldModel.cjr)
                {
                    modelJsonArr.Add(DbWrite.RzObjWrite("cjr",jsonArr,oldModel.cjr,model.cjr,pubJson, Czy.dwid));
                }
                if (model.cjrid != oldModel.cjrid)
                {
                    modelJsonArr.Add(DbWrite.RzObjWrite("cjrid",jsonArr,oldModel.cjrid,model.cjrid,pubJson, Czy.dwid));
                }
                if (model.last_modified != oldModel.last_modified)
                {
                    modelJsonArr.Add(DbWrite.RzObjWrite("last_modified",jsonArr,oldModel.last_modified,model.last_modified,pubJson, Czy.dwid));
                }
            }
            return modelJsonArr;
        }
        /// <summary>
        /// Collects the change records of every model into one array. JArray.Merge concatenates
        /// arrays by default, so the records keep model order.
        /// </summary>
        public static JArray RzWriteList(List<dm_zsk_group> models,string status,string rzbz, loginCzy Czy)
        {
            JArray modelJsonArr=new JArray();
            foreach (var model in models)
            {
                // Each model gets its own RzPubModel call and therefore its own rzid.
                JArray modelRzArr=RzWrite(model,status,rzbz, Czy);
                modelJsonArr.Merge(modelRzArr);
            }
            return modelJsonArr;
        }
        /// <summary>
        /// Builds the header shared by one model's change records and hands it, together with the
        /// full model serialized to JSON and the field list from fileArr("dm_zsk_group", "1"), to
        /// DbWrite.fileWrite.
        /// </summary>
        private static JObject RzPubModel(dm_zsk_group model,string status,string rzbz, loginCzy Czy)
        {
            JArray jsonArr = DbWrite.fileArr("dm_zsk_group","1");
            JObject modelJson=JObject.Parse(Newtonsoft.Json.JsonConvert.SerializeObject(model));
            JObject pubJson=new JObject();
            // The header's yhid comes from the logged-in operator, not from the model.
            pubJson.Add("yhid",Czy.yhid);
            // The "N" format gives 32 hex digits with no hyphens.
            pubJson.Add("rzid",Guid.NewGuid().ToString("N"));
            pubJson.Add("czyid",Czy.czyid);
            pubJson.Add("czyxm",Czy.xm);
            // The timestamp is local time taken when the header is built.
            pubJson.Add("rq",DateTime.Now);
            // A null or empty status defaults to "edit", and a null or empty rzbz defaults to the
            // fixed text on the next line.
            pubJson.Add("status",string.IsNullOrEmpty(status)?"edit":status);
            pubJson.Add("rzbz",string.IsNullOrEmpty(rzbz)?"数据变更":rzbz);
            pubJson.Add("tbname","dm_zsk_group");
            DbWrite.fileWrite(pubJson,modelJson,jsonArr);
            return pubJson;
        }
        #endregion 带日志
    }
}
