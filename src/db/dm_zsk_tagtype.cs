/*
 * Carries one dm_zsk_tagtype row for TagTypeRepository. The tests key it by yhid plus id.
 */
using System;

namespace db
{
    /// <summary>
    /// 实体:dm_zsk_tagtype
    /// </summary>
    public class dm_zsk_tagtype
    {
        public string yhid { get; set; }
        public string id { get; set; }
        public string pid { get; set; }
        public string mc { get; set; }
        public string code { get; set; }
        public int? xh { get; set; }
        /// <summary>
        /// isLeaf and leve are kept as stored; nothing in this class derives them from pid.
        /// </summary>
        public bool? isLeaf { get; set; }
        public int? leve { get; set; }
        public string src { get; set; }
        public bool? ty { get; set; }
        public string bz { get; set; }
        public byte? zt { get; set; }
        public DateTime? last_modified { get; set; }
    }
}
