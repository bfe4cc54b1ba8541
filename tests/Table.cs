using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CoreModels;
using Newtonsoft.Json.Linq;

namespace DbSql.Tests
{
    /// <summary>
    /// One class of src/ as a caller uses it: its methods, its key columns (in the order that
    /// GetModel takes them) and a text column that the tests change.
    /// </summary>
    public class Table<T> where T : new()
    {
        public string Name;
        public string Field;
        public string[] Keys;
        public Action<List<T>> Add;
        public Func<string[], T> Get;
        public Func<string[], bool> Exists;
        public Func<string, string, List<T>> Filter;
        public Action<T> Update;
        public Func<List<T>, ArrayList> InsertUpdate;
        public Action<string[]> Delete;
        public Func<T, string, string, loginCzy, JArray> RzWrite;

        public static object Value(object model, string column)
        {
            return model.GetType().GetProperty(column).GetValue(model);
        }

        public static void Set(object model, string column, object value)
        {
            model.GetType().GetProperty(column).SetValue(model, value);
        }

        /// <summary>
        /// A record not yet stored: new Guids for its keys, but yhid
        /// </summary>
        public T New(string yhid)
        {
            T model = new T();
            foreach (string key in Keys)
            {
                Set(model, key, key == "yhid" ? yhid : Guid.NewGuid().ToString("N"));
            }
            Set(model, Field, "甲");
            Set(model, "zt", (byte)0);
            Set(model, "last_modified", new DateTime(2026, 1, 2, 3, 4, 5));
            return model;
        }

        public string[] KeyValues(T model)
        {
            return Keys.Select(key => (string)Value(model, key)).ToArray();
        }

        /// <summary>
        /// Add a list, read back, update, insert-or-update through DbHelper.ExecuteSqlTran, delete
        /// </summary>
        public void Records()
        {
            string yhid = Guid.NewGuid().ToString("N");
            T a = New(yhid);
            Add(new List<T> { a, New(yhid) });
            Assert.Equal("甲", Value(Get(KeyValues(a)), Field));
            Assert.True(Exists(KeyValues(a)));
            Assert.Equal(2, Filter(yhid, "").Count);

            T stored = Get(KeyValues(a));
            Set(stored, Field, "乙");
            Update(stored);
            Assert.Equal("乙", Value(Get(KeyValues(a)), Field));

            Set(stored, Field, "丙");
            T c = New(yhid);
            DBCore.DbHelper.ExecuteSqlTran(InsertUpdate(new List<T> { stored, c }));
            Assert.Equal("丙", Value(Get(KeyValues(a)), Field));
            Assert.True(Exists(KeyValues(c)));

            Delete(KeyValues(a));
            Assert.Null(Get(KeyValues(a)));
            Assert.False(Exists(KeyValues(a)));
            // insert-or-update of a deleted record is refused, not passed over in silence
            Assert.ThrowsAny<Exception>(() => DBCore.DbHelper.ExecuteSqlTran(InsertUpdate(new List<T> { stored })));
        }

        /// <summary>
        /// RzWrite of a copy with two changed fields gives two rows; of a record not stored, none
        /// </summary>
        public void Log()
        {
            T a = New(Guid.NewGuid().ToString("N"));
            Add(new List<T> { a });
            T copy = Get(KeyValues(a));
            DateTime stamp = (DateTime)Value(copy, "last_modified");
            Set(copy, Field, "乙");
            Set(copy, "last_modified", stamp.AddDays(1));
            loginCzy czy = new loginCzy { yhid = (string)Value(a, "yhid"), czyid = "czy01", xm = "张三", dwid = "dw01" };

            JArray rows = RzWrite(copy, "edit", "改名", czy);
            Assert.Equal(2, rows.Count);
            JToken text = rows.Single(row => (string)row["field"] == Field);
            Assert.Equal("甲", (string)text["oldvalue"]);
            Assert.Equal("乙", (string)text["newvalue"]);
            JToken date = rows.Single(row => (string)row["field"] == "last_modified");
            Assert.Equal("最后修改时间", (string)date["caption"]);
            Assert.Equal(stamp, (DateTime)date["oldvalue"]);
            Assert.Equal(stamp.AddDays(1), (DateTime)date["newvalue"]);
            foreach (JToken row in rows)
            {
                Assert.Equal("张三", (string)row["czyxm"]);
                Assert.Equal("改名", (string)row["rzbz"]);
                Assert.Equal(Name, (string)row["tbname"]);
                Assert.Null(row[Field]);
                // the row names its record by its key columns; dwid is the operator's
                Assert.Equal("dw01", (string)row["dwid"]);
                foreach (string key in Keys.Where(key => key != "dwid"))
                {
                    Assert.Equal((string)Value(a, key), (string)row[key]);
                }
            }

            Assert.Empty(RzWrite(New(czy.yhid), "edit", "改名", czy));
        }
    }
}
