/*
 * Wraps company data access for the business layer. Most methods pass their arguments straight to
 * one shared zp_CompanyDao and return its result. The recommendation call goes to a separate
 * zp_ACompanyDao instead. The only logic of its own is the existence check, which reads a company
 * by ID and looks at its key.
 */
using zp_Dao;
using zp_Model;
using System.Data;
namespace zp_Biz
{
    public class zp_CompanyBiz
    {
        /// <summary>
        /// One DAO per business object, reused by every company call except RelTJ.
        /// </summary>
        zp_CompanyDao dal = new zp_CompanyDao();
        public bool Insert_Company(zp_Company company)
        {
            return dal.Insert_Company(company);
        }
        public zp_Company GetCompany(zp_Company company)
        {
            return dal.GetCompany(company);
        }

        public bool Update_Company(zp_Company company)
        {
            return dal.Update_Company(company);
        }

        public bool Update_Company(zp_Company company, Mzp_ComOpen mo, zp_User user)
        {
            return dal.Update_Company(company, mo, user);
        }

        /// <summary>
        /// Builds a separate DAO just for this call instead of using the shared field.
        /// </summary>
        public bool RelTJ(string com_ID, string tj)
        {
            return new zp_ACompanyDao().RelTJ(com_ID, tj);
        }
        /// <summary>
        /// 通过com_ID找出企业
        /// </summary>
        /// <param name="com_ID"></param>
        /// <returns></returns>
        public zp_Company GetCompanyByComID(string com_ID)
        {
            return dal.GetCompanyByComID(com_ID);
        }
        /// <summary>
        /// 检测某企业是否已经存在
        /// </summary>
        /// <param name="com_ID"></param>
        /// <returns></returns>
        public bool IsExistComID(string com_ID)
        {
            zp_Company com = dal.GetCompanyByComID(com_ID);
            // A Com_ID of 0 is taken as not found, so the DAO has to return an object, not null,
            // for an unknown ID; a null here would throw.
            if (com.Com_ID != 0)
            {
                return true;
            }
            else
                return false;
        }
        public DataSet GetCompanyDS(string com_ID)
        {
            return dal.GetCompanyDS(com_ID);
        }

        public bool Update_ComDate(int com_ID)
        {
            return dal.Update_ComDate(com_ID);
        }
        public DataSet GetTJ()
        {
            return dal.GetTJ();
        }

        /// <summary>
        /// 通过UserID 获取企业信息
        /// </summary>
        /// <returns></returns>
        public zp_Company GetCompanyByUserID(string user_ID)
        {
            return dal.GetCompanyByUserID(user_ID);
        }
    }
}
