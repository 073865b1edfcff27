/*
 * Prepares a resume summary on first load: up to five resumes from the user's list go into Models.
 * The hidden refreshAllTime field is set to 1 when the first of them was last edited today or
 * later.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using zp_Biz;
using zp_Dao;
using zp_Model;
using Job.Common;
using zp_Model.Personal.ViewModel;

namespace Job.Personal.UserControl
{
    public partial class Index_Resume : System.Web.UI.UserControl
    {
        public List<vm_IndexResume> Models = new List<vm_IndexResume>();
        /// <summary>
        /// Holds the user id after the first load; it stays 0 on postbacks, because the loading
        /// block is skipped then.
        /// </summary>
        public string xid="0";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                zp_ResumeBiz dal = new zp_ResumeBiz();
                xid = SoftClass.Instance.GetByKey("UserID");
                DataSet ds = dal.GetResumeByUser(xid);
                int index = 0;
                foreach (DataRow item in ds.Tables[0].Rows)
                {
                    // Rows after the fifth are skipped but still counted; with eight resumes,
                    // Models gets the first five in the order the data set returns them.
                    if (index < 5)
                    {
                        vm_IndexResume model = new vm_IndexResume();
                        model.ResumeName = item["res_Name"].ToString();
                        model.ResumeId = item["res_Id"].ToString();
                        model.res_EditTime = ConvertHelper.ToDateTime(item["res_EditTime"]);
                        model.res_Count = ConvertHelper.ToInt32(item["res_Count"]);
                        Models.Add(model);
                    }
                    index = index + 1;
                }
                if (Models.Count > 0)
                {
                    // Formatting as yyyy-MM-dd and parsing back drops the time of day. An edit at
                    // 09:00 today gives a difference of 0 days and sets the field; an edit
                    // yesterday gives -1 and leaves it unset.
                    var refreshTime = Convert.ToDateTime(Models[0].res_EditTime.ToString("yyyy-MM-dd"));
                    TimeSpan ts = refreshTime.Subtract(DateTime.Now.Date);
                    if (ts.Days >= 0)
                    {
                        refreshAllTime.Value = "1";
                    }
                }
                
            }
        }
    }
}
