/*
 * Runs one round trip against the configured database through the static Bzdwbm methods, all keyed
 * by a fresh yhid. It stores two departments and lists them, then renames one and prints its
 * change log before saving the rename. Last, it deletes the other department, checks that it
 * exists no more, and lists what is left.
 */
using System;
using System.Collections.Generic;
using CoreModels;
using DbSql;

namespace Example
{
    /// <summary>
    /// 示例:以调用方的方式使用类库,连接 dbsettings.json 所指的数据库
    /// </summary>
    public static class Program
    {
        public static void Main()
        {
            // A new 32-hex-digit id on each run keeps these rows apart from rows written by
            // earlier runs.
            string yhid = Guid.NewGuid().ToString("N");
            loginCzy czy = new loginCzy { yhid = yhid, czyid = "czy01", xm = "张三", dwid = "dw01" };

            Bzdwbm.Add(new List<db.bz_dwbm>
            {
                new db.bz_dwbm { yhid = yhid, bmid = "b01", bmid_f = "0", bmmc = "财务部", zt = 0, cjrq = DateTime.Now, last_modified = DateTime.Now },
                new db.bz_dwbm { yhid = yhid, bmid = "b02", bmid_f = "0", bmmc = "销售部", zt = 0, cjrq = DateTime.Now, last_modified = DateTime.Now }
            });
            Print("stored:", yhid);

            db.bz_dwbm dept = Bzdwbm.GetModel(yhid, "b01");
            dept.bmmc = "财务审计部";
            Console.WriteLine("change log:");
            // RzWrite is called before Update, so at this point the stored row still holds the old
            // name.
            Console.WriteLine(Bzdwbm.RzWrite(dept, "edit", "部门改名", czy));
            Bzdwbm.Update(dept);

            Bzdwbm.Delete(yhid, "b02");
            Console.WriteLine("b02 exists after delete: " + Bzdwbm.Exists(yhid, "b02"));
            Print("left:", yhid);
        }

        private static void Print(string title, string yhid)
        {
            Console.WriteLine(title);
            foreach (db.bz_dwbm dept in Bzdwbm.GetModelFilter(yhid, " order by bmid"))
            {
                Console.WriteLine("  " + dept.bmid + " " + dept.bmmc);
            }
        }
    }
}
