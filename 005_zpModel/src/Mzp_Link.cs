namespace zp_Model
{
    /// <summary>
    /// 实体类zp_Link（友情链接）
    /// </summary>
    public class Mzp_Link
    {
        public int ID { get; set; }
        public string L_Name { get; set; }
        public string L_Http { get; set; }
        public string ImgUrl { get; set; }
        public int? IsIndex { get; set; }
        public int Sort { get; set; }
    }
}
