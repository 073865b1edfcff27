/*
 * Loads menu entries from zp_Menu, either all of them or only those a role lists. For a role,
 * GetList reads the role's RoleMenu text, splits it on commas and binds each piece as its own
 * parameter in an IN list, then maps each returned row with Get(DataRow).
 */
using System.Data;
using System.Data.SqlClient;
using Job.DBUtility;
namespace zp_Dao
{
    /// <summary>
    /// 数据访问类:Dzp_Menu
    /// </summary>
    public partial class Dzp_Menu
    {
        private string sql = "";
        private string con = GetConnectionStringDao.GetConn();

        public Dzp_Menu()
        { }
        public zp_Model.Mzp_Menu Get(DataRow dr)
        {
            zp_Model.Mzp_Menu model = new zp_Model.Mzp_Menu();
            model.ID = int.Parse(dr["ID"].ToString());
            model.MenuName = dr["MenuName"].ToString();
            model.MenuUrl = dr["MenuUrl"].ToString();
            model.ParentId = int.Parse(dr["ParentId"].ToString());
            model.Sort = int.Parse(dr["Sort"].ToString());
            return model;
        }
        public System.Collections.Generic.List<zp_Model.Mzp_Menu> GetList(string roleid)
        {
            SqlParameter[] menuParams = new SqlParameter[0];
            if (roleid != "")
            {
                SqlParameter[] parameters = { new SqlParameter("@Id", roleid) };
                object objs = SqlHelper.Query("select top 1 RoleMenu from zp_Role where Id=@Id", parameters).Tables[0].Rows[0][0];
                string[] ids = objs.ToString().Split(',');
                string[] names = new string[ids.Length];
                menuParams = new SqlParameter[ids.Length];
                for (int n = 0; n < ids.Length; n++)
                {
                    names[n] = "@MenuId" + n;
                    menuParams[n] = new SqlParameter(names[n], ids[n].Trim());
                }
                sql = "select * from zp_Menu where ID in (" + string.Join(",", names) + ")";
            }
            else
                sql = "select * from zp_Menu";
            SqlDataAdapter sda = new SqlDataAdapter(sql, con);
            // For the unfiltered query menuParams is an empty array, so AddRange adds nothing.
            sda.SelectCommand.Parameters.AddRange(menuParams);
            DataSet ds = new DataSet();
            sda.Fill(ds);
            sda.Dispose();
            System.Collections.Generic.List<zp_Model.Mzp_Menu> list = new System.Collections.Generic.List<zp_Model.Mzp_Menu>();
            foreach (DataRow dr in ds.Tables[0].Rows)
            {
                list.Add(Get(dr));
            }
            return list;
        }
    }
}
