/*
 * Carries one dm_zsk_info row for Dmzskinfo. The tests key it by yhid plus sjid. Its zsid column
 * has the same name as the KnowledgeItem key.
 */
using System;

namespace db
{
    /// <summary>
    /// 实体:dm_zsk_info
    /// </summary>
    public class dm_zsk_info
    {
        public string yhid { get; set; }
        public string sjid { get; set; }
        public string zsid { get; set; }
        public int? xh { get; set; }
        public string infotype { get; set; }
        public string pinfo { get; set; }
        public string info { get; set; }
        public string bz { get; set; }
        public byte? zt { get; set; }
        public DateTime? last_modified { get; set; }
    }
}
