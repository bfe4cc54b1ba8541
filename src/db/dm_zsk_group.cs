/*
 * Carries one dm_zsk_group row for Dmzskgroup. The tests key it by yhid plus groupid and use
 * groupname as its Field. totalnum is a nullable int.
 */
using System;

namespace db
{
    /// <summary>
    /// 实体:dm_zsk_group
    /// </summary>
    public class dm_zsk_group
    {
        public string yhid { get; set; }
        public string groupid { get; set; }
        public string groupname { get; set; }
        public int? totalnum { get; set; }
        public string groupinfo { get; set; }
        public string bz { get; set; }
        public string dwid { get; set; }
        public byte? zt { get; set; }
        public DateTime? cjrq { get; set; }
        public string cjr { get; set; }
        public string cjrid { get; set; }
        public DateTime? last_modified { get; set; }
    }
}
