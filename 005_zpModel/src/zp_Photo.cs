namespace zp_Model
{
    /// <summary>
    /// 实体类zp_Photo（用户照片、企业标志）
    /// </summary>
    public class zp_Photo
    {
        public int P_ID { get; set; }
        public int User_ID { get; set; }
        public string P_UserPhotoPath { get; set; }
        public int P_IsOpen { get; set; }
    }
}
