/*
 * Carries one bz_sjzd_lb row as settable properties. The tests reach it by yhid plus zdlbid
 * through DictionaryCategoryDao and name lb as its Field.
 */
using System;

namespace db
{
    /// <summary>
    /// 实体:bz_sjzd_lb
    /// </summary>
    public class DictionaryCategory
    {
        public string yhid { get; set; }
        public string zdlbid { get; set; }
        public string yyid { get; set; }
        public string yymc { get; set; }
        public string zdlbid_f { get; set; }
        public string lb { get; set; }
        public string fzlb { get; set; }
        public string dm { get; set; }
        public string mc { get; set; }
        /// <summary>
        /// sd, ty, ptzd and yz are bool?, so a value that was never set stays null instead of
        /// false.
        /// </summary>
        public bool? sd { get; set; }
        public bool? ty { get; set; }
        public bool? ptzd { get; set; }
        public bool? yz { get; set; }
        public string bzjb { get; set; }
        public string sm { get; set; }
        public byte? zt { get; set; }
        public DateTime? last_modified { get; set; }
    }
}
