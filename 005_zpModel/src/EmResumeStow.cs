namespace zp_Model
{
    /// <summary>
    /// 企业简历夹类别（zp_CompanyResume.cr_Stow：0 应聘者投递的简历，1 企业人才库收藏）
    /// </summary>
    public enum EmResumeStow
    {
        person = 0,
        company = 1,
        cStow1 = 1
    }
}
