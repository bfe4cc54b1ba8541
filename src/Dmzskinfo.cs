/*
 * Reads and writes rows of the dm_zsk_info table by building SQL text, naming the table through
 * DBCore.ConfigSetting._HT plus ".dbo". Reads and updates match only rows with zt = 0, and deletes
 * set zt to 1 through the update path, so deleted rows stay in the table but drop out of later
 * lookups. Every write path reuses the two private insert and update builders, and either runs the
 * text through DBCore.DbHelper or returns it for the caller to run. The Rz methods compare a model
 * with its stored row and build JSON change entries through DBCore.DbWrite, so they must run
 * before the new values are saved.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using CoreModels;
using db;


namespace DbSql
{
   public class Dmzskinfo
   {
      public Dmzskinfo()
      { }

      #region  公用方法

      /// <summary>
      /// Escapes a value for use inside single quotes. Under the MySQL provider backslashes are
      /// doubled first, and then single quotes are doubled; for example a'b\c becomes a''b\\c. A
      /// null input returns null, which C# concatenation then renders as nothing, giving ''.
      /// </summary>
      private static string SqlText(string value)
      {
            if (value == null)
                  return null;
            if (DBCore.ConfigSetting._providerName == "MySql.Data.MySqlClient")
                  value = value.Replace("\\", "\\\\");
            return value.Replace("'", "''");
      }

      /// <summary>
      /// The column list and the value list must stay in the same order, because values are matched
      /// to columns by position. Each value is rendered by
      /// OtherHelper.SetFieldValue.GetStringFieldValue rather than by SqlText.
      /// </summary>
      private static string AddSqlForValue( dm_zsk_info model)
      {
            StringBuilder strSql = new StringBuilder();
 strSql.Append("insert into " + DBCore.ConfigSetting._HT + ".dbo.dm_zsk_info(");
            strSql.Append("yhid,sjid,zsid,xh,infotype,pinfo,info,bz,zt,last_modified");
            strSql.Append(")");
            strSql.Append(" values(");
            strSql.Append(OtherHelper.SetFieldValue.GetStringFieldValue(model.yhid));
            strSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.sjid));
            strSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.zsid));
            strSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.xh));
            strSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.infotype));
            strSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.pinfo));
            strSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.info));
            strSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.bz));
            strSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.zt));
            strSql.Append("," + OtherHelper.SetFieldValue.GetStringFieldValue(model.last_modified));
            strSql.Append(")");
            return strSql.ToString();
      }

      /// <summary>
      /// yhid and sjid are not set, because they form the row key in the WHERE clause. To change
      /// either one, the row has to be deleted and inserted again.
      /// </summary>
      private static string UpdateSqlForValue( dm_zsk_info model)
      {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update " + DBCore.ConfigSetting._HT + ".dbo.dm_zsk_info set ");
            strSql.Append("zsid = " + OtherHelper.SetFieldValue.GetStringFieldValue(model.zsid));
            strSql.Append(",xh = " + OtherHelper.SetFieldValue.GetStringFieldValue(model.xh));
            strSql.Append(",infotype = " + OtherHelper.SetFieldValue.GetStringFieldValue(model.infotype));
            strSql.Append(",pinfo = " + OtherHelper.SetFieldValue.GetStringFieldValue(model.pinfo));
            strSql.Append(",info = " + OtherHelper.SetFieldValue.GetStringFieldValue(model.info));
            strSql.Append(",bz = " + OtherHelper.SetFieldValue.GetStringFieldValue(model.bz));
            strSql.Append(",zt = " + OtherHelper.SetFieldValue.GetStringFieldValue(model.zt));
            strSql.Append(",last_modified = " + OtherHelper.SetFieldValue.GetStringFieldValue(model.last_modified));
            // The zt = 0 condition means an update never touches a row that is already deleted.
            // Delete still works, because it moves a live row from 0 to 1 in this same statement.
            strSql.Append(" where 1=1 and zt= 0 and yhid=" + OtherHelper.SetFieldValue.GetStringFieldValue(model.yhid) + " and sjid=" + OtherHelper.SetFieldValue.GetStringFieldValue(model.sjid) + "");
            return strSql.ToString();
      }

      /// <summary>
      /// Returns null when the reader is null or closed. Otherwise it copies the current row, and a
      /// DBNull column leaves that property at its default value. The caller must already have
      /// called Read.
      /// </summary>
      private static dm_zsk_info GetModel(System.Data.Common.DbDataReader reader)
    {
      if (reader != null && !reader.IsClosed)
      {
        var model = new dm_zsk_info();
        if (!(reader["yhid"] is System.DBNull))model.yhid = System.Convert.ToString(reader["yhid"]);
        if (!(reader["sjid"] is System.DBNull))model.sjid = System.Convert.ToString(reader["sjid"]);
        if (!(reader["zsid"] is System.DBNull))model.zsid = System.Convert.ToString(reader["zsid"]);
        // Convert.ToInt32 and Convert.ToByte throw if the stored value does not fit the type.
        if (!(reader["xh"] is System.DBNull))model.xh = System.Convert.ToInt32(reader["xh"]);
          
        if (!(reader["infotype"] is System.DBNull))model.infotype = System.Convert.ToString(reader["infotype"]);
        if (!(reader["pinfo"] is System.DBNull))model.pinfo = System.Convert.ToString(reader["pinfo"]);
        if (!(reader["info"] is System.DBNull))model.info = System.Convert.ToString(reader["info"]);
        if (!(reader["bz"] is System.DBNull))model.bz = System.Convert.ToString(reader["bz"]);
        if (!(reader["zt"] is System.DBNull))model.zt = System.Convert.ToByte(reader["zt"]);
        if (!(reader["last_modified"] is System.DBNull))model.last_modified = System.Convert.ToDateTime(reader["last_modified"]);
        return model;
      }
      else
        return null;
    }

    /// <summary>
    /// Maps every DataTable row in order. Extra columns, such as the key alias added by
    /// GetModelFilter, are ignored. An empty table gives an empty list.
    /// </summary>
    public static List<dm_zsk_info> GetModel(DataTable dt)
    {
      List<dm_zsk_info> List = new List<dm_zsk_info>();
      foreach (DataRow dr in dt.Rows)
      {
        var model = new dm_zsk_info();
        if (!(dr["yhid"] is System.DBNull))model.yhid = System.Convert.ToString(dr["yhid"]);
        if (!(dr["sjid"] is System.DBNull))model.sjid = System.Convert.ToString(dr["sjid"]);
        if (!(dr["zsid"] is System.DBNull))model.zsid = System.Convert.ToString(dr["zsid"]);
        if (!(dr["xh"] is System.DBNull))model.xh = System.Convert.ToInt32(dr["xh"]);
          
        if (!(dr["infotype"] is System.DBNull))model.infotype = System.Convert.ToString(dr["infotype"]);
        if (!(dr["pinfo"] is System.DBNull))model.pinfo = System.Convert.ToString(dr["pinfo"]);
        if (!(dr["info"] is System.DBNull))model.info = System.Convert.ToString(dr["info"]);
        if (!(dr["bz"] is System.DBNull))model.bz = System.Convert.ToString(dr["bz"]);
        if (!(dr["zt"] is System.DBNull))model.zt = System.Convert.ToByte(dr["zt"]);
        if (!(dr["last_modified"] is System.DBNull))model.last_modified = System.Convert.ToDateTime(dr["last_modified"]);
        List.Add(model);
      }
      return List;
    }
    /// <summary>
    /// Returns the first live row for the yhid and sjid pair, or null when there is none. Any
    /// further matching rows are not read.
    /// </summary>
    public static dm_zsk_info GetModel(string yhid,string sjid)
      {
           
            var sql = "select * from " + DBCore.ConfigSetting._HT + ".dbo.dm_zsk_info where 1 = 1 and zt = 0 and yhid='" + SqlText(yhid) + "' and sjid='" + SqlText(sjid) + "'";
            dm_zsk_info model;
          using (DbDataReader reader = DBCore.DbHelper.ExecuteReader(sql))
          {
            // The model is taken while the reader is still open. The using block closes the reader
            // before the method returns.
            if (reader.Read())
            {
              model= GetModel(reader);
            }
            else
            {
                model= null;
            }
          }
            return model;
      }

      /// <summary>
      /// The caller's strWhere is appended verbatim after the yhid condition. It must therefore
      /// begin with a connector such as "and", or be empty.
      /// </summary>
      public static List<dm_zsk_info> GetModelFilter( string yhid, string strWhere)
      {
          List<dm_zsk_info> List = new List<dm_zsk_info>();
            // Each row also gets sjid again under the alias key. GetModel(DataTable) does not map
            // that column.
            var sql = "select *,sjid as 'key' from " + DBCore.ConfigSetting._HT + ".dbo.dm_zsk_info where 1 = 1 and zt = 0 and yhid='" + SqlText(yhid)+"' "+ strWhere;

          using (var dt = DBCore.DbHelper.Query(sql).Tables[0])
            {
                // When no rows come back, the empty list created above is returned, never null.
                if (dt.Rows.Count > 0)
                {
                  List=    GetModel(dt);
                }
            }
            return List;
      }
      /// <summary>
      /// A null result from GetSingle is treated as no match. Otherwise the count is tested against
      /// zero.
      /// </summary>
      public static bool Exists(string yhid,string sjid)
      {
            var sql = "select count(1) from " + DBCore.ConfigSetting._HT + ".dbo.dm_zsk_info where 1 = 1 and zt = 0 and yhid='" + SqlText(yhid) + "' and sjid='" + SqlText(sjid) + "'";
          
           object obj= DBCore.DbHelper.GetSingle(sql);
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

      #region  执行简单SQL语句

      /// <summary>
      /// Runs one insert right away. It does not check whether the key already exists;
      /// InsertUpdateSqlForValue does that.
      /// </summary>
      public static void Add( dm_zsk_info model)
      {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(AddSqlForValue(model));
            DBCore.DbHelper.ExecuteSql(strSql.ToString());
      }

      /// <summary>
      /// Builds every insert first and then passes all of them in one call to ExecuteSqlTran. An
      /// exception while building means nothing is sent.
      /// </summary>
      public static void Add(List<dm_zsk_info> List)
      {
            ArrayList strSqlList = new ArrayList();
            try
            {
                  foreach (var model in List)
                  {
                        strSqlList.Add(AddSqlForValue(model));
                  }
                  DBCore.DbHelper.ExecuteSqlTran(strSqlList);
            }
            catch (Exception e)
            {
                  throw e;
            }
      }

      /// <summary>
      /// Has an effect only when a live row with the model's yhid and sjid exists. Otherwise the
      /// statement matches nothing.
      /// </summary>
      public static void Update( dm_zsk_info model)
      {
            StringBuilder strSql = new StringBuilder();
            strSql.Append(UpdateSqlForValue(model));
            DBCore.DbHelper.ExecuteSql(strSql.ToString());
      }

      /// <summary>
      /// Works like the list form of Add, but with update statements.
      /// </summary>
      public static void Update(List<dm_zsk_info> List)
      {
            ArrayList strSqlList = new ArrayList();
            try
            {
                  foreach (var model in List)
                  {
                        strSqlList.Add(UpdateSqlForValue(model));
                  }
                  DBCore.DbHelper.ExecuteSqlTran(strSqlList);
            }
            catch (Exception e)
            {
                  throw e;
            }
      }

      #endregion

      /// <summary>
      /// The AddSql and UpdateSql overloads only return the statement text, so a caller can put it
      /// into a batch together with statements for other tables.
      /// </summary>
      public static string AddSql(dm_zsk_info model)
      {
            return AddSqlForValue(model);
      }
      public static ArrayList AddSql(List<dm_zsk_info> List)
      {
           ArrayList strSqlList = new ArrayList();
            try
            {
                  foreach (var model in List)
                  {
                        strSqlList.Add(AddSqlForValue(model));
                  }
            }
            catch (Exception e)
            {
                  throw e;
            }
            return strSqlList;
      }

      public static string UpdateSql( dm_zsk_info model)
      {
            return UpdateSqlForValue(model);
      }
      public static ArrayList UpdateSql(List<dm_zsk_info> List)
      {
            ArrayList strSqlList = new ArrayList();
            try
            {
                  foreach (var model in List)
                  {
                        strSqlList.Add(UpdateSqlForValue(model));
                  }
            }
            catch (Exception e)
            {
                  throw e;
            }
            return strSqlList;
      }

      /// <summary>
      /// Returns an empty string for a null model. The list form below has no such guard.
      /// </summary>
      public static string InsertUpdateSqlForValue(dm_zsk_info model)
      {
            if (model == null)
                  return string.Empty;
            StringBuilder strSql = new StringBuilder();
            // The MySQL path decides between insert and update now, by reading the current row.
            // The text it returns reflects the state of the table at build time, not at run time.
            if (DBCore.ConfigSetting._providerName == "MySql.Data.MySqlClient")
            {
               var tmpmodel = GetModel(model.yhid,model.sjid);
                    if (tmpmodel == null)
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
                  // Other providers get one T-SQL IF EXISTS ... ELSE block, so the decision is
                  // made by the server when the text runs. The existence test uses the same zt = 0
                  // filter as the update.
                  strSql.Append("IF EXISTS(SELECT yhid FROM " + DBCore.ConfigSetting._HT + ".dbo.dm_zsk_info where 1=1 and zt=0 and yhid='"+SqlText(model.yhid)+"' and sjid='"+SqlText(model.sjid)+"')");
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
      /// Same choice as the single-model form, done per model. A null list element is not guarded
      /// against here.
      /// </summary>
      public static ArrayList InsertUpdateSqlForValue(List<dm_zsk_info> List)
      {
            ArrayList strSqlList = new ArrayList();
            foreach (var model in List)
            {
                        StringBuilder strSql = new StringBuilder();
                        if (DBCore.ConfigSetting._providerName == "MySql.Data.MySqlClient")
                        {
                            var tmpmodel = GetModel(model.yhid,model.sjid);
                            if (tmpmodel == null)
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
                              strSql.Append("IF EXISTS(SELECT yhid FROM " + DBCore.ConfigSetting._HT + ".dbo.dm_zsk_info where 1=1 and zt=0 and yhid='" + SqlText(model.yhid) + "' and sjid='" + SqlText(model.sjid) + "')");
                              strSql.Append(" BEGIN ");
                              strSql.Append(UpdateSqlForValue(model));
                              strSql.Append(" END");
                              strSql.Append(" ELSE");
                              strSql.Append(" BEGIN ");
                              strSql.Append(AddSqlForValue(model));
                              strSql.Append(" END;");
                    }
                        // Trim(';') removes the semicolon added after the final END. Each entry
                        // therefore ends the same way as the text from the single-model form.
                        strSqlList.Add(strSql.ToString().Trim(';'));
            }
            return strSqlList;
      }

      #region 删除方法

      /// <summary>
      /// Performs a soft delete. If no live row exists, nothing happens. Otherwise zt is set to 1
      /// and last_modified to the local time, and the update is saved.
      /// </summary>
      public static void Delete(string yhid,string sjid)
      {
            var model = GetModel(yhid,sjid);
            if (model != null)
            {
                  // Setting zt to 1 here works because UpdateSqlForValue matches on the old zt = 0
                  // condition, not on the model's new value.
                  model.zt = 1;
                  model.last_modified = System.DateTime.Now;
                  Update(model);
            }
      }
      /// <summary>
      /// Sets zt and last_modified on the caller's own objects before building the updates. It does
      /// not check that the rows exist. A model with no live row leaves the table unchanged.
      /// </summary>
      public static void Delete(List<dm_zsk_info> List)
      {
            ArrayList strSqlList = new ArrayList();
            try
            {
                  foreach (var model in List)
                  {
                        model.zt = 1;
                        model.last_modified = System.DateTime.Now;
                        strSqlList.Add(UpdateSql(model));
                  }
                  DBCore.DbHelper.ExecuteSqlTran(strSqlList);
            }
            catch (Exception e)
            {
                  throw e;
            }
      }
      #endregion

       /// <summary>
       /// Compares the model with the stored live row that has the same yhid and sjid, and adds one
       /// change entry for each of the ten fields that differ, with the stored value as old and the
       /// model's value as new. If there is no stored row, an empty array is returned.
       /// </summary>
       public static Newtonsoft.Json.Linq.JArray RzWrite( dm_zsk_info model, string status, string rzbz, loginCzy Czy)
        {
            Newtonsoft.Json.Linq.JArray arr = new Newtonsoft.Json.Linq.JArray();
            // The comparison is made against what is stored now. After the update is saved, this
            // finds no differences, so it must be called first.
            var tmpmodel = GetModel(model.yhid, model.sjid);
            if(tmpmodel != null)
            {
                Newtonsoft.Json.Linq.JArray fileArr = DBCore.DbWrite.fileArr("dm_zsk_info");
                // One shared header is built before any field is compared. All entries from this
                // call therefore carry the same rzid and timestamp, and the header is built even
                // when no field differs.
                Newtonsoft.Json.Linq.JObject rzPubModel = RzPubModel(model, status, rzbz, Czy);
                if(model.yhid != tmpmodel.yhid)
                {
                    arr.Add(DBCore.DbWrite.RzObjWrite("yhid", fileArr, tmpmodel.yhid, model.yhid, rzPubModel, Czy.dwid));
                }
                if(model.sjid != tmpmodel.sjid)
                {
                    arr.Add(DBCore.DbWrite.RzObjWrite("sjid", fileArr, tmpmodel.sjid, model.sjid, rzPubModel, Czy.dwid));
                }
                if(model.zsid != tmpmodel.zsid)
                {
                    arr.Add(DBCore.DbWrite.RzObjWrite("zsid", fileArr, tmpmodel.zsid, model.zsid, rzPubModel, Czy.dwid));
                }
                if(model.xh != tmpmodel.xh)
                {
                    arr.Add(DBCore.DbWrite.RzObjWrite("xh", fileArr, tmpmodel.xh, model.xh, rzPubModel, Czy.dwid));
                }
                if(model.infotype != tmpmodel.infotype)
                {
                    arr.Add(DBCore.DbWrite.RzObjWrite("infotype", fileArr, tmpmodel.infotype, model.infotype, rzPubModel, Czy.dwid));
                }
                if(model.pinfo != tmpmodel.pinfo)
                {
                    arr.Add(DBCore.DbWrite.RzObjWrite("pinfo", fileArr, tmpmodel.pinfo, model.pinfo, rzPubModel, Czy.dwid));
                }
                if(model.info != tmpmodel.info)
                {
                    arr.Add(DBCore.DbWrite.RzObjWrite("info", fileArr, tmpmodel.info, model.info, rzPubModel, Czy.dwid));
                }
                if(model.bz != tmpmodel.bz)
                {
                    arr.Add(DBCore.DbWrite.RzObjWrite("bz", fileArr, tmpmodel.bz, model.bz, rzPubModel, Czy.dwid));
                }
                if(model.zt != tmpmodel.zt)
                {
                    arr.Add(DBCore.DbWrite.RzObjWrite("zt", fileArr, tmpmodel.zt, model.zt, rzPubModel, Czy.dwid));
                }
                // != on strings compares their values. For the DateTime field, a difference of
                // even one tick produces an entry.
                if(model.last_modified != tmpmodel.last_modified)
                {
                    arr.Add(DBCore.DbWrite.RzObjWrite("last_modified", fileArr, tmpmodel.last_modified, model.last_modified, rzPubModel, Czy.dwid));
                }
            }
            return arr;
        }
        /// <summary>
        /// Calls RzWrite for each model in turn and joins the results into one flat array.
        /// Json.NET's Merge with default settings adds array items to the end. An empty list gives
        /// an empty array.
        /// </summary>
        public static Newtonsoft.Json.Linq.JArray RzWriteList(List<dm_zsk_info> models, string status, string rzbz, loginCzy Czy)
        {
            Newtonsoft.Json.Linq.JArray list = new Newtonsoft.Json.Linq.JArray();
            foreach (var model in models)
            {
                Newtonsoft.Json.Linq.JArray arr = RzWrite(model, status, rzbz,Czy);
                list.Merge(arr);
            }
            return  list;
        }
        /// <summary>
        /// Builds the common header for change entries. It records the operator's yhid, czyid and
        /// xm, a new rzid, the current local time, the status, a note and the table name, and then
        /// passes the header to DBCore.DbWrite.fileWrite.
        /// </summary>
        private static Newtonsoft.Json.Linq.JObject RzPubModel(dm_zsk_info model, string status, string rzbz, loginCzy Czy)
        {
            Newtonsoft.Json.Linq.JArray fileArr = DBCore.DbWrite.fileArr("dm_zsk_info", "1");
            // The model is round-tripped through Json.NET so that fileWrite receives its
            // properties as a JObject.
            Newtonsoft.Json.Linq.JObject ModelObj = Newtonsoft.Json.Linq.JObject.Parse(Newtonsoft.Json.JsonConvert.SerializeObject(model));
            Newtonsoft.Json.Linq.JObject rzObj = new Newtonsoft.Json.Linq.JObject();
            rzObj.Add("yhid", Czy.yhid);
            // The "N" format gives 32 hex digits with no hyphens.
            rzObj.Add("rzid", System.Guid.NewGuid().ToString("N"));
            rzObj.Add("czyid", Czy.czyid);
            rzObj.Add("czyxm", Czy.xm);
            rzObj.Add("rq", System.DateTime.Now);
            // An empty or null status falls back to "edit". An empty or null rzbz falls back to
            // the fixed note text on the next line.
            rzObj.Add("status", string.IsNullOrEmpty(status) ? "edit" : status);
            rzObj.Add("rzbz", string.IsNullOrEmpty(rzbz) ? "数据变更" : rzbz);
            rzObj.Add("tbname", "dm_zsk_info");
            DBCore.DbWrite.fileWrite(rzObj, ModelObj, fileArr);
            return rzObj;
        }
    }
}
