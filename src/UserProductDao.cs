/*
 * Reads and writes rows of the sj_yw_yhxx_cp table, whose database name comes from
 * ConfigSetting._US, by building SQL text and passing it to DbHelper. Every read, existence check
 * and update only matches rows whose zt is 0. Delete sets zt to 1, so a deleted row no longer
 * shows up in later reads. The insert and update statements are built by two private builders; the
 * public methods either run those statements directly or return them, alone or in lists, for the
 * caller to run. RzWrite compares a model with the stored row and returns one log entry per
 * changed field, so it has to run before the change is saved.
 */
using CoreModels;
using db;
using DBCore;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OtherHelper;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;

namespace DbSql
{
    /// <summary>
    /// 数据访问类:UserProductDao
    /// </summary>
    public class UserProductDao
    {
        /// <summary>
        /// Holds no state; every member is static, so instances are never needed.
        /// </summary>
        public UserProductDao()
        { }
        #region  ExtensionMethod
        /// <summary>
        /// 返回可执行的SQL语句
        /// </summary>
        private static string AddSqlForValue(UserProduct model)
        {
            // Writes all six columns in a fixed order; each value is formatted by
            // SetFieldValue.GetStringFieldValue, not by SqlText.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into " + ConfigSetting._US + ".dbo.sj_yw_yhxx_cp(");
            strSql.Append("yhid,dwid,cpid,cpmc,zt,last_modified");
            strSql.Append(")");
            strSql.Append(" values(");
            strSql.Append(SetFieldValue.GetStringFieldValue(model.yhid));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.dwid));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.cpid));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.cpmc));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.zt));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.last_modified));
            strSql.Append(")");

            return strSql.ToString();
        }
        /// <summary>
        /// 返回可执行的SQL语句
        /// </summary>
        private static string UpdateSqlForValue(UserProduct model)
        {
            StringBuilder strSql = new StringBuilder();
            // Only cpmc, zt and last_modified are written, so the three key columns of a stored
            // row can never change through this statement.
            strSql.Append("update " + ConfigSetting._US + ".dbo.sj_yw_yhxx_cp set ");
            strSql.Append("cpmc = " + SetFieldValue.GetStringFieldValue(model.cpmc));
            strSql.Append(",zt = " + SetFieldValue.GetStringFieldValue(model.zt));
            strSql.Append(",last_modified = " + SetFieldValue.GetStringFieldValue(model.last_modified));
            // The row is matched on yhid, dwid and cpid together with zt = 0, so a row that
            // already has zt = 1 is never updated and stays deleted.
            strSql.Append(" where 1=1 and zt= 0 and yhid=" + SetFieldValue.GetStringFieldValue(model.yhid) + " and dwid=" + SetFieldValue.GetStringFieldValue(model.dwid) + " and cpid=" + SetFieldValue.GetStringFieldValue(model.cpid));
            return strSql.ToString();
        }
        /// <summary>
        /// 转义SQL字符串字面量中的值
        /// </summary>
        private static string SqlText(string value)
        {
            // A null value is returned unchanged, so callers that put the result inside quotes get
            // an empty literal.
            if (value == null) { return value; }
            string text = value;
            // For the MySQL provider, backslashes are doubled before the quote step, so a\b
            // becomes a\\b.
            if (ConfigSetting._providerName == "MySql.Data.MySqlClient")
            {
                text = text.Replace("\\", "\\\\");
            }
            // Every single quote is doubled, so O'Neil becomes O''Neil and stays inside its quoted
            // literal.
            return text.Replace("'", "''");
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        private static UserProduct GetModel(System.Data.Common.DbDataReader reader)
        {
            // Returns null for a null or closed reader; otherwise it maps the row the reader is
            // positioned on, so the caller must call Read first.
            if (reader != null && !reader.IsClosed)
            {
                UserProduct model = new UserProduct();
                // A DBNull column is skipped and the property keeps its default value, so a null
                // cpmc in the table stays null on the model.
                if (reader["yhid"] is not DBNull)
                    model.yhid = Convert.ToString(reader["yhid"]);
                if (reader["dwid"] is not DBNull)
                    model.dwid = Convert.ToString(reader["dwid"]);
                if (reader["cpid"] is not DBNull)
                    model.cpid = Convert.ToString(reader["cpid"]);
                if (reader["cpmc"] is not DBNull)
                    model.cpmc = Convert.ToString(reader["cpmc"]);
                if (reader["zt"] is not DBNull)
                    model.zt = Convert.ToByte(reader["zt"]);
                if (reader["last_modified"] is not DBNull)
                    model.last_modified = Convert.ToDateTime(reader["last_modified"]);

                return model;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 方法扩展-DataTable通过使用扩展方法来生成模型列表
        /// </summary>
        public static List<UserProduct> GetModel(DataTable dt)
        {
            // Maps the rows in table order with the same column rules as the reader overload; a
            // table with no rows gives an empty list, not null.
            List<UserProduct> modelList = new List<UserProduct>();
            foreach (DataRow dataRow in dt.Rows)
            {
                UserProduct model = new UserProduct();
                if (dataRow["yhid"] is not DBNull)
                    model.yhid = Convert.ToString(dataRow["yhid"]);
                if (dataRow["dwid"] is not DBNull)
                    model.dwid = Convert.ToString(dataRow["dwid"]);
                if (dataRow["cpid"] is not DBNull)
                    model.cpid = Convert.ToString(dataRow["cpid"]);
                if (dataRow["cpmc"] is not DBNull)
                    model.cpmc = Convert.ToString(dataRow["cpmc"]);
                if (dataRow["zt"] is not DBNull)
                    model.zt = Convert.ToByte(dataRow["zt"]);
                if (dataRow["last_modified"] is not DBNull)
                    model.last_modified = Convert.ToDateTime(dataRow["last_modified"]);

                modelList.Add(model);
            }
            return modelList;
        }
        #endregion  ExtensionMethod

        #region  BasicMethod
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public static UserProduct GetModel(string yhid, string dwid, string cpid)
        {
            UserProduct model = null;
            StringBuilder strSql = new StringBuilder();
            // Matches only rows with zt = 0 on all three keys, so after Delete this method returns
            // null for that key.
            strSql.Append("select * from " + ConfigSetting._US + ".dbo.sj_yw_yhxx_cp where 1 = 1 and zt = 0 and yhid='" + SqlText(yhid) + "' and dwid='" + SqlText(dwid) + "' and cpid='" + SqlText(cpid) + "'");
            using (DbDataReader Reader = DbHelper.ExecuteReader(strSql.ToString()))
            {
                // Only the first matching row is read; if several rows match, the rest are
                // ignored.
                if (Reader.Read())
                {
                    model = GetModel(Reader);
                }
                else
                {
                    model = null;
                }
                Reader.Close();
                Reader.Dispose();
                return model;
            }
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public static List<UserProduct> GetModelFilter(string yhid, string strWhere)
        {
            List<UserProduct> modelList = new List<UserProduct>();
            StringBuilder strSql = new StringBuilder();
            // strWhere is added as raw SQL after the yhid condition, so it must start with its own
            // connector, for example " and cpid='x'". An empty string returns every zt = 0 row for
            // the user. The extra key column copies dwid and is ignored when the rows are mapped.
            strSql.Append("select *,dwid as 'key' from " + ConfigSetting._US + ".dbo.sj_yw_yhxx_cp where 1 = 1 and zt = 0 and yhid='" + SqlText(yhid) + "' " + strWhere);
            DataTable dt = DbHelper.Query(strSql.ToString()).Tables[0];
            dt.Dispose();
            // When nothing matches, the empty list created above is returned, never null.
            if (dt.Rows.Count > 0)
            {
                modelList = GetModel(dt);
            }
            return modelList;
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public static bool Exists(string yhid, string dwid, string cpid)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from " + ConfigSetting._US + ".dbo.sj_yw_yhxx_cp where 1 = 1 and zt = 0 and yhid='" + SqlText(yhid) + "' and dwid='" + SqlText(dwid) + "' and cpid='" + SqlText(cpid) + "'");
            object obj = DbHelper.GetSingle(strSql.ToString());
            // A null scalar counts as not found; otherwise any count above zero, including
            // duplicate rows, gives true.
            if (obj == null)
            {
                return false;
            }
            else
            {
                return (Convert.ToInt32(obj) > 0);
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public static void Add(UserProduct model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(AddSqlForValue(model));
            // Runs the insert directly and does not check whether the row exists; use
            // InsertUpdateSqlForValue when that matters.
            DbHelper.ExecuteSql(strSql.ToString());
        }

        /// <summary>
        /// 增加数据集合
        /// </summary>
        public static void Add(List<UserProduct> List)
        {
            ArrayList List_SQLString = new ArrayList();
            try
            {
                // All insert statements are built before anything runs, then handed to
                // DbHelper.ExecuteSqlTran in one call; an empty list passes an empty ArrayList.
                foreach (UserProduct m in List)
                {
                    List_SQLString.Add(AddSqlForValue(m));
                }
                DbHelper.ExecuteSqlTran(List_SQLString);
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public static void Update(UserProduct model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(UpdateSqlForValue(model));
            // If no zt = 0 row matches the model's keys, the update changes nothing and no error
            // is raised here.
            DbHelper.ExecuteSql(strSql.ToString());
        }

        /// <summary>
        /// 更新数据集合
        /// </summary>
        public static void Update(List<UserProduct> List)
        {
            ArrayList List_SQLString = new ArrayList();
            try
            {
                foreach (UserProduct m in List)
                {
                    // Each model gives one update statement, in list order, and all of them go to
                    // DbHelper.ExecuteSqlTran together.
                    List_SQLString.Add(UpdateSqlForValue(m));
                }
                DbHelper.ExecuteSqlTran(List_SQLString);
            }
            catch (Exception e)
            {
                throw e;
            }
        }


        #region  ExtensionMethod

        /// <summary>
        /// 增加一条数据字段
        /// </summary>
        public static string AddSql(UserProduct model)
        {
            // Returns the statement without running it, so the caller can combine it with other
            // statements in one ExecuteSqlTran batch.
            return AddSqlForValue(model);
        }

        /// <summary>
        /// 增加数据字段集合
        /// </summary>
        public static ArrayList AddSql(List<UserProduct> List)
        {
            // Builds one insert string per model in list order and runs none of them.
            ArrayList List_SQLString = new ArrayList();
            try
            {
                foreach (UserProduct m in List)
                {
                    List_SQLString.Add(AddSqlForValue(m));
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return List_SQLString;

        }

        /// <summary>
        /// 更新一条数据字段
        /// </summary>
        public static string UpdateSql(UserProduct model)
        {
            return UpdateSqlForValue(model);
        }

        /// <summary>
        /// 更新数据字段集合
        /// </summary>
        public static ArrayList UpdateSql(List<UserProduct> List)
        {
            // Builds one update string per model in list order and runs none of them.
            ArrayList List_SQLString = new ArrayList();
            try
            {
                foreach (UserProduct m in List)
                {
                    List_SQLString.Add(UpdateSqlForValue(m));
                }
            }
            catch (Exception e)
            {
                throw e;
            }
            return List_SQLString;
        }

        /// <summary>
        /// 新增/更新一条数据字段
        /// </summary>
        public static string InsertUpdateSqlForValue(UserProduct model)
        {
            // A null model gives an empty string rather than a statement.
            if (model == null) { return string.Empty; }
            StringBuilder strSql = new StringBuilder();
            if (ConfigSetting._providerName == "MySql.Data.MySqlClient")
            {
                // On MySQL the choice between insert and update is made now by reading the
                // database. If the row is added or deleted before the returned statement runs, the
                // choice may no longer fit.
                UserProduct oldModel = UserProductDao.GetModel(model.yhid,model.dwid,model.cpid);
                if (oldModel == null)
                { strSql.Append(AddSqlForValue(model)); }
                else { strSql.Append(UpdateSqlForValue(model)); }
            }
            else
            {
                // On other providers the check runs on the server with IF EXISTS, when the
                // statement runs. Because the check also requires zt = 0, a key that only has a
                // deleted row takes the ELSE branch and gets a new insert.
                strSql.Append("IF EXISTS(SELECT yhid FROM " + ConfigSetting._US + ".dbo.sj_yw_yhxx_cp where 1=1 and zt=0 and yhid='" + SqlText(model.yhid) + "' and dwid='" + SqlText(model.dwid) + "' and cpid='" + SqlText(model.cpid) + "')");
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
        /// 新增/更新一条数据字段集合
        /// </summary>
        public static ArrayList InsertUpdateSqlForValue(List<UserProduct> List)
        {
            ArrayList List_SQLString = new ArrayList();
            // Unlike the single-model overload, there is no null check here, so a null entry
            // throws when its key fields are read.
            foreach (UserProduct m in List)
            {
                StringBuilder strSql = new StringBuilder();
                if (ConfigSetting._providerName == "MySql.Data.MySqlClient")
                {
                    // Each model costs one database read at build time on MySQL, and the result is
                    // fixed when the list is built.
                    UserProduct oldModel = UserProductDao.GetModel(m.yhid,m.dwid,m.cpid);
                    if (oldModel == null)
                    { strSql.Append(AddSqlForValue(m)); }
                    else { strSql.Append(UpdateSqlForValue(m)); }
                    List_SQLString.Add(strSql.ToString());
                }
                else
                {
                    strSql.Append("IF EXISTS(SELECT yhid FROM " + ConfigSetting._US + ".dbo.sj_yw_yhxx_cp where 1=1 and zt=0 and yhid='" + SqlText(m.yhid) + "' and dwid='" + SqlText(m.dwid) + "' and cpid='" + SqlText(m.cpid) + "')");
                    strSql.Append(" BEGIN ");
                    strSql.Append(UpdateSqlForValue(m));
                    strSql.Append(" END");
                    strSql.Append(" ELSE");
                    strSql.Append(" BEGIN ");
                    strSql.Append(AddSqlForValue(m));
                    // The trailing semicolon is trimmed off again below, so each entry ends with
                    // END, the same as the single-model form.
                    strSql.Append(" END;");
                    List_SQLString.Add(strSql.ToString().Trim(';'));
                }

            }
            return List_SQLString;
        }

        #endregion  ExtensionMethod


        /// <summary>
        /// 删除一条数据
        /// </summary>
        public static void Delete(string yhid, string dwid, string cpid)
        {
            // Reads the current zt = 0 row, so an unknown or already deleted key does nothing.
            UserProduct model = UserProductDao.GetModel(yhid, dwid, cpid);
            if (model != null)
            {
                // Setting zt to 1 and then calling Update still matches, because the where clause
                // checks the stored zt, which is still 0.
                model.zt = 1;
                model.last_modified = DateTime.Now;
                UserProductDao.Update(model);
            }
        }

        /// <summary>
        /// 删除集合数据
        /// </summary>
        public static void Delete(List<UserProduct> List)
        {
            ArrayList List_SQLString = new ArrayList();
            try
            {
                // The caller's models are changed in place: after this call each one has zt = 1
                // and a new last_modified. The keys are taken from the models without reading the
                // table.
                foreach (UserProduct m in List)
                {
                    m.zt = 1;
                    m.last_modified = DateTime.Now;
                    List_SQLString.Add(UpdateSql(m));
                }
                // Sends all update statements to DbHelper.ExecuteSqlTran in one call.
                DbHelper.ExecuteSqlTran(List_SQLString);
            }
            catch (Exception e)
            {
                throw e;
            }

        }
        /// <summary>
        /// 写入日志
        /// </summary>
        public static JArray RzWrite(UserProduct model, string status, string rzbz, loginCzy Czy)
        {
            JArray rzMsg = new JArray();
            // The stored zt = 0 row with the model's keys is the old value. If none exists, for a
            // new or deleted row, the returned array is empty.
            var model_old = UserProductDao.GetModel(model.yhid,model.dwid,model.cpid);
            if (model_old != null)
            {
                // The field list and the shared log header are built once per call and reused by
                // every changed field below.
                JArray fileArr = DbWrite.fileArr("sj_yw_yhxx_cp");
                // The header is built whenever a stored row exists, even if no field differs, so
                // it gets a new rzid and time on every such call.
                var RzPubModelMsg = RzPubModel(model, status, rzbz, Czy);
                // The keys were used for the lookup, so these three checks only add an entry when
                // the strings read back differ from the model's.
                if (model.yhid != model_old.yhid)//修改日志记录
                {
                    rzMsg.Add(DbWrite.RzObjWrite("yhid", fileArr, model_old.yhid, model.yhid, RzPubModelMsg, Czy.dwid));
                }
                if (model.dwid != model_old.dwid)//修改日志记录
                {
                    rzMsg.Add(DbWrite.RzObjWrite("dwid", fileArr, model_old.dwid, model.dwid, RzPubModelMsg, Czy.dwid));
                }
                if (model.cpid != model_old.cpid)//修改日志记录
                {
                    rzMsg.Add(DbWrite.RzObjWrite("cpid", fileArr, model_old.cpid, model.cpid, RzPubModelMsg, Czy.dwid));
                }
                if (model.cpmc != model_old.cpmc)//修改日志记录
                {
                    rzMsg.Add(DbWrite.RzObjWrite("cpmc", fileArr, model_old.cpmc, model.cpmc, RzPubModelMsg, Czy.dwid));
                }
                if (model.zt != model_old.zt)//修改日志记录
                {
                    rzMsg.Add(DbWrite.RzObjWrite("zt", fileArr, model_old.zt, model.zt, RzPubModelMsg, Czy.dwid));
                }
                // last_modified is compared exactly, so any change in the timestamp adds a log
                // entry.
                if (model.last_modified != model_old.last_modified)//修改日志记录
                {
                    rzMsg.Add(DbWrite.RzObjWrite("last_modified", fileArr, model_old.last_modified, model.last_modified, RzPubModelMsg, Czy.dwid));
                }
            }
            // If this runs after the change is saved, the stored row already equals the model and
            // nothing is logged.
            return rzMsg;
        }
        /// <summary>
        /// 写入集合日志
        /// </summary>
        public static JArray RzWriteList(List<UserProduct> models, string status, string rzbz, loginCzy Czy)
        {
            JArray rzMsg = new JArray();
            // Each model is looked up and compared separately, so a list of n models costs n
            // reads.
            foreach (UserProduct model in models)
            {
                var rzm = RzWrite(model, status, rzbz, Czy);
                // JArray.Merge adds the entries by default, so the result keeps list order and
                // then field order.
                rzMsg.Merge(rzm);
            }
            return rzMsg;
        }
        #region 私有方法
        /// <summary>
        /// 写日志实体模型
        /// </summary>
        private static JObject RzPubModel(UserProduct model, string status, string rzbz, loginCzy Czy)
        {
            // The field list here is requested with a second argument, unlike in RzWrite, and goes
            // to DbWrite.fileWrite together with the serialized model.
            JArray fileArr = DbWrite.fileArr("sj_yw_yhxx_cp", "1");
            // The model is serialized with default Json.NET settings, so fileWrite receives its
            // public properties as JSON properties.
            var jo_model = JObject.Parse(JsonConvert.SerializeObject(model));
            //写入日志
            JObject rzModel = new JObject();
            rzModel.Add("yhid", Czy.yhid);
            // A new GUID without hyphens (format N) identifies this header, and every field entry
            // from one RzWrite call shares it.
            rzModel.Add("rzid", Guid.NewGuid().ToString("N"));
            rzModel.Add("czyid", Czy.czyid);
            rzModel.Add("czyxm", Czy.xm);
            rzModel.Add("rq", DateTime.Now);
            // An empty or null status becomes edit; an empty or null rzbz falls back to the
            // default text.
            rzModel.Add("status", string.IsNullOrEmpty(status) ? "edit" : status);
            rzModel.Add("rzbz", string.IsNullOrEmpty(rzbz) ? "数据变更" : rzbz);
            rzModel.Add("tbname", "sj_yw_yhxx_cp");
            DbWrite.fileWrite(rzModel, jo_model, fileArr);
            return rzModel;
        }
        #endregion
        #endregion  BasicMethod
    }
}
