/*
 * Carries one sj_yw_yybbgl row as settable properties. Its value-type columns are nullable, so a
 * database null can be held. The tests address a row by yhid plus sjid through YybbglDataAccess.
 */
using System;

namespace CoreModels
{
    /// <summary>
    /// 实体:sj_yw_yybbgl
    /// </summary>
    public class YybbglModel
    {
        public string yhid { get; set; }
        public string sjid { get; set; }
        public string cpid { get; set; }
        public string cpmc { get; set; }
        public string wjfl { get; set; }
        public int? wjflxh { get; set; }
        public string wjdx { get; set; }
        public DateTime? scrq { get; set; }
        public string scr { get; set; }
        public string wjdz { get; set; }
        public string wjtitle { get; set; }
        public string wjsm { get; set; }
        public DateTime? yxq { get; set; }
        public byte? zt { get; set; }
        public DateTime? last_modified { get; set; }
    }
}
