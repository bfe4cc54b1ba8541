/*
 * Reads and writes rows of the dm_zsk table as db.KnowledgeItem objects by building SQL text
 * through string concatenation and passing it to DbHelper. Private builders (AddSqlForValue,
 * UpdateSqlForValue) produce insert and update statements. Public methods either run them, singly
 * or as one batch through DbHelper.ExecuteSqlTran, or return the text so callers can batch it with
 * other statements. Rows count as live only while zt = 0: every read, the existence check and the
 * update's WHERE filter on it, and Delete soft-deletes by setting zt to 1 through an update. The
 * audit helpers read the stored row and compare it field by field with the incoming model, so they
 * must run before the matching update executes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using DBCore;
using System.Runtime.CompilerServices;
using OtherHelper;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using CoreModels;

namespace DbSql
{
    /// <summary>
    /// 数据库表dm_zsk的操作集合
    /// </summary>
    public class KnowledgeItemRepository
    {
        /// <summary>
        /// Every member of the class is static and the instance holds no state, so constructing it
        /// has no effect.
        /// </summary>
        public KnowledgeItemRepository()
        { }
        #region  sql代码 

        /// <summary>
        /// 转义sql字符串中的特殊字符
        /// </summary>
        private static string SqlText(string value)
        {
            // A null input becomes an empty string, so a null key is searched for as '' and not as
            // SQL NULL.
            if (value == null)
            {
                return string.Empty;
            }
            string text = value;
            // The provider name is compared as an exact, case-sensitive string, so any other
            // provider value takes the non-MySQL path.
            if (DBCore.ConfigSetting._providerName == "MySql.Data.MySqlClient")
            {
                // MySQL treats a backslash inside a string literal as an escape character, so each
                // backslash is doubled first; e.g. a\b becomes a\\b.
                text = text.Replace("\\", "\\\\");
            }
            // Doubling single quotes keeps the value inside the surrounding '...' literal; e.g.
            // O'Brien becomes O''Brien, and on MySQL a'\ becomes a''\\.
            return text.Replace("'", "''");
        }

        /// <summary>
        /// 增加一条数据的sql代码
        /// </summary>
        private static string AddSqlForValue(db.KnowledgeItem model)
        {
            // Builds one INSERT for all 31 columns of dm_zsk.
            StringBuilder strSql = new StringBuilder();
            // ConfigSetting._HT is prefixed to .dbo.dm_zsk as the first part of a three-part table
            // name, the same as in every other statement here.
            strSql.Append("insert into " + ConfigSetting._HT + ".dbo.dm_zsk(");
            // The column order here must match the order of the appended values below; adding or
            // removing a column means changing both lists in step.
            strSql.Append("yhid,zsid,title,description,xh,groupid,groupname,code,badge,liststyle,viewimgurl,keywords,author,tags,tags_id,tags_pid,publistime,xqph,wzzl,ydsc,sjph,sfyc,yc_author,ty,dwid,bz,zt,cjrq,cjr,cjrid,last_modified");
            strSql.Append(")");
            strSql.Append(" values(");
            // No quotes are added in this method, so the literal written for each value, and how a
            // null is written, come entirely from what SetFieldValue.GetStringFieldValue returns.
            strSql.Append("" + SetFieldValue.GetStringFieldValue(model.yhid) + "");
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.zsid) + "");
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.title) + "");
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.description) + "");
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.xh) + "");
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.groupid) + "");
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.groupname) + "");
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.code) + "");
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.badge) + "");
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.liststyle) + "");
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.viewimgurl) + "");
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.keywords) + "");
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.author) + "");
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.tags) + "");
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.tags_id) + "");
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.tags_pid) + "");
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.publistime) + "");
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.xqph) + "");
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.wzzl) + "");
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.ydsc) + "");
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.sjph) + "");
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.sfyc) + "");
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.yc_author) + "");
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.ty) + "");
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.dwid) + "");
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.bz) + "");
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.zt) + "");
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.cjrq) + "");
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.cjr) + "");
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.cjrid) + "");
            strSql.Append("," + SetFieldValue.GetStringFieldValue(model.last_modified) + "");
            strSql.Append(")");
            return strSql.ToString();
        }
        /// <summary>
        /// 更新一条数据的sql代码
        /// </summary>
        private static string UpdateSqlForValue(db.KnowledgeItem model)
        {
            // Builds an UPDATE that rewrites every non-key column of one row with the model's
            // values, including zt, cjrq and cjr, so fields the caller did not load are written
            // back as they are on the model.
            StringBuilder strSql = new StringBuilder();
            // yhid and zsid are not in the SET list, so this statement can never change a row's
            // keys.
            strSql.Append("update " + ConfigSetting._HT + ".dbo.dm_zsk set ");
            strSql.Append("title = " + SetFieldValue.GetStringFieldValue(model.title) + "");
            strSql.Append(",description = " + SetFieldValue.GetStringFieldValue(model.description) + "");
            strSql.Append(",xh = " + SetFieldValue.GetStringFieldValue(model.xh) + "");
            strSql.Append(",groupid = " + SetFieldValue.GetStringFieldValue(model.groupid) + "");
            strSql.Append(",groupname = " + SetFieldValue.GetStringFieldValue(model.groupname) + "");
            strSql.Append(",code = " + SetFieldValue.GetStringFieldValue(model.code) + "");
            strSql.Append(",badge = " + SetFieldValue.GetStringFieldValue(model.badge) + "");
            strSql.Append(",liststyle = " + SetFieldValue.GetStringFieldValue(model.liststyle) + "");
            strSql.Append(",viewimgurl = " + SetFieldValue.GetStringFieldValue(model.viewimgurl) + "");
            strSql.Append(",keywords = " + SetFieldValue.GetStringFieldValue(model.keywords) + "");
            strSql.Append(",author = " + SetFieldValue.GetStringFieldValue(model.author) + "");
            strSql.Append(",tags = " + SetFieldValue.GetStringFieldValue(model.tags) + "");
            strSql.Append(",tags_id = " + SetFieldValue.GetStringFieldValue(model.tags_id) + "");
            strSql.Append(",tags_pid = " + SetFieldValue.GetStringFieldValue(model.tags_pid) + "");
            strSql.Append(",publistime = " + SetFieldValue.GetStringFieldValue(model.publistime) + "");
            strSql.Append(",xqph = " + SetFieldValue.GetStringFieldValue(model.xqph) + "");
            strSql.Append(",wzzl = " + SetFieldValue.GetStringFieldValue(model.wzzl) + "");
            strSql.Append(",ydsc = " + SetFieldValue.GetStringFieldValue(model.ydsc) + "");
            strSql.Append(",sjph = " + SetFieldValue.GetStringFieldValue(model.sjph) + "");
            strSql.Append(",sfyc = " + SetFieldValue.GetStringFieldValue(model.sfyc) + "");
            strSql.Append(",yc_author = " + SetFieldValue.GetStringFieldValue(model.yc_author) + "");
            strSql.Append(",ty = " + SetFieldValue.GetStringFieldValue(model.ty) + "");
            strSql.Append(",dwid = " + SetFieldValue.GetStringFieldValue(model.dwid) + "");
            strSql.Append(",bz = " + SetFieldValue.GetStringFieldValue(model.bz) + "");
            strSql.Append(",zt = " + SetFieldValue.GetStringFieldValue(model.zt) + "");
            strSql.Append(",cjrq = " + SetFieldValue.GetStringFieldValue(model.cjrq) + "");
            strSql.Append(",cjr = " + SetFieldValue.GetStringFieldValue(model.cjr) + "");
            strSql.Append(",cjrid = " + SetFieldValue.GetStringFieldValue(model.cjrid) + "");
            strSql.Append(",last_modified = " + SetFieldValue.GetStringFieldValue(model.last_modified) + "");
            // The zt = 0 condition matches only live rows. Delete relies on this: it sets zt to 1
            // on the model, and the WHERE still matches because the stored zt is 0. After that,
            // further updates to the row match nothing and do not fail.
            strSql.Append(" where 1=1 and zt= 0 and yhid=" + SetFieldValue.GetStringFieldValue(model.yhid) + " and zsid=" + SetFieldValue.GetStringFieldValue(model.zsid) + "");
            return strSql.ToString();
        }
        #endregion

        #region  GetModel

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        private static db.KnowledgeItem GetModel(DbDataReader reader)
        {
            // The caller must already have called Read() so the reader sits on a row; a null or
            // closed reader yields null.
            if (reader != null && !reader.IsClosed)
            {

                // Columns are read by name, so the result set must contain every column listed
                // below; a missing one makes the reader's indexer throw.
                db.KnowledgeItem model = new db.KnowledgeItem();
                // A DBNull column leaves the property at whatever default KnowledgeItem gives it,
                // so null in the database and an unset property look the same.
                if (!(reader["yhid"] is DBNull)) model.yhid = Convert.ToString(reader["yhid"]);
                if (!(reader["zsid"] is DBNull)) model.zsid = Convert.ToString(reader["zsid"]);
                if (!(reader["title"] is DBNull)) model.title = Convert.ToString(reader["title"]);
                if (!(reader["description"] is DBNull)) model.description = Convert.ToString(reader["description"]);
                // Convert.ToInt32 throws if the stored value cannot be converted, so a bad xh
                // aborts the whole read.
                if (!(reader["xh"] is DBNull)) model.xh = Convert.ToInt32(reader["xh"]);
                if (!(reader["groupid"] is DBNull)) model.groupid = Convert.ToString(reader["groupid"]);
                if (!(reader["groupname"] is DBNull)) model.groupname = Convert.ToString(reader["groupname"]);
                if (!(reader["code"] is DBNull)) model.code = Convert.ToString(reader["code"]);
                if (!(reader["badge"] is DBNull)) model.badge = Convert.ToString(reader["badge"]);
                if (!(reader["liststyle"] is DBNull)) model.liststyle = Convert.ToString(reader["liststyle"]);
                if (!(reader["viewimgurl"] is DBNull)) model.viewimgurl = Convert.ToString(reader["viewimgurl"]);
                if (!(reader["keywords"] is DBNull)) model.keywords = Convert.ToString(reader["keywords"]);
                if (!(reader["author"] is DBNull)) model.author = Convert.ToString(reader["author"]);
                if (!(reader["tags"] is DBNull)) model.tags = Convert.ToString(reader["tags"]);
                if (!(reader["tags_id"] is DBNull)) model.tags_id = Convert.ToString(reader["tags_id"]);
                if (!(reader["tags_pid"] is DBNull)) model.tags_pid = Convert.ToString(reader["tags_pid"]);
                if (!(reader["publistime"] is DBNull)) model.publistime = Convert.ToDateTime(reader["publistime"]);
                if (!(reader["xqph"] is DBNull)) model.xqph = Convert.ToString(reader["xqph"]);
                if (!(reader["wzzl"] is DBNull)) model.wzzl = Convert.ToDecimal(reader["wzzl"]);
                if (!(reader["ydsc"] is DBNull)) model.ydsc = Convert.ToDecimal(reader["ydsc"]);
                if (!(reader["sjph"] is DBNull)) model.sjph = Convert.ToInt32(reader["sjph"]);
                // Convert.ToBoolean accepts a bool or a number; e.g. a numeric 1 from a MySQL
                // tinyint becomes true and 0 becomes false.
                if (!(reader["sfyc"] is DBNull)) model.sfyc = Convert.ToBoolean(reader["sfyc"]);
                if (!(reader["yc_author"] is DBNull)) model.yc_author = Convert.ToString(reader["yc_author"]);
                if (!(reader["ty"] is DBNull)) model.ty = Convert.ToBoolean(reader["ty"]);
                if (!(reader["dwid"] is DBNull)) model.dwid = Convert.ToString(reader["dwid"]);
                if (!(reader["bz"] is DBNull)) model.bz = Convert.ToString(reader["bz"]);
                // zt is read as a byte, so a stored value above 255 makes Convert.ToByte throw an
                // OverflowException.
                if (!(reader["zt"] is DBNull)) model.zt = Convert.ToByte(reader["zt"]);
                if (!(reader["cjrq"] is DBNull)) model.cjrq = Convert.ToDateTime(reader["cjrq"]);
                if (!(reader["cjr"] is DBNull)) model.cjr = Convert.ToString(reader["cjr"]);
                if (!(reader["cjrid"] is DBNull)) model.cjrid = Convert.ToString(reader["cjrid"]);
                if (!(reader["last_modified"] is DBNull)) model.last_modified = Convert.ToDateTime(reader["last_modified"]);
                return model;
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// 从DataTable转为实体model
        /// </summary>
        public static List<db.KnowledgeItem> GetModel(DataTable dt)
        {
            // An empty table gives an empty list, never null.
            List<db.KnowledgeItem> modelList = new List<db.KnowledgeItem>();
            foreach (DataRow row in dt.Rows)
            {
                db.KnowledgeItem model = new db.KnowledgeItem();
                if (!(row["yhid"] is DBNull)) model.yhid = Convert.ToString(row["yhid"]);
                if (!(row["zsid"] is DBNull)) model.zsid = Convert.ToString(row["zsid"]);
                if (!(row["title"] is DBNull)) model.title = Convert.ToString(row["title"]);
                if (!(row["description"] is DBNull)) model.description = Convert.ToString(row["description"]);
                if (!(row["xh"] is DBNull)) model.xh = Convert.ToInt32(row["xh"]);
                if (!(row["groupid"] is DBNull)) model.groupid = Convert.ToString(row["groupid"]);
                if (!(row["groupname"] is DBNull)) model.groupname = Convert.ToString(row["groupname"]);
                if (!(row["code"] is DBNull)) model.code = Convert.ToString(row["code"]);
                if (!(row["badge"] is DBNull)) model.badge = Convert.ToString(row["badge"]);
                if (!(row["liststyle"] is DBNull)) model.liststyle = Convert.ToString(row["liststyle"]);
                if (!(row["viewimgurl"] is DBNull)) model.viewimgurl = Convert.ToString(row["viewimgurl"]);
                if (!(row["keywords"] is DBNull)) model.keywords = Convert.ToString(row["keywords"]);
                if (!(row["author"] is DBNull)) model.author = Convert.ToString(row["author"]);
                if (!(row["tags"] is DBNull)) model.tags = Convert.ToString(row["tags"]);
                if (!(row["tags_id"] is DBNull)) model.tags_id = Convert.ToString(row["tags_id"]);
                if (!(row["tags_pid"] is DBNull)) model.tags_pid = Convert.ToString(row["tags_pid"]);
                if (!(row["publistime"] is DBNull)) model.publistime = Convert.ToDateTime(row["publistime"]);
                if (!(row["xqph"] is DBNull)) model.xqph = Convert.ToString(row["xqph"]);
                if (!(row["wzzl"] is DBNull)) model.wzzl = Convert.ToDecimal(row["wzzl"]);
                if (!(row["ydsc"] is DBNull)) model.ydsc = Convert.ToDecimal(row["ydsc"]);
                if (!(row["sjph"] is DBNull)) model.sjph = Convert.ToInt32(row["sjph"]);
                if (!(row["sfyc"] is DBNull)) model.sfyc = Convert.ToBoolean(row["sfyc"]);
                if (!(row["yc_author"] is DBNull)) model.yc_author = Convert.ToString(row["yc_author"]);
                if (!(row["ty"] is DBNull)) model.ty = Convert.ToBoolean(row["ty"]);
                if (!(row["dwid"] is DBNull)) model.dwid = Convert.ToString(row["dwid"]);
                if (!(row["bz"] is DBNull)) model.bz = Convert.ToString(row["bz"]);
                if (!(row["zt"] is DBNull)) model.zt = Convert.ToByte(row["zt"]);
                if (!(row["cjrq"] is DBNull)) model.cjrq = Convert.ToDateTime(row["cjrq"]);
                if (!(row["cjr"] is DBNull)) model.cjr = Convert.ToString(row["cjr"]);
                if (!(row["cjrid"] is DBNull)) model.cjrid = Convert.ToString(row["cjrid"]);
                if (!(row["last_modified"] is DBNull)) model.last_modified = Convert.ToDateTime(row["last_modified"]);
                modelList.Add(model);
            }
            return modelList;
        }
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public static db.KnowledgeItem GetModel(string yhid, string zsid)
        {
            // Looks up a live row by both keys; soft-deleted rows (zt not 0) are not found, so
            // callers see null for them.
            string strSql = "select * from " + ConfigSetting._HT + ".dbo.dm_zsk where 1 = 1 and zt = 0 and yhid='" + SqlText(yhid) + "' and zsid='" + SqlText(zsid) + "'";
            db.KnowledgeItem model;
            DbDataReader reader = DbHelper.ExecuteReader(strSql);
            // Only the first matching row is mapped; if several rows shared the same keys, the
            // others would be ignored.
            if (reader.Read())
            {
                model = GetModel(reader);
            }
            else
            {
                model = null;
            }
            // The reader is closed and disposed here after one row; the connection handling behind
            // it belongs to DbHelper.ExecuteReader.
            reader.Close();
            reader.Dispose();
            return model;
        }
        #endregion
        #region  GetList

        /// <summary>
        /// Returns the live rows for one yhid, narrowed by an extra SQL fragment from the caller.
        /// </summary>
        public static List<db.KnowledgeItem> GetModelFilter(string yhid, string strWhere)
        {
            List<db.KnowledgeItem> modelList = new List<db.KnowledgeItem>();
            // strWhere is appended verbatim after the yhid condition, so it must start with
            // something that can follow it, such as " and title like ..." or " order by xh", or be
            // empty. The extra column key repeats zsid.
            string strsql = "select *,zsid as 'key' from " + ConfigSetting._HT + ".dbo.dm_zsk where 1 = 1 and zt = 0 and yhid='" + SqlText(yhid) + "' " + strWhere + "";
            // Only the first result set returned by DbHelper.Query is used.
            DataTable dt = DbHelper.Query(strsql).Tables[0];
            dt.Dispose();
            // With no rows the list made above is returned empty, not null.
            if (dt.Rows.Count > 0)
            {
                modelList = GetModel(dt);
            }
            return modelList;
        }
        #endregion

        #region Exists
        /// <summary>
        /// Checks whether a live row with both keys exists, without loading it.
        /// </summary>
        public static bool Exists( string yhid, string zsid)
        {
            // count(1) with zt = 0 ignores soft-deleted rows, so a key that exists only with zt =
            // 1 reports false.
            string strSql = "select count(1) from " + ConfigSetting._HT + ".dbo.dm_zsk where 1 = 1 and zt = 0 and yhid='" + SqlText(yhid) + "' and zsid='" + SqlText(zsid) + "'";
            object obj = DbHelper.GetSingle(strSql);
            // A null scalar is treated as "not found"; otherwise any count above zero is true,
            // e.g. 1 gives true and 0 gives false.
            if (obj == null)
            {
                return false;
            }
            else
            {
                return Convert.ToInt32(obj) > 0;
            }
        }
        #endregion  Exists
        #region  增、删、改操作
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public static void Add(db.KnowledgeItem model)
        {
            StringBuilder strSql = new StringBuilder();
            // Runs the statement on its own through DbHelper.ExecuteSql.
            strSql.Append(AddSqlForValue(model));
            DbHelper.ExecuteSql(strSql.ToString());
        }
        /// <summary>
        /// 批量增加数据
        /// </summary>
        /// <param name="List"></param>
        public static void Add(List<db.KnowledgeItem> List)
        {
            // Builds one INSERT per model first, then sends them all in a single
            // DbHelper.ExecuteSqlTran call, so nothing is sent if building any statement throws.
            ArrayList arrayList = new ArrayList();
            try
            {
                foreach (db.KnowledgeItem model in List)
                {
                    arrayList.Add(AddSqlForValue(model));
                }
                DbHelper.ExecuteSqlTran(arrayList);
            }
            catch (Exception err)
            {
                // Any exception from building or running the batch is passed on to the caller.
                throw err;
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public static void Update(db.KnowledgeItem model)
        {
            StringBuilder strSql = new StringBuilder();

            // An update whose keys match no live row changes nothing, and this method does not
            // report that.
            strSql.Append(UpdateSqlForValue(model));
            DbHelper.ExecuteSql(strSql.ToString());
        }
        /// <summary>
        /// 批量修改数据
        /// </summary>
        /// <param name="List"></param>
        public static void Update(List<db.KnowledgeItem> List)
        {
            // Same pattern as the batch Add: every UPDATE is built first, then the whole list goes
            // to DbHelper.ExecuteSqlTran in one call.
            ArrayList arrayList = new ArrayList();
            try
            {
                foreach (db.KnowledgeItem model in List)
                {
                    arrayList.Add(UpdateSqlForValue(model));
                }
                DbHelper.ExecuteSqlTran(arrayList);
            }
            catch (Exception err)
            {
                throw err;
            }
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public static string AddSql(db.KnowledgeItem model)
        {
            return AddSqlForValue(model);
        }
        /// <summary>
        /// 批量增加数据
        /// </summary>
        /// <param name="List"></param>
        public static ArrayList AddSql(List<db.KnowledgeItem> List)
        {
            ArrayList arrayList = new ArrayList();
            try
            {
                foreach (db.KnowledgeItem model in List)
                {
                    arrayList.Add(AddSqlForValue(model));
                }
            }
            catch (Exception err)
            {
                throw err;
            }
            return arrayList;
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public static string UpdateSql(db.KnowledgeItem model)
        {
            return UpdateSqlForValue(model);
        }
        /// <summary>
        /// 批量修改数据
        /// </summary>
        /// <param name="List"></param>
        public static ArrayList UpdateSql(List<db.KnowledgeItem> List)
        {
            ArrayList arrayList = new ArrayList();
            try
            {
                foreach (db.KnowledgeItem model in List)
                {
                    arrayList.Add(UpdateSqlForValue(model));
                }
            }
            catch (Exception err)
            {
                throw err;
            }
            return arrayList;
        }
        /// <summary>
        /// Builds an insert-or-update statement for one model; a null model gives an empty string.
        /// </summary>
        public static string InsertUpdateSqlForValue(db.KnowledgeItem model)
        {
            if (model == null)
            {
                return string.Empty;
            }
            StringBuilder strSql = new StringBuilder();
            // On MySQL the choice is made in C#. GetModel queries the database now, while the SQL
            // is being built, so the statement reflects the row's state at build time and not when
            // the text is finally executed.
            if (DBCore.ConfigSetting._providerName == "MySql.Data.MySqlClient")
            {
                var oldModel = GetModel(model.yhid, model.zsid);
                // GetModel returns null for a soft-deleted row as well as for a missing one, so
                // both cases produce an INSERT here.
                if (oldModel == null)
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
                // On other providers the choice is made by the server with IF EXISTS ... BEGIN
                // update END ELSE BEGIN insert END. The existence test also requires zt = 0, so a
                // row stored with zt = 1 goes to the insert branch.
                strSql.Append("IF EXISTS(SELECT yhid FROM " + ConfigSetting._HT + ".dbo.dm_zsk where 1=1 and zt=0 and yhid='" + SqlText(model.yhid) + "' and zsid='" + SqlText(model.zsid) + "')");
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
        /// Batch form of the insert-or-update builder: one statement per model, in list order. Null
        /// elements are not skipped here, unlike the single-model overload.
        /// </summary>
        public static ArrayList InsertUpdateSqlForValue(List<db.KnowledgeItem> List)
        {

            ArrayList arrayList = new ArrayList();
            foreach (db.KnowledgeItem model in List)
            {
                StringBuilder strSql = new StringBuilder();
                if (DBCore.ConfigSetting._providerName == "MySql.Data.MySqlClient")
                {
                    // This is one database read per model on MySQL, made while the list is being
                    // built.
                    var oldModel = GetModel(model.yhid, model.zsid);
                    if (oldModel == null)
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
                    strSql.Append("IF EXISTS(SELECT yhid FROM " + ConfigSetting._HT + ".dbo.dm_zsk where 1=1 and zt=0 and yhid='" + SqlText(model.yhid) + "' and zsid='" + SqlText(model.zsid) + "')");
                    strSql.Append(" BEGIN ");
                    strSql.Append(UpdateSqlForValue(model));
                    strSql.Append(" END");
                    strSql.Append(" ELSE");
                    strSql.Append(" BEGIN ");
                    strSql.Append(AddSqlForValue(model));
                    // The trailing semicolon appended here is removed by the Trim below, so every
                    // string in the list ends without one.
                    strSql.Append(" END;");
                }
                // Trim(';') strips semicolons from both ends of the text.
                arrayList.Add(strSql.ToString().Trim(';'));
            }
            return arrayList;
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        public static void Delete(string yhid, string zsid)
        {
            // The stored row is loaded first so that the update writes back its current values and
            // not empty ones.
            db.KnowledgeItem model = GetModel(yhid, zsid);
            // If no live row has these keys, including one that is already soft-deleted, the
            // method returns without doing anything.
            if (model != null)
            {
                model.zt = 1;
                model.last_modified = DateTime.Now;
                Update(model);
            }
        }
        /// <summary>
        /// 批量删除数据
        /// </summary>
        public static void Delete(List<db.KnowledgeItem> List)
        {
            ArrayList arrayList = new ArrayList();
            try
            {
                foreach (db.KnowledgeItem model in List)
                {
                    // The caller's model objects are changed in place: after this call their zt is
                    // 1 and last_modified is the current local time.
                    model.zt = 1;
                    model.last_modified = DateTime.Now;
                    arrayList.Add(UpdateSql(model));
                }
                DbHelper.ExecuteSqlTran(arrayList);
            }
            catch (Exception err)
            {
                throw err;
            }
        }
        #endregion

        // 操作日志-begin

        /// <summary>
        /// 操作日志-单个
        /// </summary>
        public static JArray RzWrite(db.KnowledgeItem model, string status, string rzbz, loginCzy Czy)
        {
            JArray rzArr = new JArray();
            //操作前数据
            var oldModel = GetModel(model.yhid, model.zsid);
            // With no live stored row, as for a new insert or an already soft-deleted row, no
            // comparison is made and the empty array is returned.
            if (oldModel != null)
            {
                // fileArr and rzObjPub are built once and shared by every entry added below, each
                // RzObjWrite call also getting the operator's dwid.
                JArray fileArr = DBCore.DbWrite.fileArr("dm_zsk");
                JObject rzObjPub = RzPubModel(model, status, rzbz, Czy);
                //主键
                if(oldModel.yhid != model.yhid)
                {
                    rzArr.Add(DBCore.DbWrite.RzObjWrite("yhid",fileArr,oldModel.yhid, model.yhid,rzObjPub,Czy.dwid));
                }
                if(oldModel.zsid != model.zsid)
                {
                    rzArr.Add(DBCore.DbWrite.RzObjWrite("zsid",fileArr,oldModel.zsid, model.zsid,rzObjPub,Czy.dwid));
                }
                if(oldModel.title != model.title)
                {
                    rzArr.Add(DBCore.DbWrite.RzObjWrite("title",fileArr,oldModel.title, model.title,rzObjPub,Czy.dwid));
                }
                if(oldModel.description != model.description)
                {
                    rzArr.Add(DBCore.DbWrite.RzObjWrite("description",fileArr,oldModel.description, model.description,rzObjPub,Czy.dwid));
                }
                // Each check adds one entry only when the stored and new values differ; e.g. a
                // stored xh of 3 and a new xh of 5 adds one xh entry with old value 3 and new
                // value 5, and unchanged fields add nothing.
                if(oldModel.xh != model.xh)
                {
                    rzArr.Add(DBCore.DbWrite.RzObjWrite("xh",fileArr,oldModel.xh, model.xh,rzObjPub,Czy.dwid));
                }
                if(oldModel.groupid != model.groupid)
                {
                    rzArr.Add(DBCore.DbWrite.RzObjWrite("groupid",fileArr,oldModel.groupid, model.groupid,rzObjPub,Czy.dwid));
                }
                if(oldModel.groupname != model.groupname)
                {
                    rzArr.Add(DBCore.DbWrite.RzObjWrite("groupname",fileArr,oldModel.groupname, model.groupname,rzObjPub,Czy.dwid));
                }
                if(oldModel.code != model.code)
                {
                    rzArr.Add(DBCore.DbWrite.RzObjWrite("code",fileArr,oldModel.code, model.code,rzObjPub,Czy.dwid));
                }
                if(oldModel.badge != model.badge)
                {
                    rzArr.Add(DBCore.DbWrite.RzObjWrite("badge",fileArr,oldModel.badge, model.badge,rzObjPub,Czy.dwid));
                }
                if(oldModel.liststyle != model.liststyle)
                {
                    rzArr.Add(DBCore.DbWrite.RzObjWrite("liststyle",fileArr,oldModel.liststyle, model.liststyle,rzObjPub,Czy.dwid));
                }
                if(oldModel.viewimgurl != model.viewimgurl)
                {
                    rzArr.Add(DBCore.DbWrite.RzObjWrite("viewimgurl",fileArr,oldModel.viewimgurl, model.viewimgurl,rzObjPub,Czy.dwid));
                }
                if(oldModel.keywords != model.keywords)
                {
                    rzArr.Add(DBCore.DbWrite.RzObjWrite("keywords",fileArr,oldModel.keywords, model.keywords,rzObjPub,Czy.dwid));
                }
                if(oldModel.author != model.author)
                {
                    rzArr.Add(DBCore.DbWrite.RzObjWrite("author",fileArr,oldModel.author, model.author,rzObjPub,Czy.dwid));
                }
                if(oldModel.tags != model.tags)
                {
                    rzArr.Add(DBCore.DbWrite.RzObjWrite("tags",fileArr,oldModel.tags, model.tags,rzObjPub,Czy.dwid));
                }
                if(oldModel.tags_id != model.tags_id)
                {
                    rzArr.Add(DBCore.DbWrite.RzObjWrite("tags_id",fileArr,oldModel.tags_id, model.tags_id,rzObjPub,Czy.dwid));
                }
                if(oldModel.tags_pid != model.tags_pid)
                {
                    rzArr.Add(DBCore.DbWrite.RzObjWrite("tags_pid",fileArr,oldModel.tags_pid, model.tags_pid,rzObjPub,Czy.dwid));
                }
                if(oldModel.publistime != model.publistime)
                {
                    rzArr.Add(DBCore.DbWrite.RzObjWrite("publistime",fileArr,oldModel.publistime, model.publistime,rzObjPub,Czy.dwid));
                }
                if(oldModel.xqph != model.xqph)
                {
                    rzArr.Add(DBCore.DbWrite.RzObjWrite("xqph",fileArr,oldModel.xqph, model.xqph,rzObjPub,Czy.dwid));
                }
                if(oldModel.wzzl != model.wzzl)
                {
                    rzArr.Add(DBCore.DbWrite.RzObjWrite("wzzl",fileArr,oldModel.wzzl, model.wzzl,rzObjPub,Czy.dwid));
                }
                if(oldModel.ydsc != model.ydsc)
                {
                    rzArr.Add(DBCore.DbWrite.RzObjWrite("ydsc",fileArr,oldModel.ydsc, model.ydsc,rzObjPub,Czy.dwid));
                }
                if(oldModel.sjph != model.sjph)
                {
                    rzArr.Add(DBCore.DbWrite.RzObjWrite("sjph",fileArr,oldModel.sjph, model.sjph,rzObjPub,Czy.dwid));
                }
                if(oldModel.sfyc != model.sfyc)
                {
                    rzArr.Add(DBCore.DbWrite.RzObjWrite("sfyc",fileArr,oldModel.sfyc, model.sfyc,rzObjPub,Czy.dwid));
                }
                if(oldModel.yc_author != model.yc_author)
                {
                    rzArr.Add(DBCore.DbWrite.RzObjWrite("yc_author",fileArr,oldModel.yc_author, model.yc_author,rzObjPub,Czy.dwid));
                }
                if(oldModel.ty != model.ty)
                {
                    rzArr.Add(DBCore.DbWrite.RzObjWrite("ty",fileArr,oldModel.ty, model.ty,rzObjPub,Czy.dwid));
                }
                if(oldModel.dwid != model.dwid)
                {
                    rzArr.Add(DBCore.DbWrite.RzObjWrite("dwid",fileArr,oldModel.dwid, model.dwid,rzObjPub,Czy.dwid));
                }
                if(oldModel.bz != model.bz)
                {
                    rzArr.Add(DBCore.DbWrite.RzObjWrite("bz",fileArr,oldModel.bz, model.bz,rzObjPub,Czy.dwid));
                }
                // During a soft delete, zt changes from 0 to 1, so a Delete that is audited before
                // it runs records this change.
                if(oldModel.zt != model.zt)
                {
                    rzArr.Add(DBCore.DbWrite.RzObjWrite("zt",fileArr,oldModel.zt, model.zt,rzObjPub,Czy.dwid));
                }
                if(oldModel.cjrq != model.cjrq)
                {
                    rzArr.Add(DBCore.DbWrite.RzObjWrite("cjrq",fileArr,oldModel.cjrq, model.cjrq,rzObjPub,Czy.dwid));
                }
                if(oldModel.cjr != model.cjr)
                {
                    rzArr.Add(DBCore.DbWrite.RzObjWrite("cjr",fileArr,oldModel.cjr, model.cjr,rzObjPub,Czy.dwid));
                }
                if(oldModel.cjrid != model.cjrid)
                {
                    rzArr.Add(DBCore.DbWrite.RzObjWrite("cjrid",fileArr,oldModel.cjrid, model.cjrid,rzObjPub,Czy.dwid));
                }
                if(oldModel.last_modified != model.last_modified)
                {
                    // Delete always stamps last_modified with the current time, so an audited
                    // delete also records a last_modified entry.
                    rzArr.Add(DBCore.DbWrite.RzObjWrite("last_modified",fileArr,oldModel.last_modified, model.last_modified,rzObjPub,Czy.dwid));
                }
            }
            // The array holds one entry per changed field, in the order of the checks above.
            return rzArr;
        }

        /// <summary>
        /// 操作日志-批量
        /// </summary>
        public static JArray RzWriteList(List<db.KnowledgeItem> models, string status, string rzbz, loginCzy Czy)
        {
            JArray rzArr = new JArray();
            foreach(var model in models){
                var rzObj = RzWrite(model, status, rzbz, Czy);
                // JArray.Merge with default settings concatenates, so each model's entries are
                // appended after those of the previous models.
                rzArr.Merge(rzObj);
            }
            return rzArr;
        }

        /// <summary>
        /// 操作日志-公共部分
        /// </summary>
        private static JObject RzPubModel(db.KnowledgeItem model, string status, string rzbz, loginCzy Czy)
        {

            // This call passes a second argument, "1", unlike the one in RzWrite, so the column
            // list used for the header can differ from the one used for the per-field entries.
            JArray fileArr = DBCore.DbWrite.fileArr("dm_zsk","1");

            // The model is round-tripped through JSON so that DbWrite.fileWrite can read its
            // fields by property name.
            JObject modelObj = JObject.Parse(JsonConvert.SerializeObject(model));
            JObject rzObj = new JObject();
            rzObj.Add("yhid", Czy.yhid);
            // Guid format "N" gives 32 hex digits without hyphens, and a new id is made for each
            // header.
            rzObj.Add("rzid", Guid.NewGuid().ToString("N"));
            rzObj.Add("czyid", Czy.czyid);
            rzObj.Add("czyxm",Czy.xm);
            // The time is local DateTime.Now taken when the header is built, not when the change
            // is executed.
            rzObj.Add("rq", DateTime.Now);
            // An empty or null status defaults to "edit", and an empty or null remark defaults to
            // the fixed text on the next line.
            rzObj.Add("status", (String.IsNullOrEmpty(status) ? "edit": status));
            rzObj.Add("rzbz",(String.IsNullOrEmpty(rzbz) ? "数据变更": rzbz));
            rzObj.Add("tbname", "dm_zsk");

            // fileWrite receives the header, the model's JSON and the column list and is expected
            // to add selected model values to rzObj, which is then returned.
            DBCore.DbWrite.fileWrite(rzObj, modelObj, fileArr);

            return rzObj;
        }

    }
}
