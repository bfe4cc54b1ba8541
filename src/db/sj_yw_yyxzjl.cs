/*
 * Carries one sj_yw_yyxzjl row for SjYwYyxzjlDataAccess. The tests key it by yhid plus xzid and
 * use xzr as its Field.
 */
using System;

namespace db
{
    /// <summary>
    /// 实体:sj_yw_yyxzjl
    /// </summary>
    public class sj_yw_yyxzjl
    {
        public string yhid { get; set; }
        public string xzid { get; set; }
        public string sjid { get; set; }
        public DateTime? xzrq { get; set; }
        public string xzr { get; set; }
        public string xzrid { get; set; }
        public string bz { get; set; }
        public byte? zt { get; set; }
        public DateTime? last_modified { get; set; }
    }
}
