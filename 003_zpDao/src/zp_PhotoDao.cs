/*
 * Reads, inserts, updates and deletes a user's rows in zp_Photo, which hold a stored photo path
 * and a p_IsOpen flag. Every method locates rows by user_ID rather than by p_ID. Each write
 * returns true only when SqlHelper reports at least one affected row.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using Job.DBUtility;
namespace zp_Dao
{
    /// <summary>
    ///zp_PhotoDao 的摘要说明
    /// </summary>
    public class zp_PhotoDao
    {
        /// <summary>
        /// Scratch SQL text overwritten by each method.
        /// </summary>
        private string sql = "";
        /// <summary>
        /// 取得照片
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public zp_Model.zp_Photo GetPhoto(string user_ID)
        {
            sql = "select p_ID,user_ID,p_UserPhotoPath,p_IsOpen from zp_Photo where user_ID=@user_ID";
            // Returned even when no row exists, carrying the model's default values. If a user has
            // several rows, only the first is mapped.
            zp_Model.zp_Photo photo = new zp_Model.zp_Photo();
            SqlDataReader reader = SqlHelper.ExecuteReader(sql, CommandType.Text, new SqlParameter("@user_ID", user_ID));
            if (reader.Read())
            {
                // P_ID, User_ID and P_IsOpen are parsed from strings, so a NULL in any of them
                // makes Convert.ToInt32 throw FormatException. A NULL path becomes "".
                photo.P_ID = Convert.ToInt32(reader["P_ID"].ToString());
                photo.User_ID = Convert.ToInt32(reader["User_ID"].ToString());
                photo.P_UserPhotoPath = reader["P_UserPhotoPath"].ToString();
                photo.P_IsOpen = Convert.ToInt32(reader["P_IsOpen"].ToString());
            }
            // Closed after the single Read; any further rows are not consumed.
            reader.Close();
            reader.Dispose();
            return photo;
        }

        /// <summary>
        /// 插入照片
        /// </summary>
        /// <param name="photo"></param>
        /// <returns></returns>
        public Boolean Insert_Photo(zp_Model.zp_Photo photo)
        {
            // p_ID is not supplied, so its value is left to the database.
            sql = "insert into zp_Photo(user_ID,p_UserPhotoPath,p_IsOpen) values(@user_ID,@p_UserPhotoPath,@p_IsOpen)";
            SqlParameter[] pams ={
				new SqlParameter("@user_ID",photo.User_ID),
                                    new SqlParameter("@p_UserPhotoPath",photo.P_UserPhotoPath),
				new SqlParameter("@p_IsOpen",photo.P_IsOpen)			
			};
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, pams) > 0;
        }

        /// <summary>
        /// 更新照片
        /// </summary>
        /// <param name="photo"></param>
        /// <returns></returns>
        public Boolean Update_Photo(zp_Model.zp_Photo photo)
        {
            // Changes both the path and the flag on every row owned by the user; false when the
            // user has no photo row yet.
            sql = "update zp_Photo set p_UserPhotoPath=@p_UserPhotoPath,p_IsOpen=@p_IsOpen where user_Id=@user_ID";
            SqlParameter[] pams ={
				new SqlParameter("@user_ID",photo.User_ID),
                                    new SqlParameter("@p_UserPhotoPath",photo.P_UserPhotoPath),
				new SqlParameter("@p_IsOpen",photo.P_IsOpen)			
			};
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, pams) > 0;
        }

        /// <summary>
        /// 更新照片
        /// </summary>
        /// <param name="photo"></param>
        /// <returns></returns>
        public Boolean Update_PhotoIsOpen(zp_Model.zp_Photo photo)
        {
            // Changes only the visibility flag and leaves the stored path as it was.
            sql = "update zp_Photo set p_IsOpen=@p_IsOpen where user_Id=@user_ID";
            SqlParameter[] pams ={
				new SqlParameter("@user_ID",photo.User_ID),

				new SqlParameter("@p_IsOpen",photo.P_IsOpen)			
			};
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, pams) > 0;
        }



        /// <summary>
        /// 删除照片
        /// </summary>
        /// <param name="user_ID"></param>
        /// <returns></returns>
        public Boolean Delete_Photo(string user_ID)
        {
            sql = "delete from zp_Photo where user_ID=@user_ID";
            // Removes all of the user's photo rows; false when there were none.
            return SqlHelper.ExecuteNonQuery(sql, CommandType.Text, new SqlParameter("@user_ID", user_ID)) > 0;
        }
    }
}
