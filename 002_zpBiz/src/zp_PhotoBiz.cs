/*
 * Photo operations for one user, each creating a fresh zp_PhotoDao for that single call and
 * returning its result unchanged, so this class holds no state between calls.
 */
using zp_Dao;

namespace zp_Biz
{
    public class zp_PhotoBiz
    {
        public zp_Model.zp_Photo GetPhoto(string user_ID)
        {
            return new zp_PhotoDao().GetPhoto(user_ID);
        }

        public bool Insert_Photo(zp_Model.zp_Photo photo)
        {
            return new zp_PhotoDao().Insert_Photo(photo);
        }

        public bool Update_Photo(zp_Model.zp_Photo photo)
        {
            return new zp_PhotoDao().Update_Photo(photo);
        }

        public bool Update_PhotoIsOpen(zp_Model.zp_Photo photo)
        {
            return new zp_PhotoDao().Update_PhotoIsOpen(photo);
        }
        public bool Delete_Photo(string user_ID)
        {
            return new zp_PhotoDao().Delete_Photo(user_ID);
        }

    }
}
