/*
 * Builds and runs SQL for the dm_zsk_tagtype table by concatenating model values into statement
 * text, with ConfigSetting._HT naming the database in front of the table. Reads, existence checks
 * and updates match only rows with zt = 0, and deletes are soft: they set zt to 1 through the
 * normal update statement, so a deleted row drops out of every later lookup. Writes either run at
 * once through DbHelper, run as one batch through ExecuteSqlTran, or come back as strings or
 * ArrayLists for callers to batch with other SQL. Upserts choose between insert and update either
 * with a lookup while the SQL is built (MySql provider) or with an IF EXISTS block that decides
 * when it runs. The log methods compare an incoming model with the stored active row and emit one
 * JSON entry per changed field.
 */
using CoreModels;
using DBCore;
using db;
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
    /// Holds no state: apart from the empty constructor every member is static, so callers use it
    /// without creating an instance.
    /// </summary>
    public class TagTypeRepository
    {
        #region 标准SQL语句单表
        #region 标准SQL语句单表

        public TagTypeRepository()
            { }
        #region 执行单表Add SQL
        /// <summary>
        /// Produces one INSERT for all thirteen columns; the column list and the value list must
        /// stay in the same order, because values are matched to columns by position.
        /// </summary>
        private static string AddSqlForValue(dm_zsk_tagtype model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into " + ConfigSetting._HT + ".dbo.dm_zsk_tagtype(");
            strSql.Append("yhid,id,pid,mc,code,xh,isLeaf,leve,src,ty,bz,zt,last_modified");
            strSql.Append(")");
            strSql.Append(" values(");
            // Every value, whatever its type, is turned into SQL text by
            // SetFieldValue.GetStringFieldValue, so adding a column means adding it to both lists
            // here.
            strSql.Append(SetFieldValue.GetStringFieldValue(model.yhid));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.id));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.pid));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.mc));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.code));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.xh));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.isLeaf));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.leve));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.src));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.ty));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.bz));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.zt));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.last_modified));
            strSql.Append(")");
            return strSql.ToString();
        }
        #endregion
        #region 执行单表Edit SQL
        /// <summary>
        /// Produces an UPDATE keyed on yhid and id; those two are left out of the SET list, so this
        /// statement cannot change a row's key.
        /// </summary>
        private static string UpdateSqlForValue(dm_zsk_tagtype model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update " + ConfigSetting._HT + ".dbo.dm_zsk_tagtype set ");
            strSql.Append("pid = " + SetFieldValue.GetStringFieldValue(model.pid));
            strSql.Append(",mc = " + SetFieldValue.GetStringFieldValue(model.mc));
            strSql.Append(",code = " + SetFieldValue.GetStringFieldValue(model.code));
            strSql.Append(",xh = " + SetFieldValue.GetStringFieldValue(model.xh));
            strSql.Append(",isLeaf = " + SetFieldValue.GetStringFieldValue(model.isLeaf));
            strSql.Append(",leve = " + SetFieldValue.GetStringFieldValue(model.leve));
            strSql.Append(",src = " + SetFieldValue.GetStringFieldValue(model.src));
            strSql.Append(",ty = " + SetFieldValue.GetStringFieldValue(model.ty));
            strSql.Append(",bz = " + SetFieldValue.GetStringFieldValue(model.bz));
            strSql.Append(",zt = " + SetFieldValue.GetStringFieldValue(model.zt));
            strSql.Append(",last_modified = " + SetFieldValue.GetStringFieldValue(model.last_modified));
            // The zt = 0 filter means an update aimed at a soft-deleted row matches nothing and
            // silently changes zero rows.
            strSql.Append(" where 1=1 and zt= 0 and yhid=" + SetFieldValue.GetStringFieldValue(model.yhid) +  " and id=" + SetFieldValue.GetStringFieldValue(model.id));
            return strSql.ToString();
        }
        #endregion
        #region 转义SQL字符串
        /// <summary>
        /// Doubles each single quote so the value can sit inside a '...' literal, e.g. a'b becomes
        /// a''b; a null input returns null, which string concatenation then treats as empty text.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value?.Replace("'", "''");
        }
        #endregion
        #region 执行单表GetModel SQL Parameters
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        private static dm_zsk_tagtype GetModel(DbDataReader reader)
        {
            // Expects the caller to have already called Read so the reader is on a row; a null or
            // closed reader gives null instead of a model.
            if (reader != null && !reader.IsClosed)
            {
                dm_zsk_tagtype model=new dm_zsk_tagtype();
                // A DBNull column is skipped and the property keeps its default; any other value
                // that cannot convert to the property's type throws.
                if(!(reader["yhid"] is DBNull)) model.yhid = Convert.ToString(reader["yhid"]);
                if(!(reader["id"] is DBNull)) model.id = Convert.ToString(reader["id"]);
                if(!(reader["pid"] is DBNull)) model.pid = Convert.ToString(reader["pid"]);
                if(!(reader["mc"] is DBNull)) model.mc = Convert.ToString(reader["mc"]);
                if(!(reader["code"] is DBNull)) model.code = Convert.ToString(reader["code"]);
                if(!(reader["xh"] is DBNull)) model.xh = Convert.ToInt32(reader["xh"]);
                if(!(reader["isLeaf"] is DBNull)) model.isLeaf = Convert.ToBoolean(reader["isLeaf"]);
                if(!(reader["leve"] is DBNull)) model.leve = Convert.ToInt32(reader["leve"]);
                if(!(reader["src"] is DBNull)) model.src = Convert.ToString(reader["src"]);
                if(!(reader["ty"] is DBNull)) model.ty = Convert.ToBoolean(reader["ty"]);
                if(!(reader["bz"] is DBNull)) model.bz = Convert.ToString(reader["bz"]);
                if(!(reader["zt"] is DBNull)) model.zt = Convert.ToByte(reader["zt"]);
                if(!(reader["last_modified"] is DBNull)) model.last_modified = Convert.ToDateTime(reader["last_modified"]);
                return model;
            }
            else
            {
                return null;
            }
        }
        #endregion
        #region 执行单表GetModel DataTable
        /// <summary>
        /// Maps every row of the table in order; an empty table gives an empty list, and every
        /// column named here must exist in dt or the indexer throws.
        /// </summary>
        public static List<dm_zsk_tagtype> GetModel(DataTable dt)
        {
            List<dm_zsk_tagtype> List = new List<dm_zsk_tagtype>();
            foreach (DataRow dr in dt.Rows)
            {
                dm_zsk_tagtype model=new dm_zsk_tagtype();
                if(!(dr["yhid"] is DBNull)) model.yhid = Convert.ToString(dr["yhid"]);
                if(!(dr["id"] is DBNull)) model.id = Convert.ToString(dr["id"]);
                if(!(dr["pid"] is DBNull)) model.pid = Convert.ToString(dr["pid"]);
                if(!(dr["mc"] is DBNull)) model.mc = Convert.ToString(dr["mc"]);
                if(!(dr["code"] is DBNull)) model.code = Convert.ToString(dr["code"]);
                if(!(dr["xh"] is DBNull)) model.xh = Convert.ToInt32(dr["xh"]);
                if(!(dr["isLeaf"] is DBNull)) model.isLeaf = Convert.ToBoolean(dr["isLeaf"]);
                if(!(dr["leve"] is DBNull)) model.leve = Convert.ToInt32(dr["leve"]);
                if(!(dr["src"] is DBNull)) model.src = Convert.ToString(dr["src"]);
                if(!(dr["ty"] is DBNull)) model.ty = Convert.ToBoolean(dr["ty"]);
                if(!(dr["bz"] is DBNull)) model.bz = Convert.ToString(dr["bz"]);
                if(!(dr["zt"] is DBNull)) model.zt = Convert.ToByte(dr["zt"]);
                if(!(dr["last_modified"] is DBNull)) model.last_modified = Convert.ToDateTime(dr["last_modified"]);
                List.Add(model);
            }
            return List;
        }
        #endregion
        #endregion

        #region 成员方法
        #region 执行单表GetModel 带条件返回对象实体
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public static dm_zsk_tagtype GetModel(string yhid,string id)
        {
            StringBuilder strSql=new StringBuilder();
            // select * supplies all the columns the reader mapping looks up by name; yhid and id
            // pass through EscapeSql before they are placed inside quotes.
            strSql.Append("select * from " + ConfigSetting._HT + ".dbo.dm_zsk_tagtype where 1 = 1 and zt = 0 and yhid='"+EscapeSql(yhid)+"' and id='"+EscapeSql(id)+"'");
            dm_zsk_tagtype model;
            using (DbDataReader reader = DbHelper.ExecuteReader(strSql.ToString()))
            {
                // Only the first row is mapped; if duplicate active rows share the key, the rest
                // are ignored, and no row gives null.
                if (reader.Read())
                {
                    model = GetModel(reader);
                }
                else
                {
                    model=null;
                }

                reader.Close();
                reader.Dispose();
            }
            return model;
        }
        #endregion

        #region 执行单表GetModel 带条件返回对象实体
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public static List<dm_zsk_tagtype> GetModelFilter(string yhid, string strWhere)
        {
            List<dm_zsk_tagtype> List = new List<dm_zsk_tagtype>();
            StringBuilder strSql=new StringBuilder();
            // strWhere is appended verbatim after the built-in filters, so it must begin with a
            // connector such as "and ..." or be empty; the extra key column repeats id and is not
            // read by the DataTable mapping.
            strSql.Append("select *,id as 'key' from " + ConfigSetting._HT + ".dbo.dm_zsk_tagtype where 1 = 1 and zt = 0 and yhid='"+EscapeSql(yhid)+"' "+strWhere+"");
            DataTable dt = DbHelper.Query(strSql.ToString()).Tables[0];
            dt.Dispose();
            // With no rows the list created above is returned, so callers get an empty list, never
            // null.
            if (dt.Rows.Count > 0)
            {
                List = GetModel(dt);
            }
            return List;
        }
        #endregion

        #region 执行单表exists 带条件返回是否存在
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public static bool Exists(string yhid,string id)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select count(1) from " + ConfigSetting._HT + ".dbo.dm_zsk_tagtype where 1 = 1 and zt = 0 and yhid='"+EscapeSql(yhid)+"' and id='"+EscapeSql(id)+"'");
            // A null result means false; otherwise any count above zero means true, so duplicate
            // active rows still count as present.
            object obj = DbHelper.GetSingle(strSql.ToString());
            if (obj == null)
            {
                return false;
            }
            else
            {
                return Convert.ToInt32(obj) > 0;
            }
        }
        #endregion

        #region 执行单表增加一条数据
        /// <summary>
        /// Runs one INSERT at once and on its own; it does not check first whether the key exists.
        /// </summary>
        public static void Add(dm_zsk_tagtype model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(AddSqlForValue(model));
            DbHelper.ExecuteSql(strSql.ToString());
        }
        #endregion
        #region 执行单表增加List数据
        /// <summary>
        /// Builds every statement before running any, then hands them all to ExecuteSqlTran as one
        /// batch; an exception while building means no SQL is run.
        /// </summary>
        public static void Add(List<dm_zsk_tagtype> List)
        {
            ArrayList alRelList = new ArrayList();
            try
            {
                foreach (dm_zsk_tagtype model in List)
                {
                    alRelList.Add(AddSqlForValue(model));
                }
                DbHelper.ExecuteSqlTran(alRelList);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region 执行单表更新一条数据 
        /// <summary>
        /// Runs one UPDATE at once; a model whose key has no active row changes nothing.
        /// </summary>
        public static void Update(dm_zsk_tagtype model)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append(UpdateSqlForValue(model));
            DbHelper.ExecuteSql(strSql.ToString());
        }
        #endregion
        #region 执行单表更新List数据 
        /// <summary>
        /// Same build-then-batch order as the list Add, using UPDATE statements.
        /// </summary>
        public static void Update(List<dm_zsk_tagtype> List)
        {
            ArrayList alRelList = new ArrayList();
            try
            {
                foreach (dm_zsk_tagtype model in List)
                {
                    alRelList.Add(UpdateSqlForValue(model));
                }
                DbHelper.ExecuteSqlTran(alRelList);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region 执行单表增加 返回字符串
        /// <summary>
        /// Returns the INSERT text without running it, so a caller can combine it with other
        /// statements in its own batch.
        /// </summary>
        public static string AddSql(dm_zsk_tagtype model)
        {
            return AddSqlForValue(model);
        }
        #endregion
        #region 执行单表增加 返回List字符串
        /// <summary>
        /// Returns one INSERT string per model, in list order, without running them.
        /// </summary>
        public static ArrayList AddSql(List<dm_zsk_tagtype> List)
        {
            ArrayList alRelList = new ArrayList();
            try
            {
                foreach (dm_zsk_tagtype model in List)
                {
                    alRelList.Add(AddSqlForValue(model));
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return alRelList;
        }
        #endregion

        #region 执行单个编辑SQL字符串
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public static string UpdateSql(dm_zsk_tagtype model)
        {
            return UpdateSqlForValue(model);
        }
        #endregion
        #region 执行List批量编辑SQL字符串
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public static ArrayList UpdateSql(List<dm_zsk_tagtype> List)
        {
            ArrayList alRelList = new ArrayList();
            try
            {
                foreach (dm_zsk_tagtype model in List)
                {
                    alRelList.Add(UpdateSqlForValue(model));
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return alRelList;
        }
        #endregion

        #region 执行单表增加或更新 字符串
        /// <summary>
        /// Returns SQL that updates the row when an active row with the same yhid and id exists and
        /// inserts it otherwise; a null model gives an empty string.
        /// </summary>
        public static string InsertUpdateSqlForValue(dm_zsk_tagtype model)
        {
            if (model == null)
            {
                return string.Empty;
            }
            else
            {
                StringBuilder strSql = new StringBuilder();
                // The provider name must match this text exactly; any other provider takes the
                // T-SQL branch below.
                if (ConfigSetting._providerName == "MySql.Data.MySqlClient")
                {
                    // The choice is made now, against the data as it is when the string is built,
                    // not when it runs; a soft-deleted row with the same key counts as missing, so
                    // an INSERT is produced.
                    dm_zsk_tagtype dmzsktagtypeModel = GetModel(model.yhid,model.id);
                    if (dmzsktagtypeModel == null)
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
                    // Here the database decides while the batch runs, because the check and both
                    // statements travel together in one IF EXISTS ... ELSE block.
                    strSql.Append("IF EXISTS(SELECT yhid FROM " + ConfigSetting._HT + ".dbo.dm_zsk_tagtype where 1=1 and zt=0 and yhid='" +EscapeSql(model.yhid)+ "' and id='" + EscapeSql(model.id) + "')");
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
        }
        #endregion
        #region 执行单表增加或更新 字符串集合
        /// <summary>
        /// List form of the upsert builder: returns one string per model, in list order, and for
        /// the MySql provider does one database lookup per model while building.
        /// </summary>
        public static ArrayList InsertUpdateSqlForValue(List<dm_zsk_tagtype> List)
        {
            ArrayList strSqlList = new ArrayList();
            foreach (dm_zsk_tagtype model in List)
            {
                StringBuilder strSql = new StringBuilder();
                if (ConfigSetting._providerName == "MySql.Data.MySqlClient")
                {
                    dm_zsk_tagtype dmzsktagtypeModel = GetModel(model.yhid,model.id);
                    if (dmzsktagtypeModel == null)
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
                    strSql.Append("IF EXISTS(SELECT yhid FROM " + ConfigSetting._HT + ".dbo.dm_zsk_tagtype where 1=1 and zt=0 and yhid='" + EscapeSql(model.yhid) + "' and id='" + EscapeSql(model.id) + "')");
                    strSql.Append(" BEGIN ");
                    strSql.Append(UpdateSqlForValue(model));
                    strSql.Append(" END");
                    strSql.Append(" ELSE");
                    strSql.Append(" BEGIN ");
                    strSql.Append(AddSqlForValue(model));
                    // The trailing semicolon is added here and removed again below, so each
                    // returned string has the same shape as the single-model form.
                    strSql.Append(" END;");
                }
                // Trim(';') strips semicolons only at the ends of the string, so the semicolons
                // inside the BEGIN/END block stay.
                strSqlList.Add(strSql.ToString().Trim(';'));
            }
            return strSqlList;
        }
        #endregion
        #region 执行单表Delete SQL
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public static void Delete(string yhid,string id)
        {
            // Soft delete: loads the active row, sets zt to 1 and stamps the time, then reuses
            // Update; the update still matches because the stored row is zt = 0 until it runs. A
            // missing or already deleted key does nothing and raises no error.
            dm_zsk_tagtype dmzsktagtypeModel = GetModel(yhid,id);
            if (dmzsktagtypeModel != null)
            {
                dmzsktagtypeModel.zt = 1;
                dmzsktagtypeModel.last_modified = DateTime.Now; 
                Update(dmzsktagtypeModel);
            }
        }
        #endregion
        #region 执行单表DeleteList SQL
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public static void Delete(List<dm_zsk_tagtype> List)
        {
            // Unlike the single Delete this does not reload rows: the models as given are written
            // back, so every other field they carry overwrites the stored values.
            ArrayList alRelList = new ArrayList();
            try
            {
                foreach (dm_zsk_tagtype model in List)
                {
                    // Changes the caller's objects in place; after the call each model in the list
                    // has zt = 1 and a new last_modified.
                    model.zt = 1;
                    model.last_modified = DateTime.Now; 
                    alRelList.Add(UpdateSql(model));
                }
                DbHelper.ExecuteSqlTran(alRelList);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion
        #endregion
        #region 执行单表日志
        /// <summary>
        /// Compares the incoming model with the stored active row and returns one log entry per
        /// field that differs; with no active row (new or soft-deleted key) it returns an empty
        /// array, so it must run before the change is written to capture the old values.
        /// </summary>
        public static JArray RzWrite(dm_zsk_tagtype model, string status, string rzbz, CoreModels.loginCzy Czy)
        {
            JArray rzArr = new JArray();
                dm_zsk_tagtype dmzsktagtypeModel = GetModel(model.yhid,model.id);
            if (dmzsktagtypeModel != null)
            {
                JArray fileArr = DbWrite.fileArr("dm_zsk_tagtype");
                // The shared log header is built once per call and passed to every field entry
                // below, so all entries for this model get the same rzid.
                JObject rzPubModel = RzPubModel(model, status,rzbz, Czy);
                if (model.yhid != dmzsktagtypeModel.yhid) { rzArr.Add(DbWrite.RzObjWrite("yhid", fileArr, dmzsktagtypeModel.yhid, model.yhid, rzPubModel,Czy.dwid)); }
                if (model.id != dmzsktagtypeModel.id) { rzArr.Add(DbWrite.RzObjWrite("id", fileArr, dmzsktagtypeModel.id, model.id, rzPubModel,Czy.dwid)); }
                if (model.pid != dmzsktagtypeModel.pid) { rzArr.Add(DbWrite.RzObjWrite("pid", fileArr, dmzsktagtypeModel.pid, model.pid, rzPubModel,Czy.dwid)); }
                if (model.mc != dmzsktagtypeModel.mc) { rzArr.Add(DbWrite.RzObjWrite("mc", fileArr, dmzsktagtypeModel.mc, model.mc, rzPubModel,Czy.dwid)); }
                if (model.code != dmzsktagtypeModel.code) { rzArr.Add(DbWrite.RzObjWrite("code", fileArr, dmzsktagtypeModel.code, model.code, rzPubModel,Czy.dwid)); }
                // Value types such as xh, leve and isLeaf are compared by value; the strings
                // compare by content, since != on C# strings is value equality.
                if (model.xh != dmzsktagtypeModel.xh) { rzArr.Add(DbWrite.RzObjWrite("xh", fileArr, dmzsktagtypeModel.xh, model.xh, rzPubModel,Czy.dwid)); }
                if (model.isLeaf != dmzsktagtypeModel.isLeaf) { rzArr.Add(DbWrite.RzObjWrite("isLeaf", fileArr, dmzsktagtypeModel.isLeaf, model.isLeaf, rzPubModel,Czy.dwid)); }
                if (model.leve != dmzsktagtypeModel.leve) { rzArr.Add(DbWrite.RzObjWrite("leve", fileArr, dmzsktagtypeModel.leve, model.leve, rzPubModel,Czy.dwid)); }
                if (model.src != dmzsktagtypeModel.src) { rzArr.Add(DbWrite.RzObjWrite("src", fileArr, dmzsktagtypeModel.src, model.src, rzPubModel,Czy.dwid)); }
                if (model.ty != dmzsktagtypeModel.ty) { rzArr.Add(DbWrite.RzObjWrite("ty", fileArr, dmzsktagtypeModel.ty, model.ty, rzPubModel,Czy.dwid)); }
                if (model.bz != dmzsktagtypeModel.bz) { rzArr.Add(DbWrite.RzObjWrite("bz", fileArr, dmzsktagtypeModel.bz, model.bz, rzPubModel,Czy.dwid)); }
                if (model.zt != dmzsktagtypeModel.zt) { rzArr.Add(DbWrite.RzObjWrite("zt", fileArr, dmzsktagtypeModel.zt, model.zt, rzPubModel,Czy.dwid)); }
                // last_modified is compared like the other fields, so a model carrying a new
                // timestamp always adds an entry for it when an active row exists.
                if (model.last_modified != dmzsktagtypeModel.last_modified) { rzArr.Add(DbWrite.RzObjWrite("last_modified", fileArr, dmzsktagtypeModel.last_modified, model.last_modified, rzPubModel,Czy.dwid)); }
            }
            return rzArr;
        }
        /// <summary>
        /// Runs RzWrite for each model and joins the results into one array; each model gets its
        /// own header and rzid, and each does its own database lookup.
        /// </summary>
        public static JArray RzWriteList(List<dm_zsk_tagtype> models, string status, string rzbz, CoreModels.loginCzy Czy)
        {
            JArray rzArrAll = new JArray();
            foreach (dm_zsk_tagtype dmzsktagtypeModel in models)
            {
                JArray rzArr = RzWrite(dmzsktagtypeModel, status,rzbz, Czy);
                // JArray.Merge with default settings appends the items, so entries stay grouped by
                // model in list order.
                rzArrAll.Merge(rzArr);
            }
            return rzArrAll;
        }
        /// <summary>
        /// 生成公共日志
        /// </summary>
        static JObject RzPubModel(dm_zsk_tagtype model, string status, string rzbz, CoreModels.loginCzy Czy)
        {
            // Builds the header shared by one model's field entries and hands it, with the
            // serialized model and a field list, to DbWrite.fileWrite.
            JArray fileArr = DbWrite.fileArr("dm_zsk_tagtype", "1");
            JObject modelJson = JObject.Parse(JsonConvert.SerializeObject(model));
            JObject rzPubModel = new JObject();
            // The log's yhid, operator id and name come from the logged-in operator Czy, not from
            // the model.
            rzPubModel.Add("yhid", Czy.yhid);
            // The "N" format gives 32 hex digits with no hyphens.
            rzPubModel.Add("rzid", Guid.NewGuid().ToString("N"));
            rzPubModel.Add("czyid", Czy.czyid);
            rzPubModel.Add("czyxm", Czy.xm);
            rzPubModel.Add("rq", DateTime.Now);
            // A null or empty status falls back to "edit", and a null or empty rzbz falls back to
            // the default note below.
            rzPubModel.Add("status", string.IsNullOrEmpty(status) ? "edit" : status);
            rzPubModel.Add("rzbz", string.IsNullOrEmpty(rzbz) ? "数据变更" : rzbz);
            rzPubModel.Add("tbname", "dm_zsk_tagtype");
            DbWrite.fileWrite(rzPubModel, modelJson, fileArr);
            return rzPubModel;
        }
        #endregion

        #endregion
    }
}
