/*
 * Checks rules of the data layer against a live database. ExecuteSqlTran applies a statement list
 * all-or-nothing, and stored values read back unchanged. InsertUpdateSqlForValue builds an
 * update-else-insert for SQL Server, and RzWrite falls back to default log values. Tests that
 * store rows use a fresh Guid for yhid, so their keys are not ones an earlier run used.
 */
using System;
using System.Collections;
using System.Data.Common;
using CoreModels;
using DBCore;
using Newtonsoft.Json.Linq;

namespace DbSql.Tests
{
    /// <summary>
    /// The rules that the jobs rest on
    /// </summary>
    public class RuleTests
    {
        [Fact(DisplayName = "ExecuteSqlTran rolls back every statement when one fails")]
        public void ExecuteSqlTranRollsBack()
        {
            db.bz_dwbm dept = new db.bz_dwbm { yhid = Guid.NewGuid().ToString("N"), bmid = "b01", bmmc = "财务部", zt = 0 };
            // The same insert twice makes the second fail on the duplicate record, so the first
            // must be undone too, which the Exists check confirms.
            ArrayList sqlList = new ArrayList { Bzdwbm.AddSql(dept), Bzdwbm.AddSql(dept) };

            Assert.ThrowsAny<DbException>(() => DbHelper.ExecuteSqlTran(sqlList));
            Assert.False(Bzdwbm.Exists(dept.yhid, dept.bmid));
        }

        [Fact(DisplayName = "Field values come back unchanged")]
        public void FieldValuesRoundTrip()
        {
            // The title mixes a quote, backslashes, brackets and a dotted name, and the other
            // fields cover null, both bools, a leap-day time, four decimals and a negative number,
            // so lossy escaping or conversion would show.
            db.KnowledgeItem item = new db.KnowledgeItem
            {
                yhid = Guid.NewGuid().ToString("N"), zsid = Guid.NewGuid().ToString("N"), zt = 0,
                title = "O'Brien \\ [key] a.dbo.b C:\\", description = null, sfyc = true, ty = false,
                publistime = new DateTime(2024, 2, 29, 13, 45, 10), wzzl = 1234.5678m, xh = -7
            };
            KnowledgeItemRepository.Add(item);

            db.KnowledgeItem back = KnowledgeItemRepository.GetModel(item.yhid, item.zsid);
            Assert.Equal(item.title, back.title);
            Assert.Null(back.description);
            Assert.True(back.sfyc);
            Assert.False(back.ty);
            Assert.Equal(item.publistime, back.publistime);
            Assert.Equal(item.wzzl, back.wzzl);
            Assert.Equal(item.xh, back.xh);
        }

        [Fact(DisplayName = "InsertUpdateSqlForValue on SQL Server")]
        public void InsertUpdateSqlOnSqlServer()
        {
            string provider = ConfigSetting._providerName;
            // The provider is a shared static, so it is put back in finally even when an assert
            // fails.
            ConfigSetting._providerName = "System.Data.SqlClient";
            try
            {
                // The quote in bmid must come out doubled, as 'b''1', while the backslash in bmmc
                // stays as written.
                db.bz_dwbm dept = new db.bz_dwbm { yhid = "u1", bmid = "b'1", bmmc = "a\\b", zt = 0 };
                string sql = Bzdwbm.InsertUpdateSqlForValue(dept);

                Assert.Equal("IF EXISTS(SELECT yhid FROM " + ConfigSetting._US + ".dbo.bz_dwbm where 1=1 and zt=0 and yhid='u1' and bmid='b''1')"
                    + " BEGIN " + Bzdwbm.UpdateSql(dept) + " END ELSE BEGIN " + Bzdwbm.AddSql(dept) + " END", sql);
                Assert.Contains("bmmc = 'a\\b',", sql);
                // A null model gives an empty string rather than SQL.
                Assert.Equal("", Bzdwbm.InsertUpdateSqlForValue((db.bz_dwbm)null));
            }
            finally
            {
                ConfigSetting._providerName = provider;
            }
        }

        [Fact(DisplayName = "Change log status and rzbz default to edit and 数据变更")]
        public void ChangeLogDefaults()
        {
            db.bz_dwbm dept = new db.bz_dwbm { yhid = Guid.NewGuid().ToString("N"), bmid = "b01", bmmc = "财务部", zt = 0 };
            Bzdwbm.Add(dept);
            // Only bmmc differs from the stored row, so RzWrite gives exactly one row, and its
            // null status and empty rzbz fall back to the defaults checked below.
            dept.bmmc = "销售部";

            JToken row = Assert.Single(Bzdwbm.RzWrite(dept, null, "", new loginCzy { yhid = dept.yhid, czyid = "czy01", xm = "张三", dwid = "dw01" }));
            Assert.Equal("edit", (string)row["status"]);
            Assert.Equal("数据变更", (string)row["rzbz"]);
        }
    }
}
