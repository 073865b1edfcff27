/*
 * Shows the current user's counts of stowed jobs, applications and interviews in three literals,
 * keyed by UserID from SoftClass's store.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Job.Model;
using zp_Biz;
using Job.Common;

namespace Job.Personal.UserControl
{
    public partial class Index_Position : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The counts are fetched only on the first request, and postbacks rely on the
            // literals' view state to keep them.
            if (!this.IsPostBack )
            {
                string userid = global::Job.Common.SoftClass.Instance.GetByKey("UserID");
                zp_Biz.zp_JobStowBiz jbstow = new zp_JobStowBiz();
                zp_Biz.zp_JobApplyBiz jbApply = new zp_JobApplyBiz();
                zp_Biz.Bzp_Interview Iview = new Bzp_Interview();

                lb_JobFavorite.Text = jbstow.GetJobStowCount(userid);
                lb_JobAppList.Text = jbApply.GetJobApplyCount(userid);
                lb_Interview.Text = Iview.GetInterviewCount(userid, "0");
            }
        }

    }
}
