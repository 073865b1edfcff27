namespace zp_Model
{
    /// <summary>
    /// 实体类zp_Content（网站单页内容）
    /// </summary>
    public class Mzp_Content
    {
        public int ID { get; set; }
        public string Con_Content { get; set; }
        public int Con_Type { get; set; }
    }
}
