/*
 * Résumé basic-info business layer in which most methods pass through to one zp_UserBasicInfoDao.
 * GetCityIds and GetCityName add logic: they walk a city table upward from a code through ParentID
 * links, where "-1" marks a top-level entry, for at most three levels. Both return the path
 * top-down, one as an array of three IDs and one as joined names.
 */
using System;
using System.Data;
using zp_Model;
using zp_Dao;

namespace zp_Biz
{
    //个人简历基本信息业务处理类
    public class zp_UserBasicInfoBiz
    {
        zp_UserBasicInfoDao dal = new zp_UserBasicInfoDao();

        public bool Add_UserBasicInfo(zp_UserBasicInfo be)
        {
            return dal.Add_UserBasicInfo(be);
        }

        public zp_UserBasicInfo Select_UserBasicInfo(string userid)
        {
            return dal.Select_UserBasicInfo(userid);
        }
        public bool UpDate_UserBasicInfo(zp_UserBasicInfo be,string resumeID)
        {
            return dal.UpDate_UserBasicInfo(be,resumeID);
        }
        public bool UpDate_UserBasicInfo(zp_UserBasicInfo be)
        {
            return dal.UpDate_UserBasicInfo(be);
        }

        public string GetMinZuByID(int mz_ID)
        {
            return dal.GetMinZuByID(mz_ID);
        }
        public string GetPoliticalByID(int pol_ID)
        {
            return dal.GetPoliticalByID(pol_ID);
        }

        public string GetCardTypeById(int cardid)
        {
            return dal.GetCardTypeById(cardid);
        }

        public DataTable GetCity(string cityCode)
        {
            return dal.GetCity(cityCode);
        }

        public DataTable GetParentCity(string cityid)
        {
            return dal.GetParentCity(cityid);
        }

        public string [] GetCityIds(string cityCode)
        {
            string c1 = "";
            string c2 = "";
            string c3 = "";

            // The starting row is found by code; its ancestors are then fetched by the ParentID
            // value.
            DataTable dt = dal.GetCity(cityCode);
            if (dt.Rows.Count > 0)
            {
                // Slots fill by depth: a top-level code gives {own ID, "", ""}, a second-level
                // code gives {parent ID, own ID, ""}, and a third-level code fills all three.
                if ("-1".Equals(dt.Rows[0]["ParentID"].ToString()))
                {
                    c1 = dt.Rows[0]["city_ID"].ToString();
                }
                else
                {
                    DataTable dt1 = dal.GetParentCity(dt.Rows[0]["ParentID"].ToString());
                    if (dt1.Rows.Count > 0)
                    {
                        if ("-1".Equals(dt1.Rows[0]["ParentID"].ToString()))
                        {
                            c1 = dt1.Rows[0]["city_ID"].ToString();
                            c2 = dt.Rows[0]["city_ID"].ToString();
                        }
                        else
                        {
                            // The grandparent is taken as the top level without checking its own
                            // ParentID, so the walk stops here at three levels.
                            DataTable dt2 = dal.GetParentCity(dt1.Rows[0]["ParentID"].ToString());
                            if (dt2.Rows.Count > 0)
                            {
                                c1 = dt2.Rows[0]["city_ID"].ToString();
                                c2 = dt1.Rows[0]["city_ID"].ToString();
                                c3 = dt.Rows[0]["city_ID"].ToString();
                            }
                        }
                    }
                }
            }
            // If any lookup returns no rows, the slots not yet set stay empty; a missing starting
            // row gives three empty strings.
            return new string[] { c1, c2, c3 };
        }

        public string GetCityName(string cityCode) 
        {
            string c1 = "";
            string c2 = "";
            string c3 = "";
            DataTable dt = dal.GetCity(cityCode);
            if (dt.Rows.Count > 0)
            {
                if ("-1".Equals(dt.Rows[0]["ParentID"].ToString()))
                {
                    c1 = dt.Rows[0]["city_Name"].ToString();
                }
                else
                {
                    DataTable dt1 = dal.GetParentCity(dt.Rows[0]["ParentID"].ToString());
                    if (dt1.Rows.Count > 0)
                    {
                        if ("-1".Equals(dt1.Rows[0]["ParentID"].ToString()))
                        {
                            c1 = dt1.Rows[0]["city_Name"].ToString();
                            c2 = dt.Rows[0]["city_Name"].ToString();
                        }
                        else
                        {
                            DataTable dt2 = dal.GetParentCity(dt1.Rows[0]["ParentID"].ToString());
                            if (dt2.Rows.Count > 0)
                            {
                                c1 = dt2.Rows[0]["city_Name"].ToString();
                                c2 = dt1.Rows[0]["city_Name"].ToString();
                                c3 = dt.Rows[0]["city_Name"].ToString();
                            }
                        }
                    }
                }
            }
            // Names are joined with no separator: top "A", middle "B" and leaf "C" give "ABC", and
            // a top-level code gives just its own name.
            return c1 + c2 + c3;
        }
    }
}
