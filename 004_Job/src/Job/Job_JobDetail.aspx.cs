/*
 * Shows one job posting chosen by rel_ID and decides how much of the company's contact details the
 * visitor may see. Page_Load loads the posting and its company and stops on a missing, locked or
 * paused posting. It then bumps the view count and turns the company and job city codes into name
 * lists. The contact block depends on the site's login setting, on the personal login check and on
 * ResumeOk, which looks for a resume with education records. GetJob relies on the user_ID that
 * Page_Load fills, and Page_Load fills it only on a non-postback load.
 */
using System;
using System.Data;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Job.Common;
using zp_Biz;
using zp_Model;

namespace Job.Job
{
    public partial class Job_JobDetail : System.Web.UI.Page
    {
        /// <summary>
        /// Starts as the posting's owner and is later replaced by the company row's User_ID, and
        /// GetJob and the contact lookup use the replaced value.
        /// </summary>
        private string com_ID = "";
        private string user_ID = "";
        private zp_CompanyBiz combiz;
        public System.Data.DataTable dtcom;
        public string rel_ID;
        public System.Data.DataTable dtRel;
        public string city = "";
        public string cityW = "";
        /// <summary>
        /// Stays "True" unless ResumeOk returns its HTML prompt, which is then copied here.
        /// </summary>
        public string strtitinfo = "True";
        protected void Page_Load(object sender, EventArgs e)
        {
            // All work happens on the first load only, so on a postback every field keeps its
            // initial value.
            if (!IsPostBack)
            {

                rel_ID = Request.QueryString["rel_ID"];
                zp_ReleaseJobBiz relBiz = new zp_ReleaseJobBiz();
                zp_ReleaseJob relModel = relBiz.GetComUserID(rel_ID);
                // A posting the lookup can't find goes to the error page, and Redirect ends the
                // response, so the dereferences below are not reached.
                if (relModel == null)
                {
                    Response.Redirect("/Error.aspx?id=2");
                }
                com_ID = relModel.Com_ID.ToString();
                user_ID = relModel.User_ID.ToString();
                combiz = new zp_CompanyBiz();
                dtcom = combiz.GetCompanyDS(com_ID).Tables["zp_Company"];
                dtRel = relBiz.GetOneRelJobByComIDRelID(com_ID.ToString(), rel_ID,
                      ConvertHelper.ToInt32(user_ID)).Tables["zp_ReleaseJob"];
                // IsLock "1" means locked and "2" means paused. Either one writes an alert that
                // closes the window, and Response.End stops the page, while any other value lets
                // it continue. The check reads dtRel.Rows[0], so the posting row must exist.
                if (dtRel.Rows[0]["IsLock"].ToString() == "1")
                {
                    Response.Write("<script>alert('此职位已被锁定！');this.close();</script>");
                    Response.End();
                }
                else if (dtRel.Rows[0]["IsLock"].ToString() == "2")
                {
                    Response.Write("<script>alert('此职位已暂停招聘！');this.close();</script>");
                    Response.End();
                }
                if (dtcom.Rows.Count == 0)
                {
                    Response.Redirect("/Error.aspx?id=2");
                }
                // From here user_ID is the company row's User_ID, which feeds the email lookup
                // below and GetJob.
                user_ID = dtcom.Rows[0]["User_ID"].ToString();

                //浏览数量加1
                zp_AllCountBiz bll = new zp_AllCountBiz();
                // The view count grows on every first load that gets past the checks, before any
                // contact rules apply.
                bll.RelCount(rel_ID);

                // Joins the non-empty codes with commas: city_Code A, an empty area and area1 C
                // give "A,C", while an empty city_Code with area B gives ",B".
                string citycode = "";
                if (!string.IsNullOrEmpty(dtcom.Rows[0]["city_Code"].ToString()))
                    citycode = dtcom.Rows[0]["city_Code"].ToString();
                if (!string.IsNullOrEmpty(dtcom.Rows[0]["city_Code_Area"].ToString()))
                    citycode = citycode + "," + dtcom.Rows[0]["city_Code_Area"].ToString();
                if (!string.IsNullOrEmpty(dtcom.Rows[0]["city_Code_Area1"].ToString()))
                    citycode = citycode + "," + dtcom.Rows[0]["city_Code_Area1"].ToString();
                if (!string.IsNullOrEmpty(citycode))
                {
                    // Each returned city name is appended with two non-breaking spaces, so the
                    // text ends with trailing spacing.
                    System.Data.DataSet dsCity = zp_BasicTableBiz.Instance.GetCitys(citycode);
                    foreach (System.Data.DataRow dr in dsCity.Tables[0].Rows)
                    {
                        city += dr["city_Name"] + "&nbsp;&nbsp;";
                    }
                }

                // Uses the same joining as above, but over the posting's own work-location codes,
                // and fills cityW.
                string citycode2 = "";
                if (!string.IsNullOrEmpty(dtRel.Rows[0]["ct_Code"].ToString()))
                    citycode2 = dtRel.Rows[0]["ct_Code"].ToString();
                if (!string.IsNullOrEmpty(dtRel.Rows[0]["ct_Code_Are"].ToString()))
                    citycode2 = citycode2 + "," + dtRel.Rows[0]["ct_Code_Are"].ToString();
                if (!string.IsNullOrEmpty(dtRel.Rows[0]["ct_Code_Are1"].ToString()))
                    citycode2 = citycode2 + "," + dtRel.Rows[0]["ct_Code_Are1"].ToString();
                if (!string.IsNullOrEmpty(citycode2))
                {
                    System.Data.DataSet dsCity = zp_BasicTableBiz.Instance.GetCitys(citycode2);
                    foreach (System.Data.DataRow dr in dsCity.Tables[0].Rows)
                    {
                        cityW += dr["city_Name"] + "&nbsp;&nbsp;";
                    }
                }


                //快速投简历效果
                btnApplication.HRef = "/Personal/Personal_ToApply.aspx?cid=" + com_ID + "&rid=" + rel_ID;

                //公司联系方式
                zp_UserBiz ubiz = new zp_UserBiz();
                zp_Model.zp_User umodel = ubiz.GetUserAllInfo(user_ID);

                // Every value is HTML-encoded here because the strings go straight into InnerHtml.
                string c_phone = HttpUtility.HtmlEncode(dtcom.Rows[0]["com_Phone"].ToString());
                string l_people = HttpUtility.HtmlEncode(dtcom.Rows[0]["com_People"].ToString());
                string l_email = HttpUtility.HtmlEncode(umodel.User_Email);
                string c_address = HttpUtility.HtmlEncode(dtcom.Rows[0]["Com_Address"].ToString());
                string c_bus = HttpUtility.HtmlEncode(dtcom.Rows[0]["Com_Bus"].ToString());

                MComIsOpen mOpen = ComIsOpen.Instance.GetModel(com_ID);

                // A true IsOpen flag replaces that item with a note asking the applicant to apply
                // through the site, so the real value is not shown.
                if (mOpen.IsOpenEmail)
                    l_email = "请直接通过网站投递简历.";
                if (mOpen.IsOpenLinkPerson)
                    l_people = "请直接通过网站投递简历.";
                if (mOpen.IsOpenLinkPhone)
                    c_phone = "请直接通过网站投递简历.";

                // WebIsLogin 0 shows the contact block to everyone. Otherwise a true personal
                // login check shows register and login links that return to this job, and all
                // other visitors go through ResumeOk.
                if (Bzp_Config.Instance.GetModelCache().WebIsLogin == 0)
                {
                    _postion_contact_.InnerHtml = "<div class=\"company_info_lst\"><ul><li>联系人：" + l_people + "</li><li>联系电话：" + c_phone + "</li><li>电子邮箱：" + l_email + "</li><li>公司地址：" + c_address + "</li><li>乘车路线：" + c_bus + "</li></ul></div>";
                }
                else
                {
                    if (ValidatorPage.ValidatePersonalCook("UserID"))
                    {
                        _postion_contact_.InnerHtml = " <dl><dd>请[<a href=\"/Personal/Personal_Register.aspx?url=" + HttpUtility.UrlEncode("/Job/Job_JobDetail.aspx?rel_ID=" + rel_ID) + "\" class=\"orange\">免费注册</a>]成为个人会员,如果您已经注册了请[<a href=\"/Personal/Personal_Login.aspx?url=" + HttpUtility.UrlEncode("/Job/Job_JobDetail.aspx?rel_ID=" + rel_ID) + "\" class=\"orange\">立即登陆</a>]本站才能查看公司的联系方式!</dl></dd>";
                    }
                    else
                    {
                        // ResumeOk returns the literal "True" when the visitor has a usable
                        // resume, or else an HTML prompt that is shown instead of the contacts.
                        string ok = ResumeOk();
                        if (ok.Equals("True"))//如果简历已经条用
                        {
                            _postion_contact_.InnerHtml = "<dl><dd><div class=\"company_info_lst\"><ul><li>联系人：" + l_people + "</li><li>联系电话：" + c_phone + "</li><li>电子邮箱：" + l_email + "</li><li>公司地址：" + c_address + "</li><li>乘车路线：" + c_bus + "</li></ul></div></dl></dd>";
                        }
                        else
                        {
                            _postion_contact_.InnerHtml = ok;
                            strtitinfo = ok;
                        }
                    }
                }
            }
        }

