/*
 * Carries one dm_yw_cpxx row for ProductDataAccess. The tests key it by yhid plus cpid. The cpid
 * and cpmc names also appear in UserProduct and YybbglModel.
 */
using System;

namespace db
{
    /// <summary>
    /// 实体:dm_yw_cpxx
    /// </summary>
    public class ProductRecord
    {
        public string yhid { get; set; }
        public string cpid { get; set; }
        public string cpmc { get; set; }
        public string cpsm { get; set; }
        public string cpjg { get; set; }
        public string yyms { get; set; }
        public string fmimg { get; set; }
        public bool? ty { get; set; }
        public string bz { get; set; }
        public byte? zt { get; set; }
        public DateTime? cjrq { get; set; }
        public string cjr { get; set; }
        public string cjrid { get; set; }
        public DateTime? last_modified { get; set; }
    }
}
