/*
 * Carries one sj_yw_yhxx_cp row, which the tests address by three keys through UserProductDao:
 * yhid, dwid and cpid.
 */
using System;

namespace db
{
    /// <summary>
    /// 实体:sj_yw_yhxx_cp
    /// </summary>
    public class UserProduct
    {
        public string yhid { get; set; }
        public string dwid { get; set; }
        public string cpid { get; set; }
        public string cpmc { get; set; }
        public byte? zt { get; set; }
        public DateTime? last_modified { get; set; }
    }
}
