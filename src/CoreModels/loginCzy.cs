/*
 * Carries the operator that Program passes to RzWrite along with a changed record.
 */
namespace CoreModels
{
    /// <summary>
    /// 登录操作员:数据变更日志记在其名下
    /// </summary>
    public class loginCzy
    {
        public string yhid { get; set; }
        public string czyid { get; set; }
        public string xm { get; set; }
        public string dwid { get; set; }
    }
}
