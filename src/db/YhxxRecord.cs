/*
 * Carries one sj_yw_yhxx_ywxx row for SjYwYhxxYwxxRepository. The tests key it by yhid plus sjid
 * and use sm as its Field.
 */
using System;

namespace db
{
    /// <summary>
    /// 实体:sj_yw_yhxx_ywxx
    /// </summary>
    public class YhxxRecord
    {
        public string yhid { get; set; }
        public string sjid { get; set; }
        public int? xh { get; set; }
        public string sjlb { get; set; }
        /// <summary>
        /// v1 to v3 are plain string columns; any typing is up to the caller.
        /// </summary>
        public string v1 { get; set; }
        public string v2 { get; set; }
        public string v3 { get; set; }
        public bool? ty { get; set; }
        public string bz { get; set; }
        public string sm { get; set; }
        public string dwid { get; set; }
        public byte? zt { get; set; }
        public string cjr { get; set; }
        public string cjrid { get; set; }
        public DateTime? cjrq { get; set; }
        public DateTime? last_modified { get; set; }
    }
}
