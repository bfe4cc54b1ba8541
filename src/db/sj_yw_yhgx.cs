/*
 * Carries one sj_yw_yhgx row for UserRelationDao. The tests address it by three keys, yhid, sjid
 * and dwid, and use gxr as its Field.
 */
using System;

namespace db
{
    /// <summary>
    /// 实体:sj_yw_yhgx
    /// </summary>
    public class sj_yw_yhgx
    {
        public string yhid { get; set; }
        public string sjid { get; set; }
        public string dwid { get; set; }
        public string gxr { get; set; }
        public string gxrid { get; set; }
        public DateTime? gxrq { get; set; }
        /// <summary>
        /// gxcs is a nullable flag, with gxcs_jg as free text beside it.
        /// </summary>
        public bool? gxcs { get; set; }
        public string gxcs_jg { get; set; }
        public string gxsm { get; set; }
        public string bz { get; set; }
        public byte? zt { get; set; }
        public DateTime? cjrq { get; set; }
        public string cjr { get; set; }
        public string cjrid { get; set; }
        public DateTime? last_modified { get; set; }
    }
}
