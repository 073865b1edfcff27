using System;

namespace zp_Model
{
    /// <summary>
    /// 实体类zp_User（用户帐户）
    /// </summary>
    public class zp_User
    {
        public int User_ID { get; set; }
        public string User_Email { get; set; }
        public string User_Name { get; set; }
        public string User_Pwd { get; set; }
        public int User_Type { get; set; }
        public string User_RegistTime { get; set; }
        public string User_LastLoginTime { get; set; }
        public int User_LoginNum { get; set; }
        public int User_IsOpen { get; set; }
        public int User_IsLock { get; set; }
        public int? User_Role { get; set; }
        public DateTime? User_BeginTim { get; set; }
        public DateTime? User_EndTim { get; set; }
    }
}
