/*
 * Carries one sj_yw_gdjl row for WorkRecordDao. The tests key it by yhid plus gdid and use gdtitle
 * as its Field.
 */
using System;

namespace db
{
    /// <summary>
    /// 实体:sj_yw_gdjl
    /// </summary>
    public class WorkRecord
    {
        public string yhid { get; set; }
        public string gdid { get; set; }
        public string gdlx { get; set; }
        public string dh { get; set; }
        public DateTime? gdrq { get; set; }
        public string gdtitle { get; set; }
        public string gdlr { get; set; }
        /// <summary>
        /// The columns that start with tj keep ids and names side by side, all as text.
        /// </summary>
        public string tjyhid { get; set; }
        public string tjyhmc { get; set; }
        public string tjdwid { get; set; }
        public string tjdwmc { get; set; }
        public string tjr { get; set; }
        public string tjrid { get; set; }
        /// <summary>
        /// gdsl opens a group of columns that share its prefix. gdsl is a nullable flag and gdsl_sj
        /// a nullable time.
        /// </summary>
        public bool? gdsl { get; set; }
        public DateTime? gdsl_sj { get; set; }
        public string gdsl_slr { get; set; }
        public string gdsl_slrid { get; set; }
        public string gdsl_sljg { get; set; }
        public string gdsl_sljgsm { get; set; }
        public string bz { get; set; }
        public byte? zt { get; set; }
        public DateTime? cjrq { get; set; }
        public DateTime? last_modified { get; set; }
    }
}
