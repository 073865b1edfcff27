namespace zp_Model
{
    /// <summary>
    /// 实体类zp_Role（管理员角色）
    /// </summary>
    public class Mzp_Role
    {
        public int ID { get; set; }
        public string RoleName { get; set; }
        public string RoleMenu { get; set; }
    }
}