        //简历检测
        private string ResumeOk()
        {
            // Reads the current visitor's ID and returns early, pointing the apply button at the
            // edit page, when there is no basic-info record (Ub_ID 0) or no resume at all.
            string uesrID = SoftClass.Instance.GetByKey("UserID");
            zp_ResumeBiz resBiz = new zp_ResumeBiz();
            zp_UserBasicInfoBiz basicBll = new zp_UserBasicInfoBiz();
            zp_UserBasicInfo baiMolde = basicBll.Select_UserBasicInfo(uesrID);
            if (baiMolde.Ub_ID == 0)
            {
                btnApplication.HRef = "/Personal/Personal_Edit.aspx";
                btnApplication.Target = "_blank";
                return "<dl><dd><font color=red>您的简历还没有完善，要查看公司的联系方式。</font>[<a href='/Personal/Personal_Edit.aspx' target='_blank'>请完善简历</a>]</dd><dl>";
            }
            System.Data.DataTable dt = resBiz.GetResumeByUser(uesrID).Tables[0];
            //如果找不到简历就返回，信息不称不全的消息
            if (dt.Rows.Count == 0)
            {
                btnApplication.HRef = "/Personal/Personal_Edit.aspx";
                btnApplication.Target = "_blank";
                return "<dl><dd><font color=red>您的简历还没有完善，要查看公司的联系方式。</font>[<a href='/Personal/Personal_Edit.aspx' target='_blank'>请完善简历</a>]</dd><dl>";
            }
            // The first resume's ID is the fallback target for the edit link when no resume
            // qualifies.
            string resID = dt.Rows[0]["res_ID"].ToString();
            zp_EducationBiz eduBiz = new zp_EducationBiz();
            string rId;//简历编号
            // foreach keeps enumerating the original rows even though dt is reassigned inside the
            // loop, because the enumerator was taken before the loop began.
            foreach (System.Data.DataRow dr1 in dt.Rows)//循环查找此会员的简历
            {
                rId = dr1["res_ID"].ToString();
                System.Data.DataTable dtres = resBiz.GetResumeInfo(rId).Tables[0];//简历模型
                // Resumes whose Trade_ID is "1" are skipped, and the first remaining resume with
                // at least one education row makes the method return "True".
                if ("1".Equals(dtres.Rows[0]["Trade_ID"].ToString()))
                {
                    continue;
                }
                if (String.IsNullOrEmpty(resID))
                {
                    resID = rId;
                }
                dt = eduBiz.GetEducationByResID(rId).Tables["zp_Education"];
                if (dt.Rows.Count > 0)
                {
                    return "True";
                }
            }
            //跳转用
            btnApplication.HRef = "/Personal/Personal_Edit.aspx?ResumeID=" + resID;
            // No resume qualified, so the apply button and the prompt both link to editing the
            // fallback resume.
            btnApplication.Target = "_blank";
            return "<dl><dd><font color=red>您的简历还没有完善，要查看公司的联系方式。</font>[<a href='/Personal/Personal_Edit.aspx?ResumeID=" + resID + "' target='_blank'>请完善简历</a>]</dd><dl>";
        }
        /// <summary>
        /// 公司的最新职位
        /// </summary>
        /// <returns></returns>
        public string GetJob()
        {
            zp_ReleaseJobBiz releaseJobBiz = new zp_ReleaseJobBiz();
            System.Data.DataSet ds = releaseJobBiz.GetTop4RelNameByComID(user_ID);
            // Rows with IsLock 2 are dropped, so paused postings do not appear in the list.
            System.Data.DataRow[] dataArr = ds.Tables[0].Select("IsLock<>2");
            System.Text.StringBuilder htmlStr = new System.Text.StringBuilder();
            // num gives each item a zero-based id, and the posting being viewed gets the cu class.
            int num = 0;
            foreach (System.Data.DataRow dr in dataArr)
            {
                string relName = HttpUtility.HtmlEncode(dr["rel_Name"].ToString());
                // The ID is path-encoded and attribute-encoded into a Job_JobDetail_{id}.html
                // link, and the name is HTML-encoded for both the title and the text.
                htmlStr.AppendLine("<li id=\"" + num + "\" class=\"" + (dr["rel_ID"].ToString() == rel_ID ? "cu" : "") + "\"><a href=\"/Job/Job_JobDetail_" + HttpUtility.HtmlAttributeEncode(HttpUtility.UrlPathEncode(dr["rel_ID"].ToString())) + ".html\" title=\"" + relName + "\">" + relName + "</a></li>");
                num++;
            }
            return htmlStr.ToString();
        }
    }
}
