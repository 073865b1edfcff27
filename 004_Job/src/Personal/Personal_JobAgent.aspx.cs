/*
 * Shows the job-subscription page to a signed-in seeker. Page_Load accepts only a session whose
 * "UserID" is set and whose "UserType" is "0", and sends anyone else to login. On the first load
 * it builds the ad HTML, binds the mail-type check boxes and shows the user's name. btnAge_Click
 * saves the ticked types, and linCreate_Click opens the resume editor. Ads come through GetAd,
 * which caches the full ad list under "Cache_Ad" until a marker file changes.
 */
namespace Job.Personal
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Web;
    using System.Web.Security;
    using System.Web.UI;
    using System.Web.UI.HtmlControls;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using zp_Biz;
    using zp_Model;
    using global::Job.Common;

    public class Personal_JobAgent : System.Web.UI.Page
    {
        /// <summary>
        /// HTML list of ads built by ZppC.
        /// </summary>
        public string AdPersonal = "";
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected Head Head2;
        protected Personal_LeftManagement Personal_LeftManagement2;
        protected Label labName;
        protected Label labResCount;
        protected Repeater rptResume;
        protected ImageButton linCreate;
        protected CheckBoxList cblType;
        protected Buttom Buttom1;

        protected void Page_Load(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(SoftClass.Instance.GetByKey("UserID")) || SoftClass.Instance.GetByKey("UserType") != "0")
            {
                // Passing false does not end the response, so the else-if is what keeps the
                // first-load setup from running for a rejected user.
                base.Response.Redirect("Personal_Login.aspx", false);
            }
            else if (!this.IsPostBack)
            {
                this.ZppC();
                this.Type();
                this.labName.Text = SoftClass.Instance.GetByKey("UserName");
            }
        }

        private void ZppC()
        {
            string str = "";
            // Only ads of type 8 with status 1, whose date is today or later, are kept; the cached
            // list itself is unfiltered, so this runs on every first load.
            var lst = this.GetAd().Where(p => p.AdType == 8 && p.AdDate >= DateTime.Now.Date && p.AdStatus == 1).ToList();
            str = "<ul>";
            // Ads are paired into separate ul blocks. With 3 ads: i=1 adds an li, i=2 adds an li
            // and closes the block, then opens another because 3>2, i=3 adds an li, and since n is
            // odd the last block is closed after the loop.
            int i = 0;
            int n = lst.Count;
            foreach (var item in lst)
            {
                i++;

                if (i % 2 == 0)
                {
                    str += "<li><a href=\"" + item.AdHttp + "\" title=\"" + item.AdName + "\"><img src=\"" + item.AdImgUrl + "\" width=\"478\" height=\"80\" border=\"0\"/></a></li></ul>";
                    if (n > i)
                        str += "<ul>";
                }
                else
                {
                    str += "<li><a href=\"" + item.AdHttp + "\" title=\"" + item.AdName + "\"><img src=\"" + item.AdImgUrl + "\" width=\"478\" height=\"80\" border=\"0\"/></a></li>";
                }
            }
            if (n % 2 != 0)
                str += "</ul>";
            this.AdPersonal = str;

        }

        private List<Mzp_AdManage> GetAd()
        {
            List<Mzp_AdManage> lst = null;
            // Page.Cache and HttpContext.Current.Cache are the same application cache. The entry
            // is inserted with a dependency on CacheFile\Cache_Ad.txt, so changing that file drops
            // it and the next call reloads from Bzp_AdManage.
            if (Cache["Cache_Ad"] == null)
            {
                lst = Bzp_AdManage.Instance.Get();
                System.Web.Caching.CacheDependency cacheDependency = new System.Web.Caching.CacheDependency(System.Web.HttpContext.Current.Request.PhysicalApplicationPath + "CacheFile\\Cache_Ad.txt");
                System.Web.HttpRuntime.Cache.Insert("Cache_Ad", lst, cacheDependency);
            }
            else
            {
                lst = (List<Mzp_AdManage>)System.Web.HttpContext.Current.Cache["Cache_Ad"];
            }
            return lst;
        }

        /// <summary>The mail kinds (zp_EmailType) as check boxes.</summary>
        private void Type()
        {
            this.cblType.DataSource = BasicTableBiz.Instance.GetEmailType().Tables["zp_EmailType"];
            this.cblType.DataTextField = "et_Name";
            this.cblType.DataValueField = "et_ID";
            this.cblType.DataBind();
        }

        /// <summary>Saves the ticked kinds as the seeker's subscription (comma-separated ids; none ticked unsubscribes).</summary>
        protected void btnAge_Click(object sender, EventArgs e)
        {
            // The values are the et_ID keys bound in Type. Ticking ids 2 and 5 gives "2,5"; with
            // nothing ticked string.Join returns an empty string.
            string sub = string.Join(",", this.cblType.Items.Cast<ListItem>().Where(item => item.Selected).Select(item => item.Value).ToArray());
            // The user id is read again from SoftClass rather than stored on the page. The bool
            // result picks the success or failure alert.
            if (new zp_EmailBiz().Update_Email(SoftClass.Instance.GetByKey("UserID"), sub))
            {
                base.ClientScript.RegisterStartupScript(base.GetType(), "", "<script>alert(\"订阅成功!\");</script>");
            }
            else
            {
                base.ClientScript.RegisterStartupScript(base.GetType(), "", "<script>alert(\"订阅失败!\");</script>");
            }
        }

        /// <summary>创建简历: the resume editor, which makes a new resume when it is opened without one.</summary>
        protected void linCreate_Click(object sender, ImageClickEventArgs e)
        {
            // The false argument lets the page finish its lifecycle instead of ending the request
            // at once.
            base.Response.Redirect("/Personal/Personal_Edit.aspx", false);
        }
    }
}
