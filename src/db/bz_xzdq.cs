/*
 * Carries one bz_xzdq region row. The region tests show RegionAccess nesting each row under the
 * row whose dqid equals its dqid_f, with "0" as the top parent.
 */
using System;

namespace db
{
    /// <summary>
    /// 实体:bz_xzdq
    /// </summary>
    public class bz_xzdq
    {
        public string yhid { get; set; }
        public string dqid { get; set; }
        public string dqid_f { get; set; }
        public string bjdm { get; set; }
        public string dqmc { get; set; }
        public string pybm { get; set; }
        public string dqfhmc { get; set; }
        /// <summary>
        /// xzjb is byte?. The tests store 2, 3 and 4 for three nested levels.
        /// </summary>
        public byte? xzjb { get; set; }
        public string xzjbmc { get; set; }
        public string lng { get; set; }
        public string lat { get; set; }
        public bool? ty { get; set; }
        public string bz { get; set; }
        public string dwid { get; set; }
        public byte? zt { get; set; }
        public DateTime? last_modified { get; set; }
    }
}
