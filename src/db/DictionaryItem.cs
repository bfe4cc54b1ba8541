/*
 * Carries one bz_sjzd_xm row for SjzdXmRepository. The tests pass its key as zdxmid first and yhid
 * second, the reverse of most tables.
 */
using System;

namespace db
{
    /// <summary>
    /// 实体:bz_sjzd_xm
    /// </summary>
    public class DictionaryItem
    {
        public string yhid { get; set; }
        public string zdxmid { get; set; }
        public string zdlbid { get; set; }
        public string zdlb { get; set; }
        public string fzlb { get; set; }
        public string dm { get; set; }
        public string mc { get; set; }
        public string fzdm { get; set; }
        public bool? sd { get; set; }
        public bool? ty { get; set; }
        public bool? ptzd { get; set; }
        public string bzjb { get; set; }
        /// <summary>
        /// xh is byte?, so it holds 0 to 255.
        /// </summary>
        public byte? xh { get; set; }
        public string sm { get; set; }
        public byte? zt { get; set; }
        public DateTime? last_modified { get; set; }
    }
}
