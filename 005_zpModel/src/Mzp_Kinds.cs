namespace zp_Model
{
    /// <summary>
    /// 实体类zp_Kinds（资讯、招聘会等分类）
    /// </summary>
    public class Mzp_Kinds
    {
        public int ID { get; set; }
        public string KindName { get; set; }
        public int FatherId { get; set; }
        public string TypeName { get; set; }
        public int IdDesc { get; set; }
    }
}
