using System;

namespace zp_Model
{
    /// <summary>
    /// 实体类zp_Admin（后台管理员）
    /// </summary>
    public class Mzp_Admin
    {
        public int ID { get; set; }
        public string AdminName { get; set; }
        public string AdminPass { get; set; }
        public string AdminLogin { get; set; }
        public int? RoleId { get; set; }
        public string Role { get; set; }
        public DateTime AdminDate { get; set; }
        public int AdminCount { get; set; }
        public string AdminIp { get; set; }
    }
}
