using System;

namespace zp_Model.Personal.ViewModel
{
    /// <summary>
    /// 个人中心首页“我的简历”列表项（取自 zp_Resume）
    /// </summary>
    public class vm_IndexResume
    {
        public string ResumeName { get; set; }
        public string ResumeId { get; set; }
        public DateTime res_EditTime { get; set; }
        public int res_Count { get; set; }
    }
}
