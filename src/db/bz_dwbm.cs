/*
 * Carries one bz_dwbm row. Program stores two rows with bmid_f "0", and the tests key rows by yhid
 * plus bmid.
 */
using System;

namespace db
{
    /// <summary>
    /// 实体:bz_dwbm
    /// </summary>
    public class bz_dwbm
    {
        public string yhid { get; set; }
        public string bmid { get; set; }
        public string bmid_f { get; set; }
        public string bmmc { get; set; }
        public string bmxx { get; set; }
        public byte? ty { get; set; }
        public string bz { get; set; }
        public string hyfl { get; set; }
        public byte? zt { get; set; }
        public DateTime? cjrq { get; set; }
        public string cjr { get; set; }
        public string cjrid { get; set; }
        public DateTime? last_modified { get; set; }
    }
}
