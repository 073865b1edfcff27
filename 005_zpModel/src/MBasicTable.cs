namespace zp_Model
{
    /// <summary>
    /// 基础数据表的编号与名称（如 zp_City 的 city_ID、city_Name）
    /// </summary>
    public class MBasicTable
    {
        public int ID { get; set; }
        public string Name { get; set; }
    }
}
