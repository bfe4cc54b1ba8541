/*
 * Carries one dm_zsk row for KnowledgeItemRepository. The tests key it by yhid plus zsid and use
 * title as its Field. groupid and groupname have the same names as columns of dm_zsk_group, but
 * nothing in this class links the two.
 */
using System;

namespace db
{
    /// <summary>
    /// 实体:dm_zsk
    /// </summary>
    public class KnowledgeItem
    {
        public string yhid { get; set; }
        public string zsid { get; set; }
        public string title { get; set; }
        public string description { get; set; }
        public int? xh { get; set; }
        public string groupid { get; set; }
        public string groupname { get; set; }
        public string code { get; set; }
        public string badge { get; set; }
        public string liststyle { get; set; }
        public string viewimgurl { get; set; }
        public string keywords { get; set; }
        public string author { get; set; }
        public string tags { get; set; }
        public string tags_id { get; set; }
        public string tags_pid { get; set; }
        public DateTime? publistime { get; set; }
        public string xqph { get; set; }
        /// <summary>
        /// wzzl and ydsc are decimal?, so fractional values keep their exact digits.
        /// </summary>
        public decimal? wzzl { get; set; }
        public decimal? ydsc { get; set; }
        public int? sjph { get; set; }
        public bool? sfyc { get; set; }
        public string yc_author { get; set; }
        public bool? ty { get; set; }
        public string dwid { get; set; }
        public string bz { get; set; }
        public byte? zt { get; set; }
        public DateTime? cjrq { get; set; }
        public string cjr { get; set; }
        /// <summary>
        /// cjrq, cjr and cjrid appear together, as they do on several other entities.
        /// </summary>
        public string cjrid { get; set; }
        public DateTime? last_modified { get; set; }
    }
}
