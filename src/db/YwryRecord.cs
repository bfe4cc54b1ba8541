/*
 * Carries one dm_yw_ywry row, keyed by yhid plus czyid.
 */
using System;

namespace db
{
    /// <summary>
    /// 实体:dm_yw_ywry
    /// </summary>
    public class YwryRecord
    {
        public string yhid { get; set; }
        public string czyid { get; set; }
        /// <summary>
        /// gdlx is a single string. The tests store a comma-joined value such as 维修,安装 and get it
        /// back unchanged from czyGdfl.
        /// </summary>
        public string gdlx { get; set; }
        public byte? ty { get; set; }
        public string bz { get; set; }
        public byte? zt { get; set; }
        public DateTime? cjrq { get; set; }
        public string cjr { get; set; }
        public string cjrid { get; set; }
        public DateTime? last_modified { get; set; }
    }
}
