/*
 * Carries one bz_xtsz row for SystemSettingRepository. The tests key it by sjid first and yhid
 * second, and use mc as its Field.
 */
using System;

namespace db
{
    /// <summary>
    /// 实体:bz_xtsz
    /// </summary>
    public class SystemSetting
    {
        public string yhid { get; set; }
        public string sjid { get; set; }
        public string yyid { get; set; }
        public string yycx { get; set; }
        public string dm { get; set; }
        public string mc { get; set; }
        /// <summary>
        /// ty, xs and gd are nullable flags, so null stays distinct from false.
        /// </summary>
        public bool? ty { get; set; }
        public bool? xs { get; set; }
        public bool? gd { get; set; }
        public string lx { get; set; }
        public string dqz { get; set; }
        public string mrz { get; set; }
        public string qzfw { get; set; }
        public string bz { get; set; }
        public byte? zt { get; set; }
        public DateTime? last_modified { get; set; }
    }
}
