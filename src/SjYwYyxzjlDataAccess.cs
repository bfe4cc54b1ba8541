/*
 * Builds SQL text for the sj_yw_yyxzjl table, runs it through DBCore.DbHelper, and maps result
 * rows back into sj_yw_yyxzjl models. Each lookup, update and existence check matches only rows
 * with zt = 0. Delete does not remove rows; it sets zt to 1 and writes that through the normal
 * update path. The insert and update builders feed the execute methods, the SQL-returning methods
 * and the provider-dependent insert-or-update builders. RzWrite compares a model with the stored
 * active row and returns one JSON log entry per changed field, so it must run before the change is
 * saved. Every statement is prefixed with DBCore.ConfigSetting._US as the database name.
 */
using CoreModels;
using db;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using OtherHelper;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace DbSql
{
    public class SjYwYyxzjlDataAccess
    {
        public SjYwYyxzjlDataAccess() { }

        //单引号转义
        private static string EscapeSql(string value)
        {
            // A null input stays null; each single quote is doubled, so a'b becomes a''b and stays
            // one literal inside the quoted SQL strings built below.
            return value?.Replace("'", "''");
        }

        //insert语句
        private static string AddSqlForValue(sj_yw_yyxzjl model)
        {
            // The column list and the value list must keep the same order, because the values are
            // matched to the nine columns by position.
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("insert into " + DBCore.ConfigSetting._US + ".dbo.sj_yw_yyxzjl(");
            strSql.Append("yhid,xzid,sjid,xzrq,xzr,xzrid,bz,zt,last_modified");
            strSql.Append(")");
            strSql.Append(" values(");
            strSql.Append(SetFieldValue.GetStringFieldValue(model.yhid));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.xzid));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.sjid));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.xzrq));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.xzr));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.xzrid));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.bz));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.zt));
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.last_modified));
            strSql.Append(")");
            return strSql.ToString();
        }

        //update语句
        private static string UpdateSqlForValue(sj_yw_yyxzjl model)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            // The SET list leaves out yhid and xzid, so an update can never change the key it
            // matches on.
            strSql.Append("update " + DBCore.ConfigSetting._US + ".dbo.sj_yw_yyxzjl set ");
            strSql.Append("sjid = " + SetFieldValue.GetStringFieldValue(model.sjid));
            strSql.Append(",xzrq = " + SetFieldValue.GetStringFieldValue(model.xzrq));
            strSql.Append(",xzr = " + SetFieldValue.GetStringFieldValue(model.xzr));
            strSql.Append(",xzrid = " + SetFieldValue.GetStringFieldValue(model.xzrid));
            strSql.Append(",bz = " + SetFieldValue.GetStringFieldValue(model.bz));
            strSql.Append(",zt = " + SetFieldValue.GetStringFieldValue(model.zt));
            strSql.Append(",last_modified = " + SetFieldValue.GetStringFieldValue(model.last_modified));

            // The literal zt = 0, not model.zt, is what the update matches on. A soft-deleted row
            // is never updated, while Delete can still pass a model with zt = 1 and flip the
            // active row.
            strSql.Append(" where 1=1 and zt= 0");
            strSql.Append(" and yhid=" + SetFieldValue.GetStringFieldValue(model.yhid));
            strSql.Append(" and xzid=" + SetFieldValue.GetStringFieldValue(model.xzid));
            return strSql.ToString();
        }

        //得到一个对象实体，从DbDataReader
        private static sj_yw_yyxzjl GetModel(DbDataReader reader)
        {
            // The caller must already have called Read; a null or closed reader yields null
            // instead of a model.
            if (reader != null && !reader.IsClosed)
            {
                sj_yw_yyxzjl model = new sj_yw_yyxzjl();

                // A DBNull column leaves the model's default value in place, and a column missing
                // from the result makes the indexer throw.
                if (!(reader["yhid"] is DBNull)) model.yhid = Convert.ToString(reader["yhid"]);
                if (!(reader["xzid"] is DBNull)) model.xzid = Convert.ToString(reader["xzid"]);
                if (!(reader["sjid"] is DBNull)) model.sjid = Convert.ToString(reader["sjid"]);
                if (!(reader["xzrq"] is DBNull)) model.xzrq = Convert.ToDateTime(reader["xzrq"]);
                if (!(reader["xzr"] is DBNull)) model.xzr = Convert.ToString(reader["xzr"]);
                if (!(reader["xzrid"] is DBNull)) model.xzrid = Convert.ToString(reader["xzrid"]);
                if (!(reader["bz"] is DBNull)) model.bz = Convert.ToString(reader["bz"]);
                if (!(reader["zt"] is DBNull)) model.zt = Convert.ToByte(reader["zt"]);
                if (!(reader["last_modified"] is DBNull)) model.last_modified = Convert.ToDateTime(reader["last_modified"]);
                return model;
            }
            else
            {
                return null;
            }
        }

        //得到一个对象实体，从DataTable
        public static List<sj_yw_yyxzjl> GetModel(System.Data.DataTable dt)
        {
            // Returns one model per row in table order; an empty table gives an empty list, never
            // null.
            List<sj_yw_yyxzjl> ModelList = new List<sj_yw_yyxzjl>();
            foreach (DataRow dr in dt.Rows)
            {
                sj_yw_yyxzjl model = new sj_yw_yyxzjl();

                if (!(dr["yhid"] is DBNull)) model.yhid = Convert.ToString(dr["yhid"]);
                if (!(dr["xzid"] is DBNull)) model.xzid = Convert.ToString(dr["xzid"]);
                if (!(dr["sjid"] is DBNull)) model.sjid = Convert.ToString(dr["sjid"]);
                if (!(dr["xzrq"] is DBNull)) model.xzrq = Convert.ToDateTime(dr["xzrq"]);
                if (!(dr["xzr"] is DBNull)) model.xzr = Convert.ToString(dr["xzr"]);
                if (!(dr["xzrid"] is DBNull)) model.xzrid = Convert.ToString(dr["xzrid"]);
                if (!(dr["bz"] is DBNull)) model.bz = Convert.ToString(dr["bz"]);
                if (!(dr["zt"] is DBNull)) model.zt = Convert.ToByte(dr["zt"]);
                if (!(dr["last_modified"] is DBNull)) model.last_modified = Convert.ToDateTime(dr["last_modified"]);
                ModelList.Add(model);
            }
            return ModelList;
        }

        //根据主键获取数据实体
        public static sj_yw_yyxzjl GetModel(string yhid, string xzid)
        {
            // Only active rows (zt = 0) are found, so a soft-deleted key looks absent to every
            // caller of this method.
            string sql = "select * from " + DBCore.ConfigSetting._US + ".dbo.sj_yw_yyxzjl where 1 = 1 and zt = 0";
            sql += " and yhid='" + EscapeSql(yhid) + "' and xzid='" + EscapeSql(xzid) + "'";
            sj_yw_yyxzjl model;
            DbDataReader reader = DBCore.DbHelper.ExecuteReader(sql);
            // Only the first matching row is mapped; any further rows with the same key are
            // ignored.
            if (reader.Read())
            {
                model = GetModel(reader);
            }
            else
            {
                model = null;
            }
            // The reader is closed on both paths before returning, and the model has already been
            // copied out of it.
            reader.Close();
            reader.Dispose();
            return model;
        }

        //根据过滤条件，获取实体
        public static List<sj_yw_yyxzjl> GetModelFilter(string yhid, string strWhere)
        {
            List<sj_yw_yyxzjl> List = new List<sj_yw_yyxzjl>();
            // strWhere is appended after the yhid clause exactly as given, so it must be empty or
            // start with a connector such as " and ...".
            string sql = "select *,xzid as 'key' from " + DBCore.ConfigSetting._US + ".dbo.sj_yw_yyxzjl where 1 = 1 and zt = 0 and yhid='" + EscapeSql(yhid) + "' " + strWhere + "";
            DataTable dt = DBCore.DbHelper.Query(sql).Tables[0];
            dt.Dispose();
            // With no rows, the empty list created above is returned rather than null.
            if (dt.Rows.Count > 0)
            {
                List = GetModel(dt);
            }
            return List;
        }

        //根据主键判断数据是否已经存在
        public static bool Exists(string yhid, string xzid)
        {
            string sql = "select count(1) from " + DBCore.ConfigSetting._US + ".dbo.sj_yw_yyxzjl where 1 = 1 and zt = 0";
            sql += " and yhid='" + EscapeSql(yhid) + "' and xzid='" + EscapeSql(xzid) + "'";
            // A null scalar counts as not found; otherwise any count above zero means an active
            // row with this key exists.
            object obj = DBCore.DbHelper.GetSingle(sql);
            if (obj == null)
            {
                return false;
            }
            return (Convert.ToInt32(obj) > 0);
        }

        //执行单条添加sql语句
        public static void Add(sj_yw_yyxzjl model)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append(AddSqlForValue(model));
            DBCore.DbHelper.ExecuteSql(strSql.ToString());
        }

        //批量执行添加sql语句
        public static void Add(List<sj_yw_yyxzjl> List)
        {
            // Every insert is built first and then the whole list goes to ExecuteSqlTran in a
            // single call; an empty input list still passes an empty list.
            System.Collections.ArrayList ArrayListSQL = new System.Collections.ArrayList();
            try
            {
                foreach (sj_yw_yyxzjl model in List)
                {
                    ArrayListSQL.Add(AddSqlForValue(model));
                }
                DBCore.DbHelper.ExecuteSqlTran(ArrayListSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //执行单条更新sql语句
        public static void Update(sj_yw_yyxzjl model)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append(UpdateSqlForValue(model));
            DBCore.DbHelper.ExecuteSql(strSql.ToString());
        }

        //批量执行更新sql语句
        public static void Update(List<sj_yw_yyxzjl> List)
        {
            // Each model becomes one UPDATE keyed on its own yhid and xzid, and all of them go to
            // ExecuteSqlTran in a single call.
            System.Collections.ArrayList ArrayListSQL = new System.Collections.ArrayList();
            try
            {
                foreach (sj_yw_yyxzjl model in List)
                {
                    ArrayListSQL.Add(UpdateSqlForValue(model));
                }
                DBCore.DbHelper.ExecuteSqlTran(ArrayListSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //返回添加sql语句
        public static string AddSql(sj_yw_yyxzjl model)
        {
            // Returns the statement without running it, so a caller can put it into its own batch.
            return AddSqlForValue(model);
        }

        //返回添加sql语句
        public static System.Collections.ArrayList AddSql(List<sj_yw_yyxzjl> List)
        {
            // Builds one insert string per model in list order, without executing anything.
            System.Collections.ArrayList ArrayListSQL = new System.Collections.ArrayList();
            try
            {
                foreach (sj_yw_yyxzjl model in List)
                {

                    ArrayListSQL.Add(AddSqlForValue(model));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ArrayListSQL;
        }

        //返回更新sql语句
        public static string UpdateSql(sj_yw_yyxzjl model)
        {
            // Returns the update text without running it; like the executed update, it only
            // touches a row while that row has zt = 0.
            return UpdateSqlForValue(model);
        }

        //返回更新sql语句
        public static System.Collections.ArrayList UpdateSql(List<sj_yw_yyxzjl> List)
        {
            // Builds one update string per model in list order, without executing anything.
            System.Collections.ArrayList ArrayListSQL = new System.Collections.ArrayList();
            try
            {
                foreach (sj_yw_yyxzjl model in List)
                {
                    ArrayListSQL.Add(UpdateSqlForValue(model));
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return ArrayListSQL;
        }

        //返回添加更新sql语句
        public static string InsertUpdateSqlForValue(sj_yw_yyxzjl model)
        {

            // A null model yields an empty string, not an exception.
            if (model == null) return string.Empty;
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            // With the MySQL provider, the choice is made now by reading the table, so the result
            // is fixed when the string is built. If the row is later soft-deleted before the
            // update runs, that update matches nothing.
            if (DBCore.ConfigSetting._providerName == "MySql.Data.MySqlClient")
            {
                sj_yw_yyxzjl mod = SjYwYyxzjlDataAccess.GetModel(model.yhid, model.xzid);
                if (mod == null)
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
                // On other providers the check runs on the server at execution time: IF EXISTS
                // (active row) BEGIN update END ELSE BEGIN insert END.
                strSql.Append("IF EXISTS(SELECT yhid FROM " + DBCore.ConfigSetting._US + ".dbo.sj_yw_yyxzjl where 1=1 and zt=0 and yhid='" + EscapeSql(model.yhid) + "' and xzid='" + EscapeSql(model.xzid) + "')");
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

        //返回添加更新sql语句
        public static System.Collections.ArrayList InsertUpdateSqlForValue(List<sj_yw_yyxzjl> List)
        {
            System.Collections.ArrayList ArrayListSQL = new System.Collections.ArrayList();
            foreach (sj_yw_yyxzjl model in List)
            {
                System.Text.StringBuilder strSql = new System.Text.StringBuilder();
                // On the MySQL path this runs one lookup query per model while the list is being
                // built.
                if (DBCore.ConfigSetting._providerName == "MySql.Data.MySqlClient")
                {
                    sj_yw_yyxzjl mod = SjYwYyxzjlDataAccess.GetModel(model.yhid, model.xzid);
                    if (mod == null)
                    {
                        strSql.Append(AddSqlForValue(model));
                    }
                    else
                    {
                        strSql.Append(UpdateSqlForValue(model));
                    }
                    ArrayListSQL.Add(strSql.ToString());
                }
                else
                {
                    strSql.Append("IF EXISTS(SELECT yhid FROM " + DBCore.ConfigSetting._US + ".dbo.sj_yw_yyxzjl where 1=1 and zt=0 and yhid='" + EscapeSql(model.yhid) + "' and xzid='" + EscapeSql(model.xzid) + "')");
                    strSql.Append(" BEGIN ");
                    strSql.Append(UpdateSqlForValue(model));
                    strSql.Append(" END");
                    strSql.Append(" ELSE");
                    strSql.Append(" BEGIN ");
                    strSql.Append(AddSqlForValue(model));
                    // The statement ends in " END;", and Trim(';') strips only the trailing
                    // semicolon, so each stored string ends in " END" like the single-model
                    // version.
                    strSql.Append(" END;");
                    ArrayListSQL.Add(strSql.ToString().Trim(';'));
                }
            }
            return ArrayListSQL;
        }

        //假删除sql语句
        public static void Delete(string yhid, string xzid)
        {
            // If no active row exists, which includes one that is already deleted, nothing
            // happens.
            sj_yw_yyxzjl model = GetModel(yhid, xzid);
            if (model != null)
            {
                // Marks the row deleted and stamps the time, then reuses Update, whose WHERE
                // clause still matches because it tests for zt = 0 literally.
                model.zt = 1;
                model.last_modified = DateTime.Now;
                Update(model);
            }
        }

        //假删除sql语句
        public static void Delete(List<sj_yw_yyxzjl> List)
        {
            System.Collections.ArrayList ArrayListSQL = new System.Collections.ArrayList();
            try
            {
                // The caller's model objects are changed in place: after this call each has zt = 1
                // and a new last_modified.
                foreach (sj_yw_yyxzjl model in List)
                {
                    model.zt = 1;
                    model.last_modified = DateTime.Now;
                    ArrayListSQL.Add(UpdateSql(model));
                }
                DBCore.DbHelper.ExecuteSqlTran(ArrayListSQL);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        //事件日志记录语句
        public static JArray RzWrite(sj_yw_yyxzjl model, string status, string rzbz, loginCzy Czy)
        {
            JArray arr = new JArray();
            // Compares against the stored active row. If none exists (a new or deleted key), the
            // result is an empty array, and after the change has been saved the two models no
            // longer differ.
            sj_yw_yyxzjl oldModel = GetModel(model.yhid, model.xzid);
            if (oldModel != null)
            {
                JArray fileArr = DBCore.DbWrite.fileArr("sj_yw_yyxzjl");
                // The shared log header is built once per model and passed to every field entry
                // below.
                JObject pub = RzPubModel(model, status, rzbz, Czy);
                if (model.yhid != oldModel.yhid)
                {
                    // Each differing field adds one entry carrying its name, the old value and the
                    // new value; for example, a changed bz and a newer last_modified give two
                    // entries.
                    arr.Add(DBCore.DbWrite.RzObjWrite("yhid", fileArr, oldModel.yhid, model.yhid, pub, Czy.dwid));
                }
                if (model.xzid != oldModel.xzid)
                {
                    arr.Add(DBCore.DbWrite.RzObjWrite("xzid", fileArr, oldModel.xzid, model.xzid, pub, Czy.dwid));
                }
                if (model.sjid != oldModel.sjid)
                {
                    arr.Add(DBCore.DbWrite.RzObjWrite("sjid", fileArr, oldModel.sjid, model.sjid, pub, Czy.dwid));
                }
                if (model.xzrq != oldModel.xzrq)
                {
                    arr.Add(DBCore.DbWrite.RzObjWrite("xzrq", fileArr, oldModel.xzrq, model.xzrq, pub, Czy.dwid));
                }
                if (model.xzr != oldModel.xzr)
                {
                    arr.Add(DBCore.DbWrite.RzObjWrite("xzr", fileArr, oldModel.xzr, model.xzr, pub, Czy.dwid));
                }
                if (model.xzrid != oldModel.xzrid)
                {
                    arr.Add(DBCore.DbWrite.RzObjWrite("xzrid", fileArr, oldModel.xzrid, model.xzrid, pub, Czy.dwid));
                }
                if (model.bz != oldModel.bz)
                {
                    arr.Add(DBCore.DbWrite.RzObjWrite("bz", fileArr, oldModel.bz, model.bz, pub, Czy.dwid));
                }
                if (model.zt != oldModel.zt)
                {
                    // A model prepared by Delete, with zt = 1, logs here as a change from 0 to 1,
                    // as long as RzWrite runs before the update.
                    arr.Add(DBCore.DbWrite.RzObjWrite("zt", fileArr, oldModel.zt, model.zt, pub, Czy.dwid));
                }
                if (model.last_modified != oldModel.last_modified)
                {
                    arr.Add(DBCore.DbWrite.RzObjWrite("last_modified", fileArr, oldModel.last_modified, model.last_modified, pub, Czy.dwid));
                }
            }
            return arr;
        }

        //事件日志批量记录语句
        public static JArray RzWriteList(List<sj_yw_yyxzjl> models, string status, string rzbz, loginCzy Czy)
        {
            // Merge with default settings appends each model's entries, so the result is all
            // entries in model order.
            JArray arr = new JArray();
            foreach (sj_yw_yyxzjl model in models)
            {
                JArray modelRzArr = RzWrite(model, status, rzbz, Czy);
                arr.Merge(modelRzArr);
            }
            return arr;
        }

        //log主记录
        private static JObject RzPubModel(sj_yw_yyxzjl model, string status, string rzbz, loginCzy Czy)
        {
            JArray fileArr = DBCore.DbWrite.fileArr("sj_yw_yyxzjl", "1");
            // The whole model is serialized to JSON so fileWrite can take values from it together
            // with the header and the field list.
            JObject jVal = JObject.Parse(JsonConvert.SerializeObject(model));
            // An empty status becomes "edit" and an empty rzbz becomes "数据变更". rzid is a fresh
            // GUID in "N" format, which is 32 hex digits with no hyphens, and rq is local time.
            JObject pub = new JObject
            {
                { "yhid", Czy.yhid },
                { "rzid", Guid.NewGuid().ToString("N") },
                { "czyid", Czy.czyid },
                { "czyxm", Czy.xm },
                { "rq", DateTime.Now },
                { "status", string.IsNullOrEmpty(status)?"edit":status },
                { "rzbz", string.IsNullOrEmpty(rzbz) ? "数据变更" : rzbz },
                { "tbname", "sj_yw_yyxzjl" }
            };
            DBCore.DbWrite.fileWrite(pub, jVal, fileArr);
            return pub;
        }
    }
}
