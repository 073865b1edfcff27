/*
 * Personal-center page where a signed-in user lists, adds, edits and deletes cover letters. Users
 * failing the cookie check go to the login page. Otherwise the first load builds the ad strip and
 * picks a mode from the action and jl_ID values: update fills the form, delete removes the letter,
 * and any other value shows a blank form. Each mode then rebinds the list. Saving inserts or
 * updates and, on success, redirects to the bare page.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using zp_Biz;
using zp_Model;

namespace Job.Personal
{
    public partial class Personal_Letter : System.Web.UI.Page
    {
        /// <summary>
        /// HTML of the ad strip; it stays empty on postbacks because ZppC runs only on first load.
        /// </summary>
        public string AdPersonal = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            if (ValidatorPage.ValidatePersonalCook("UserID"))
            {
                // Redirect with false does not end the response, so the else branch is what keeps
                // the rest of the load from running.
                Response.Redirect("Personal_Login.aspx", false);
            }
            else
            {
                if (!IsPostBack)
                {
                    ZppC();
                    #region 判断修改 操作
                    if (Request.QueryString["action"] == "update" && Request.QueryString["jl_ID"] != null)     //修改操作
                    {
                        this.labLetter.Text = "修改";
                        GetJobLetter();
                        BindJobLetter();
                    }
                    else if (Request.QueryString["action"] == "delete" && Request.QueryString["jl_ID"] != null)      //删除操作
                    {
                        this.labLetter.Text = "新增";
                        DeleteJobLetter();
                        BindJobLetter();
                    }
                    else
                    {
                        this.labLetter.Text = "新增";
                        BindJobLetter();
                    }
                    #endregion
                }
            }
        }
        private void ZppC()
        {
            string AdString = "";
            List<Mzp_AdManage> ad = GetAd();
            // Only ads of type 8 whose AdDate is today or later and whose status is 1 are shown.
            List<Mzp_AdManage> adsub = ad.Where(p => p.AdType == 8 && p.AdDate >= DateTime.Now.Date && p.AdStatus == 1).ToList();
            // Ads are paired into lists of two. With three ads, j=1 opens <ul><li> and j=2 adds
            // <li></ul>, then a new <ul> because 3 > 2. j=3 adds <li>, and the odd count appends
            // the final </ul>.
            AdString = "<ul>"; int j = 0;
            int count = adsub.Count; foreach (var m in adsub)
            {
                j++;

                if (j % 2 == 0)
                {
                    AdString += "<li><a href=\"" + m.AdHttp + "\" title=\"" + m.AdName + "\"><img src=\"" + m.AdImgUrl + "\" width=\"478\" height=\"80\" border=\"0\"/></a></li></ul>";
                    if (count > j)
                        AdString += "<ul>";
                }
                else
                {
                    AdString += "<li><a href=\"" + m.AdHttp + "\" title=\"" + m.AdName + "\"><img src=\"" + m.AdImgUrl + "\" width=\"478\" height=\"80\" border=\"0\"/></a></li>";

                }
            } if (count % 2 != 0)
                AdString += "</ul>";
            AdPersonal = AdString;
        }
        private List<Mzp_AdManage> GetAd()
        {
            List<Mzp_AdManage> list = null;
            // The list is cached under Cache_Ad with a dependency on CacheFile\Cache_Ad.txt. A
            // change to that file evicts the entry, and the next request reloads from
            // Bzp_AdManage.
            if (Cache["Cache_Ad"] == null)
            {
                list = Bzp_AdManage.Instance.Get();
                System.Web.Caching.CacheDependency dep = new System.Web.Caching.CacheDependency(System.Web.HttpContext.Current.Request.PhysicalApplicationPath + "CacheFile\\Cache_Ad.txt");
                System.Web.HttpRuntime.Cache.Insert("Cache_Ad", list,dep);
            }
            else
            {
                list = (List<Mzp_AdManage>)System.Web.HttpContext.Current.Cache["Cache_Ad"];
            }
            return list;
        }
        #region 函数

        #region 获取Letter信息
        /// <summary>
        /// 获取Letter信息
        /// </summary>
        private void GetJobLetter()
        {
            zp_JobLetterBiz Letter_biz = new zp_JobLetterBiz();
            zp_Model.zp_JobLetter zp_JobLetter = new zp_Model.zp_JobLetter();
            zp_JobLetter.Jl_ID = Convert.ToInt32(Request.QueryString["jl_ID"]);
            zp_JobLetter.User_ID = Convert.ToInt32(Common.SoftClass.Instance.GetByKey("UserID"));
            // When ValidateLeeterID returns true for this user and letter id, the one-argument
            // Redirect ends the response, so the letter is never read.
            if (ValidatorPage.ValidateLeeterID(zp_JobLetter.User_ID.ToString(),zp_JobLetter.Jl_ID.ToString()))
            {
                Response.Redirect("Personal_Error.aspx");
            }
            zp_JobLetter = Letter_biz.GetJobLetterByID(zp_JobLetter);

            if (string.IsNullOrEmpty(zp_JobLetter.Jl_Title))
            {
            }
            else
            {
                txtTitle.Text = zp_JobLetter.Jl_Title;
                // Reverses PackModelJobLetter: <br /> becomes a newline first and entities are
                // decoded after. For example, "a &amp; b<br />c" becomes "a & b" and "c" on two
                // lines.
                txtContent.Text = HttpUtility.HtmlDecode(zp_JobLetter.Jl_Content.Replace("<br />", "\n"));
            } 


        }
        #endregion

        #region  绑定自荐信到列表
        /// <summary>
        /// 绑定自荐信到列表
        /// </summary>
        private void BindJobLetter()
        {
            zp_JobLetterBiz biz = new zp_JobLetterBiz();
            DataSet ds = new DataSet();
            ds = biz.GetJobLetter(Common.SoftClass.Instance.GetByKey("UserID"));
            this.rptLetter.DataSource = ds;
            this.rptLetter.DataBind();
            this.labCount.Text = rptLetter.Items.Count + "";
        }
        #endregion
        /// <summary>
        /// 包装对象
        /// </summary>
        private zp_Model.zp_JobLetter PackModelJobLetter()
        {
            return new zp_Model.zp_JobLetter()
            {
                User_ID = Convert.ToInt32(Common.SoftClass.Instance.GetByKey("UserID")),
                Jl_Title = this.txtTitle.Text,
                Jl_Content = HttpUtility.HtmlEncode(this.txtContent.Text).Replace("\n", "<br />"),
                Jl_Time =System.DateTime.Now.ToString("yyyy-MM-dd"),
            };
        }
        #endregion

        #region 删除自荐信
        /// <summary>
        /// 删除自荐信
        /// </summary>
        private void DeleteJobLetter()
        {
            zp_Model.zp_JobLetter zp_jobLetter = this.PackModelJobLetter();
            zp_jobLetter.User_ID = Convert.ToInt32(Common.SoftClass.Instance.GetByKey("UserID"));
            // The user and letter ids set here are the values the ValidateLeeterID check below
            // uses.
            zp_jobLetter.Jl_ID = Convert.ToInt32(Request.QueryString["jl_ID"]);
            if (ValidatorPage.ValidateLeeterID(zp_jobLetter.User_ID.ToString(), zp_jobLetter.Jl_ID.ToString()))
            {
                Response.Redirect("Personal_Error.aspx");
            }
            zp_JobLetterBiz jl_biz = new zp_JobLetterBiz();
            if (jl_biz.Delete_JobLetter(zp_jobLetter))
            {
                // The redirect drops the query string, so reloading the page afterwards cannot
                // repeat the delete.
                Response.Redirect("Personal_Letter.aspx");
            }
            else
            {
                this.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert(\"删除失败!\");</script>");
            }
        }
        #endregion

        protected void ImageButton1_Click(object sender, ImageClickEventArgs e)
        {
            if (this.Page.IsValid)
            {
                zp_Model.zp_JobLetter jobletter = PackModelJobLetter();

                zp_JobLetterBiz biz = new zp_JobLetterBiz();
                if (Request.QueryString["action"] == "update")
                {
                    if (this.Page.IsValid)
                    {
                        // The letter id comes from the query string again, and the same
                        // ValidateLeeterID check as on load runs before updating.
                        jobletter.Jl_ID = Convert.ToInt32(Request.QueryString["jl_ID"]);
                        if (ValidatorPage.ValidateLeeterID(jobletter.User_ID.ToString(), jobletter.Jl_ID.ToString()))
                        {
                            Response.Redirect("Personal_Error.aspx");
                        }
                        if (biz.Update_JobLetter(jobletter))
                        {
                            Response.Redirect("Personal_Letter.aspx");
                        }
                        else
                        {
                            this.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert(\"更新失败!\");</script>");
                        }
                    }
                }
                else
                {
                    if (this.Page.IsValid)
                    {
                        // Any action other than update, delete and none included, inserts a new
                        // letter.
                        if (biz.Insert_JobLetter(jobletter))
                        {
                            Response.Redirect("Personal_Letter.aspx");
                        }
                        else
                        {
                            this.ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert(\"保存失败!\");</script>");
                        }
                    }
                }
            }
        }
    }
}
