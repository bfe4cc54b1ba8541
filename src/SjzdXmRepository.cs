/*
 * Reads and writes rows of the bz_sjzd_xm table by building SQL text from DictionaryItem values
 * and handing it to DbHelper. Every lookup, update and existence check matches only rows with zt =
 * 0, and deleting sets zt to 1 instead of removing the row, so a deleted row drops out of all
 * later reads. The Add, Update and insert-or-update families either run their statements at once
 * or return the text for callers to execute themselves. RzWrite builds JSON change-log entries by
 * comparing an incoming model with the stored row, so it has to run before that row is changed.
 */
using db;
using OtherHelper;
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Data.Common;
using System.Data;
using DBCore;
using CoreModels;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace DbSql
{
	/// <summary>
	/// 数据访问类:bz_sjzd_xm
	/// </summary>
	public class SjzdXmRepository
	{
		/// <summary>
		/// All members are static, so an instance carries no state and the constructor does
		/// nothing.
		/// </summary>
		public SjzdXmRepository()
		{ }
		#region  BasicMethod
		#region 私有方法
		#region  ExtensionMethod

		/// <summary>
		/// 转义SQL字符串值
		/// </summary>
		private static string SqlText(string value)
		{
			// A null value stays null, and because callers concatenate the result between quotes,
			// a null key ends up as the empty literal '' in the query.
			if (value == null) return null;
			// Each single quote is doubled, so ab'c becomes ab''c and the value stays inside the
			// quoted literal the callers put around it.
			string text = value.Replace("'", "''");
			// MySQL treats a backslash inside a string literal as an escape by default, so for
			// that provider only, a\b becomes a\\b; other providers get quote doubling only.
			if (ConfigSetting._providerName == "MySql.Data.MySqlClient") text = text.Replace("\\", "\\\\");
			return text;
		}

		/// <summary>
		/// 得到一个实体语句
		/// </summary>
		private static string AddSqlForValue(DictionaryItem model)
		{
			// The column list and the values below must stay in the same order, because the INSERT
			// pairs them by position; adding a column means editing both places.
			StringBuilder strSql = new StringBuilder();
			// The table name is qualified with the prefix in ConfigSetting._US plus the dbo
			// schema, the same form every statement in this class uses.
			strSql.Append("insert into " + ConfigSetting._US + ".dbo.bz_sjzd_xm(");
			strSql.Append("yhid,zdxmid,zdlbid,zdlb,fzlb,dm,mc,fzdm,sd,ty,ptzd,bzjb,xh,sm,zt,last_modified");
			strSql.Append(")");
			strSql.Append(" values(");
			strSql.Append(SetFieldValue.GetStringFieldValue(model.yhid));
			strSql.Append("," + SetFieldValue.GetStringFieldValue(model.zdxmid));
			strSql.Append("," + SetFieldValue.GetStringFieldValue(model.zdlbid));
			strSql.Append("," + SetFieldValue.GetStringFieldValue(model.zdlb));
			strSql.Append("," + SetFieldValue.GetStringFieldValue(model.fzlb));
			strSql.Append("," + SetFieldValue.GetStringFieldValue(model.dm));
			strSql.Append("," + SetFieldValue.GetStringFieldValue(model.mc));
			strSql.Append("," + SetFieldValue.GetStringFieldValue(model.fzdm));
			strSql.Append("," + SetFieldValue.GetStringFieldValue(model.sd));
			strSql.Append("," + SetFieldValue.GetStringFieldValue(model.ty));
			strSql.Append("," + SetFieldValue.GetStringFieldValue(model.ptzd));
			strSql.Append("," + SetFieldValue.GetStringFieldValue(model.bzjb));
			strSql.Append("," + SetFieldValue.GetStringFieldValue(model.xh));
			strSql.Append("," + SetFieldValue.GetStringFieldValue(model.sm));
			strSql.Append("," + SetFieldValue.GetStringFieldValue(model.zt));
			strSql.Append("," + SetFieldValue.GetStringFieldValue(model.last_modified));
			strSql.Append(")");
			return strSql.ToString();
		}
		/// <summary>
		/// 得到一个实体语句
		/// </summary>
		private static string UpdateSqlForValue(db.DictionaryItem model)
		{
			StringBuilder strSql = new StringBuilder();
			// Every column except the key pair zdxmid and yhid is overwritten, including zt and
			// last_modified, so the whole model replaces the stored values.
			strSql.Append("update " + ConfigSetting._US + ".dbo.bz_sjzd_xm set ");
			strSql.Append("zdlbid = " + SetFieldValue.GetStringFieldValue(model.zdlbid));
			strSql.Append(",zdlb = " + SetFieldValue.GetStringFieldValue(model.zdlb));
			strSql.Append(",fzlb = " + SetFieldValue.GetStringFieldValue(model.fzlb));
			strSql.Append(",dm = " + SetFieldValue.GetStringFieldValue(model.dm));
			strSql.Append(",mc = " + SetFieldValue.GetStringFieldValue(model.mc));
			strSql.Append(",fzdm = " + SetFieldValue.GetStringFieldValue(model.fzdm));
			strSql.Append(",sd = " + SetFieldValue.GetStringFieldValue(model.sd));
			strSql.Append(",ty = " + SetFieldValue.GetStringFieldValue(model.ty));
			strSql.Append(",ptzd = " + SetFieldValue.GetStringFieldValue(model.ptzd));
			strSql.Append(",bzjb = " + SetFieldValue.GetStringFieldValue(model.bzjb));
			strSql.Append(",xh = " + SetFieldValue.GetStringFieldValue(model.xh));
			strSql.Append(",sm = " + SetFieldValue.GetStringFieldValue(model.sm));
			strSql.Append(",zt = " + SetFieldValue.GetStringFieldValue(model.zt));
			strSql.Append(",last_modified = " + SetFieldValue.GetStringFieldValue(model.last_modified));
			// Only a row with zt = 0 for this zdxmid and yhid is matched. An already deleted row
			// is left alone, while a model carrying zt = 1 still matches the live row, which is
			// how Delete retires it. The leading 1=1 lets each condition be appended with "and".
			strSql.Append(" where 1=1 and zt= 0 and zdxmid=" + SetFieldValue.GetStringFieldValue(model.zdxmid) );
			strSql.Append(" and yhid=" + SetFieldValue.GetStringFieldValue(model.yhid) );
			return strSql.ToString();
		}
		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		private static DictionaryItem GetModel(DbDataReader reader)
		{
			// The caller must already have called Read() so the reader sits on a row; a null or
			// closed reader yields null.
			if (reader != null && !reader.IsClosed)
			{
				DictionaryItem model = new DictionaryItem();
			    // Each column is copied only when it is not DBNull, so a null column leaves the
			    // property at its default value.
			    if (!(reader["yhid"] is DBNull))model.yhid=Convert.ToString(reader["yhid"]);
			    if (!(reader["zdxmid"] is DBNull))model.zdxmid=Convert.ToString(reader["zdxmid"]);
			    if (!(reader["zdlbid"] is DBNull)) model.zdlbid = Convert.ToString(reader["zdlbid"]);
			    if (!(reader["zdlb"] is DBNull))model.zdlb=Convert.ToString(reader["zdlb"]);
			    if (!(reader["fzlb"] is DBNull))model.fzlb=Convert.ToString(reader["fzlb"]);
			    if (!(reader["dm"] is DBNull))model.dm=Convert.ToString(reader["dm"]);
			    if (!(reader["mc"] is DBNull))model.mc=Convert.ToString(reader["mc"]);
			    if (!(reader["fzdm"] is DBNull))model.fzdm=Convert.ToString(reader["fzdm"]);
			    // sd, ty and ptzd are converted with Convert.ToBoolean, while xh and zt use
			    // Convert.ToByte, which throws OverflowException for values outside 0 to 255.
			    if (!(reader["sd"] is DBNull))model.sd=Convert.ToBoolean(reader["sd"]);
			    if (!(reader["ty"] is DBNull))model.ty=Convert.ToBoolean(reader["ty"]);
			    if (!(reader["ptzd"] is DBNull))model.ptzd=Convert.ToBoolean(reader["ptzd"]);
			    if (!(reader["bzjb"] is DBNull))model.bzjb=Convert.ToString(reader["bzjb"]);
			    if (!(reader["xh"] is DBNull))model.xh=Convert.ToByte(reader["xh"]);
			    if (!(reader["sm"] is DBNull))model.sm=Convert.ToString(reader["sm"]);
			    if (!(reader["zt"] is DBNull))model.zt=Convert.ToByte(reader["zt"]);
			    if (!(reader["last_modified"] is DBNull))model.last_modified=Convert.ToDateTime(reader["last_modified"]);
				return model;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public static List<DictionaryItem> GetModel(DataTable dt)
		{
			// An empty table gives an empty list, never null; the mapping below repeats the reader
			// version and must change along with it.
			List<DictionaryItem> list = new List<DictionaryItem>();
			foreach (DataRow row in dt.Rows)
			{
				DictionaryItem model = new DictionaryItem();
                if (!(row["yhid"] is DBNull)) model.yhid = Convert.ToString(row["yhid"]);
                if (!(row["zdxmid"] is DBNull)) model.zdxmid = Convert.ToString(row["zdxmid"]);
                if (!(row["zdlbid"] is DBNull)) model.zdlbid = Convert.ToString(row["zdlbid"]);
                if (!(row["zdlb"] is DBNull)) model.zdlb = Convert.ToString(row["zdlb"]);
                if (!(row["fzlb"] is DBNull)) model.fzlb = Convert.ToString(row["fzlb"]);
                if (!(row["dm"] is DBNull)) model.dm = Convert.ToString(row["dm"]);
                if (!(row["mc"] is DBNull)) model.mc = Convert.ToString(row["mc"]);
                if (!(row["fzdm"] is DBNull)) model.fzdm = Convert.ToString(row["fzdm"]);
                if (!(row["sd"] is DBNull)) model.sd = Convert.ToBoolean(row["sd"]);
                if (!(row["ty"] is DBNull)) model.ty = Convert.ToBoolean(row["ty"]);
                if (!(row["ptzd"] is DBNull)) model.ptzd = Convert.ToBoolean(row["ptzd"]);
                if (!(row["bzjb"] is DBNull)) model.bzjb = Convert.ToString(row["bzjb"]);
                if (!(row["xh"] is DBNull)) model.xh = Convert.ToByte(row["xh"]);
                if (!(row["sm"] is DBNull)) model.sm = Convert.ToString(row["sm"]);
                if (!(row["zt"] is DBNull)) model.zt = Convert.ToByte(row["zt"]);
                if (!(row["last_modified"] is DBNull)) model.last_modified = Convert.ToDateTime(row["last_modified"]);
                list.Add(model);
			}
			return list;
		}
		#endregion
		#endregion
		/// <summary>
		/// 获得数据实体
		/// </summary>
		/// <param name="zdxmid">字典id</param>
        /// <param name="yhid">用户id</param>
        public static DictionaryItem GetModel(string zdxmid,string yhid) {
			
			// Both keys go through SqlText and are wrapped in quotes, and zt = 0 hides deleted
			// rows. Only the first returned row is mapped.
			string strSql="select * from "+ConfigSetting._US+".dbo.bz_sjzd_xm where 1 = 1 and zt = 0 and zdxmid='"+SqlText(zdxmid)+"' and yhid='"+SqlText(yhid) + "'";
			DictionaryItem model;
			using (DbDataReader reader = DbHelper.ExecuteReader( strSql ) )
			{
                // When no live row matches, the method returns null, which Delete, RzWrite and the
                // MySQL insert-or-update path all treat as the row being absent.
                if (reader.Read())
                {
    				model = GetModel(reader);
				}
				else
				{
					model= null;
				}
				// The using block also disposes the reader when it exits, including when Read or
				// the mapping throws.
				reader.Close();
				reader.Dispose();
			}
			return model;
		}
		/// <summary>
		/// 获得数据实体
		/// </summary>
		/// <param name="yhid">机构id</param>  
		/// <param name="strWhere">查询条件</param>  
		public static List<DictionaryItem> GetModelFilter( string yhid, string strWhere )
		{
			List<DictionaryItem> ListModel = new List<DictionaryItem>();
			// strWhere is appended as given after the yhid condition, so it must begin with a
			// connective such as " and ..." or " order by ...". The extra key alias column is not
			// read by GetModel(DataTable), so it never reaches the returned items.
			string strSql="select *,zdxmid as 'key' from "+ConfigSetting._US+".dbo.bz_sjzd_xm where 1 = 1 and zt = 0 and yhid='"+SqlText(yhid)+"' "+strWhere;
			DataTable dt = DbHelper.Query( strSql ).Tables[0];
			dt.Dispose();
			// With no rows the empty list created above is returned, so callers can iterate
			// without a null check.
			if (dt.Rows.Count > 0)
			{
				ListModel = GetModel(dt);
			}
			return ListModel;
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		/// <param name="zdxmid">字典id</param>
        /// <param name="yhid">用户id</param>
        public static bool Exists(string zdxmid,string yhid)
		{
			// count(1) counts only live rows for the key pair; a null scalar from
			// DbHelper.GetSingle is read as false.
			string strSql="select count(1) from "+ConfigSetting._US+".dbo.bz_sjzd_xm where 1 = 1 and zt = 0 and zdxmid='"+SqlText(zdxmid)+"' and yhid='"+SqlText(yhid) + "'";
			object obj = DbHelper.GetSingle(strSql);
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
		public static void Add(DictionaryItem model)
		{
			// The insert runs at once with no existence check, so calling Add for a pair that
			// already exists sends a second INSERT for it.
			StringBuilder strSql=new StringBuilder();
			strSql.Append(AddSqlForValue(model));
			DbHelper.ExecuteSql(strSql.ToString());
		}
		/// <summary>
		/// 增加一条数据
		/// </summary> 
		public static void Add(List<DictionaryItem>List)
		{
			// Every statement is built before DbHelper.ExecuteSqlTran is called, so a model that
			// throws while building (for example a null entry) stops the call before any SQL is
			// sent.
			ArrayList arrSql = new ArrayList();
			try
			{
				foreach (DictionaryItem model in List)
				{
					arrSql.Add(AddSqlForValue(model));
				}
				DbHelper.ExecuteSqlTran(arrSql);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public static void Update(DictionaryItem model)
		{
			// The update runs at once; if no live row has the model's zdxmid and yhid, the WHERE
			// clause matches nothing.
			StringBuilder strSql=new StringBuilder();
			strSql.Append(UpdateSqlForValue( model ));
			DbHelper.ExecuteSql(strSql.ToString());
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public static void Update(List<DictionaryItem>List)
		{
			// As with the list Add, all UPDATE texts are built first and then passed together in
			// one ExecuteSqlTran call.
			ArrayList arrSql = new ArrayList();
			try
			{
				foreach (DictionaryItem model in List)
				{
					arrSql.Add(UpdateSqlForValue(model));
				}
				DbHelper.ExecuteSqlTran(arrSql);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// 得到一个SQL语句
		/// </summary>
		public static string AddSql(DictionaryItem model)
		{
			// Returns the INSERT text without running it, so a caller can combine it with other
			// statements in its own batch.
			return AddSqlForValue(model);
		}
		/// <summary>
		/// 增加一个语句集合
		/// </summary> 
		public static ArrayList AddSql(List<DictionaryItem>List)
		{
			// Returns one string per model in list order, ready for the caller to pass to
			// something like DbHelper.ExecuteSqlTran.
			ArrayList arrSql = new ArrayList();
			try
			{
				foreach (DictionaryItem model in List)
				{
					arrSql.Add(AddSqlForValue(model));
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return arrSql;
		}

		/// <summary>
		/// 得到一个SQL语句
		/// </summary>
		public static string UpdateSql(DictionaryItem model)
		{
            // Returns the UPDATE text unexecuted; it has the same zt = 0 WHERE clause as Update.
            return UpdateSqlForValue( model );
		}
		/// <summary>
		/// 更新一个语句集合
		/// </summary>
		public static ArrayList UpdateSql(List<DictionaryItem>List)
		{
			ArrayList arrSql = new ArrayList();
			try
			{
				foreach (DictionaryItem model in List)
				{
					arrSql.Add(UpdateSqlForValue(model));
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
			return arrSql;
		}
		/// <summary>
		/// 增加或更新一个数据
		/// </summary>
		public static string InsertUpdateSqlForValue( DictionaryItem model )
		{
			// A null model gives an empty string instead of a statement.
			if (model == null) return string.Empty;
			StringBuilder strSql=new StringBuilder();
			// For MySQL the choice is made now, with a GetModel query, so it reflects the table
			// when the text is built rather than when it runs. Other providers get one T-SQL IF
			// EXISTS ... ELSE statement, which checks at execution time.
			if ( ConfigSetting._providerName == "MySql.Data.MySqlClient" )
			{//MySql.Data.MySqlClient
				var exm = GetModel( model.zdxmid, model.yhid );
				if ( exm == null )
				{
					strSql.Append( AddSqlForValue( model ) );
				}
				else
				{
                    strSql.Append( UpdateSqlForValue( model ) );
				}
			}
			else
			{
                // The existence check uses the same zt = 0 filter as the UPDATE, so when only a
                // deleted row has this key pair, the ELSE branch inserts a new row beside it.
                strSql.Append("IF EXISTS(SELECT yhid FROM " +ConfigSetting._US+".dbo.bz_sjzd_xm where 1=1 and zt=0 and zdxmid='"+SqlText(model.zdxmid) + "' and yhid='"+SqlText(model.yhid) + "')");
				strSql.Append(" BEGIN ");
				strSql.Append(UpdateSqlForValue( model ) );
				strSql.Append(" END");
				strSql.Append(" ELSE");
				strSql.Append(" BEGIN ");
				strSql.Append(AddSqlForValue( model ) );
				strSql.Append(" END");
			}
			return strSql.ToString();
		}
		/// <summary>
		/// 增加或更新一个数据
		/// </summary>
		public static ArrayList InsertUpdateSqlForValue( List<DictionaryItem> List )
		{
			// On MySQL each model costs one GetModel query, and every decision is made before any
			// statement runs. If two models share a key pair that is not yet stored, both see it
			// as absent and both become INSERTs.
			ArrayList arrSql = new ArrayList();
			foreach( var model in List )
			{
				StringBuilder strSql=new StringBuilder();
				if ( ConfigSetting._providerName == "MySql.Data.MySqlClient" )
				{//MySql.Data.MySqlClient
					var exm = GetModel( model.zdxmid, model.yhid );
					if ( exm == null )
					{
						strSql.Append( AddSqlForValue( model ) );
					}
					else
					{
                        strSql.Append( UpdateSqlForValue( model ) );
					}
					arrSql.Add( strSql.ToString() );
				}
				else
				{
                    strSql.Append("IF EXISTS(SELECT yhid FROM " +ConfigSetting._US+".dbo.bz_sjzd_xm where 1=1 and zt=0 and zdxmid='"+SqlText(model.zdxmid) + "' and yhid='"+SqlText(model.yhid) + "')");
					strSql.Append(" BEGIN ");
					strSql.Append(UpdateSqlForValue( model ) );
					strSql.Append(" END");
					strSql.Append(" ELSE");
					strSql.Append(" BEGIN ");
					strSql.Append(AddSqlForValue( model ) );
					strSql.Append(" END;");
					// Trim(';') strips the semicolon added just above, so each entry ends in "
					// END" like the single-model version.
					arrSql.Add( strSql.ToString().Trim( ';' ) );
				}
			}
			return arrSql;
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public static void Delete(string zdxmid,string yhid)
		{
			// Deleting loads the live row, marks it zt = 1 with the current local time and saves
			// it through Update; if no live row exists, nothing happens.
			var model = GetModel(zdxmid, yhid );
			if (model != null)
			{
				model.zt = 1;
			    model.last_modified = System.DateTime.Now;
				Update( model );
			}
			
		}
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public static void Delete(List<DictionaryItem>List)
		{
			ArrayList arrSql = new ArrayList();
			try
			{
				foreach (DictionaryItem model in List)
				{
					// The caller's models are modified in place, and because they are not reloaded
					// from the table, all their other fields also overwrite the stored values when
					// the UPDATE runs.
					model.zt = 1;
			        model.last_modified = System.DateTime.Now;
					arrSql.Add(UpdateSql( model ));
				}
				DbHelper.ExecuteSqlTran(arrSql);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		#region 保存日志

		/// <summary>
		/// 保存日志
		/// </summary>
		public static JArray RzWrite( DictionaryItem model, string status, string rzbz, loginCzy Czy )
		{
            // Entries are made only when a live stored row exists. If the model is new, or the row
            // is already deleted, the result is an empty array. The call must come before the
            // change is saved: after Update, the stored row equals the model and no differences
            // remain.
            JArray arr = new JArray();

			DictionaryItem fmodel= GetModel( model.zdxmid, model.yhid );
		    if ( fmodel != null )
            {
                var fileArr = DbWrite.fileArr( "bz_sjzd_xm" );
                // One pubModel, with a single rzid, is passed to every field entry for this model,
                // so all entries from one call share that header.
                JObject pubModel = RzPubModel( model, status, rzbz, Czy );
                if ( model.yhid != fmodel.yhid )
                {
                    arr.Add( DbWrite.RzObjWrite( "yhid", fileArr, fmodel.yhid, model.yhid, pubModel, Czy.dwid ) );
                }
                // String fields are compared with ordinal equality, so "A" and "a" count as a
                // change, and so do null and "".
                if ( model.zdxmid != fmodel.zdxmid )
                {
                    arr.Add( DbWrite.RzObjWrite( "zdxmid", fileArr, fmodel.zdxmid, model.zdxmid, pubModel, Czy.dwid ) );
                }
                if ( model.zdlbid != fmodel.zdlbid )
                {
                    arr.Add( DbWrite.RzObjWrite( "zdlbid", fileArr, fmodel.zdlbid, model.zdlbid, pubModel, Czy.dwid ) );
                }
                if ( model.zdlb != fmodel.zdlb )
                {
                    arr.Add( DbWrite.RzObjWrite( "zdlb", fileArr, fmodel.zdlb, model.zdlb, pubModel, Czy.dwid ) );
                }
                if ( model.fzlb != fmodel.fzlb )
                {
                    arr.Add( DbWrite.RzObjWrite( "fzlb", fileArr, fmodel.fzlb, model.fzlb, pubModel, Czy.dwid ) );
                }
                if ( model.dm != fmodel.dm )
                {
                    arr.Add( DbWrite.RzObjWrite( "dm", fileArr, fmodel.dm, model.dm, pubModel, Czy.dwid ) );
                }
                if ( model.mc != fmodel.mc )
                {
                    arr.Add( DbWrite.RzObjWrite( "mc", fileArr, fmodel.mc, model.mc, pubModel, Czy.dwid ) );
                }
                if ( model.fzdm != fmodel.fzdm )
                {
                    arr.Add( DbWrite.RzObjWrite( "fzdm", fileArr, fmodel.fzdm, model.fzdm, pubModel, Czy.dwid ) );
                }
                if ( model.sd != fmodel.sd )
                {
                    arr.Add( DbWrite.RzObjWrite( "sd", fileArr, fmodel.sd, model.sd, pubModel, Czy.dwid ) );
                }
                if ( model.ty != fmodel.ty )
                {
                    arr.Add( DbWrite.RzObjWrite( "ty", fileArr, fmodel.ty, model.ty, pubModel, Czy.dwid ) );
                }
                if ( model.ptzd != fmodel.ptzd )
                {
                    arr.Add( DbWrite.RzObjWrite( "ptzd", fileArr, fmodel.ptzd, model.ptzd, pubModel, Czy.dwid ) );
                }
                if ( model.bzjb != fmodel.bzjb )
                {
                    arr.Add( DbWrite.RzObjWrite( "bzjb", fileArr, fmodel.bzjb, model.bzjb, pubModel, Czy.dwid ) );
                }
                if ( model.xh != fmodel.xh )
                {
                    arr.Add( DbWrite.RzObjWrite( "xh", fileArr, fmodel.xh, model.xh, pubModel, Czy.dwid ) );
                }
                if ( model.sm != fmodel.sm )
                {
                    arr.Add( DbWrite.RzObjWrite( "sm", fileArr, fmodel.sm, model.sm, pubModel, Czy.dwid ) );
                }
                if ( model.zt != fmodel.zt )
                {
                    arr.Add( DbWrite.RzObjWrite( "zt", fileArr, fmodel.zt, model.zt, pubModel, Czy.dwid ) );
                }
                // The timestamp comparison is exact, so any difference, even a fraction of a
                // second, adds a last_modified entry.
                if ( model.last_modified != fmodel.last_modified )
                {
                    arr.Add( DbWrite.RzObjWrite( "last_modified", fileArr, fmodel.last_modified, model.last_modified, pubModel, Czy.dwid ) );
                }

			}

			return arr;
		}
        /// <summary>
        /// 保存日志
        /// </summary>
        public static JArray RzWriteList( List<DictionaryItem> models, string status, string rzbz, loginCzy Czy )
        {
            // Each model does its own GetModel lookup, and JArray.Merge with default settings
            // appends the model's entries to the end, so the result keeps model order.
            var arr = new JArray();
            foreach ( var model in models )
            {
                var modelRzArr = RzWrite( model, status, rzbz, Czy );
                arr.Merge( modelRzArr );
            }

            return arr;
        }
        /// <summary>
        /// 日志:公共模型
        /// </summary>
        private static JObject RzPubModel( DictionaryItem model, string status, string rzbz, loginCzy Czy)
        {
            // The model is serialized and parsed back, so modelJson's property names follow
            // DictionaryItem's JSON serialization. The header takes the operator's yhid, czyid and
            // name from Czy; an empty status becomes "edit", an empty rzbz becomes "数据变更", and rq
            // is the local time.
            JArray fileArr = DbWrite.fileArr( "bz_sjzd_xm", "1" );
            JObject modelJson = JObject.Parse( JsonConvert.SerializeObject( model ) );
            JObject pubModel = new JObject();
            pubModel.Add( "yhid", Czy.yhid );
            // Format "N" gives 32 hex digits with no hyphens. A fresh GUID is made on each call,
            // so in RzWriteList every model gets its own rzid.
            pubModel.Add( "rzid", Guid.NewGuid().ToString( "N" ) );
            pubModel.Add( "czyid", Czy.czyid );
            pubModel.Add( "czyxm", Czy.xm );
            pubModel.Add( "rq", System.DateTime.Now );
            pubModel.Add( "status", string.IsNullOrEmpty( status ) ? "edit" : status );
            pubModel.Add( "rzbz", string.IsNullOrEmpty( rzbz ) ? "数据变更" : rzbz );
            pubModel.Add( "tbname", "bz_sjzd_xm" );
            DbWrite.fileWrite( pubModel, modelJson, fileArr );
            return pubModel;
        }
        #endregion

        #endregion
	}
}
