namespace zp_Model
{
    /// <summary>
    /// 实体类zp_Menu（后台菜单）
    /// </summary>
    public class Mzp_Menu
    {
        public int ID { get; set; }
        public string MenuName { get; set; }
        public string MenuUrl { get; set; }
        public int? ParentId { get; set; }
        public int Sort { get; set; }
    }
}
