/*
 * Carries one sj_yw_yhxx row for UserInfoSql. The tests key it by yhid plus dwid and use dwmc as
 * its Field. dwid also appears on several other entities and on loginCzy.
 */
using System;

namespace db
{
    /// <summary>
    /// 实体:sj_yw_yhxx
    /// </summary>
    public class sj_yw_yhxx
    {
        public string yhid { get; set; }
        public string dwid { get; set; }
        public string sjly { get; set; }
        public string dwmc { get; set; }
        public string txdz { get; set; }
        public string dwlb { get; set; }
        public string ywlx { get; set; }
        public int? gzznum { get; set; }
        public string lxr { get; set; }
        public string lxr_dh { get; set; }
        public string dqid { get; set; }
        public string bz { get; set; }
        public bool? ty { get; set; }
        /// <summary>
        /// zt is byte? as in the other entities, while ty here is bool?.
        /// </summary>
        public byte? zt { get; set; }
        public DateTime? cjrq { get; set; }
        public string cjr { get; set; }
        public string cjrid { get; set; }
        public DateTime? last_modified { get; set; }
    }
}
