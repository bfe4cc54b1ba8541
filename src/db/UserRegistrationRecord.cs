/*
 * Carries one sj_yw_yhzcjl row for UserRegistrationRecordRepository. The tests key it by yhid plus
 * zcid and use zcr as its Field.
 */
using System;

namespace db
{
    /// <summary>
    /// 实体:sj_yw_yhzcjl
    /// </summary>
    public class UserRegistrationRecord
    {
        public string yhid { get; set; }
        public string zcid { get; set; }
        public DateTime? zcrq { get; set; }
        public string zcr { get; set; }
        public string zcrid { get; set; }
        public string zcyhid { get; set; }
        public string y_xlh { get; set; }
        public string x_xlh { get; set; }
        public string bz { get; set; }
        public string dwid { get; set; }
        public byte? zt { get; set; }
        public DateTime? last_modified { get; set; }
    }
}
