/*
 * Answers company job-posting requests and picks the action from the ver request value: add,
 * update or delete a posted job for the user id read through SoftClass. Add and update reply with
 * a JSON object. Its message is ok, error, -1 when the account end time is more than a day past,
 * or -2 (add only) when the posting limit is reached. Update must first pass Vail, which confirms
 * that the job belongs to the user and stores its company id in com_ID for the update to use.
 * Delete replies with plain ok.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using Job.Common;
using zp_Model;

namespace Job.Ashx.Company
{
    public class ComJobPublish : Page
    {
        // 声明biz层接口对象 
     private zp_Biz.zp_ReleaseJobBiz relbiz = new zp_Biz.zp_ReleaseJobBiz();
        /// <summary>
        /// Filled only by Vail and read by the update case, so Vail has to run before the update
        /// entity is built; otherwise the record is written with Com_ID 0.
        /// </summary>
        public int com_ID =0;
        protected void Page_Load(object sender, EventArgs e)
        {

            string userid = SoftClass.Instance.GetByKey("UserID");
            string message;
            string operation = Request["ver"];
            // Without a ver value the page returns without writing anything.
            if (operation == null)
                return;
            switch (operation)
            {
                case "comJobPublishAdd":
                    {
                        message = "error";
                        // The posting limit comes from the company configuration, looked up by the
                        // UserRole key value parsed as an int.
                        var companyConfig = zp_Biz.Bzp_CompanyConfig.Instance.Get(int.Parse(SoftClass.Instance.GetByKey("UserRole")));
                        var _Biz = new zp_Biz.zp_UserBiz();
                        var objUser = _Biz.GetUserAllInfo(userid);
                        // Treated as expired when the end time is more than one day before now: an
                        // end time of midnight is still accepted until midnight the next day,
                        // after which -1 is returned.
                        if (DateTime.Now.AddDays(-1) > objUser.User_EndTim)
                        { message = "-1"; }
                        else
                        {
                            DataSet dataSet = relbiz.GetReleaseJob(userid);
                            int releJobCount = dataSet.Tables[0].Rows.Count;
                            // The number of rows in the user's existing postings is compared with
                            // ReleaseJobs: with a limit of 5 and 5 rows, 5 >= 5 gives -2 and
                            // nothing is inserted.
                            if (releJobCount >= companyConfig.ReleaseJobs.Value)
                            { message = "-2"; }
                            else
                            {
                                // The company id comes from the user's company record, not from
                                // the request. In the entity below, each newline in a multi-line
                                // text field becomes <br />, and Age joins the two age inputs with
                                // ~, so 20 and 30 become 20~30.
                                var entity = new zp_Biz.zp_CompanyBiz().GetCompany(new zp_Company { User_ID = ConvertHelper.ToInt32(userid) });
                                // 调用添加方法 
                                relbiz.Insert_ReleaseJob(new zp_ReleaseJob
                                {
                                    Rel_Name = Request["txtJobName"],
                                    User_ID = ConvertHelper.ToInt32(userid),
                                    Com_ID = entity.Com_ID,
                                    Job_ID = ConvertHelper.ToInt32(Request["selJob"]),
                                    Sort_ID = ConvertHelper.ToInt32(Request["selJobSort"]),
                                    Jn_ID = ConvertHelper.ToInt32(Request["selWn"]),
                                    Rel_EndTime = Request["txtEndTime"],
                                    Rel_Number = Request["txtPeopleNum"],
                                    Rel_Description = Request["txtareContent"].Replace("\n", "<br />"),
                                    Money_ID = ConvertHelper.ToInt32(Request["selMoney"]),
                                    Rel_Deal = Request["txtfl"].Replace("\n", "<br />"),
                                    Exp_ID = ConvertHelper.ToInt32(Request["selExp"]),
                                    Qua_ID = ConvertHelper.ToInt32(Request["selQua"]),
                                    Lan_ID = ConvertHelper.ToInt32(Request["selLan"]),
                                    Lq_ID = ConvertHelper.ToInt32(Request["selLq"]),
                                    Rel_Rest = Request["txtareRest"].Replace("\n", "<br />"),
                                    ct_Code = ConvertHelper.ToInt32(Request["selArea"]),
                                    ct_Code_Are = ConvertHelper.ToInt32(Request["selArea1"]),
                                    ct_Code_Are1 = ConvertHelper.ToInt32(Request["selArea2"]),
                                    Age = Request["txtAge"] + "~" + Request["txtAge1"],
                                    Sex = ConvertHelper.ToInt32(Request["selSex"])
                                });
                                message = "ok";
                            }
                        }
                        // Clearing first makes the JSON object the whole body, and Response.End
                        // stops the rest of the page from running or adding output.
                        Response.Clear();
                        Response.Write("{\"message\":\"" + message + "\"}");
                        Response.End();
                        break;
                    }
                case "comJobPublishUpdate":
                    {
                        message = "error";
                        // Vail checks ownership and sets com_ID; when it fails, the reply stays
                        // error and nothing is updated.
                        if (Vail(ConvertHelper.ToInt32(userid)))
                        {
                            var _Biz = new zp_Biz.zp_UserBiz();
                        var objUser = _Biz.GetUserAllInfo(userid);
                        // Uses the same one-day expiry rule as the add case; no posting limit is
                        // checked when editing.
                        if (DateTime.Now.AddDays(-1) > objUser.User_EndTim)
                        { message = "-1"; }
                        else
                        {
                            // 调用编辑方法 
                            relbiz.Update_ReleaseJob(new zp_ReleaseJob
                            {
                                Rel_Name = Request["txtJobName"],
                                User_ID = ConvertHelper.ToInt32(userid),
                                Com_ID = com_ID,
                                Job_ID = ConvertHelper.ToInt32(Request["selJob"]),
                                Sort_ID = ConvertHelper.ToInt32(Request["selJobSort"]),
                                Jn_ID = ConvertHelper.ToInt32(Request["selWn"]),
                                Rel_EndTime = Request["txtEndTime"],
                                Rel_Number = Request["txtPeopleNum"],
                                Rel_Description = Request["txtareContent"].Replace("\n", "<br />"),
                                Money_ID = ConvertHelper.ToInt32(Request["selMoney"]),
                                Rel_Deal = Request["txtfl"].Replace("\n", "<br />"),
                                Exp_ID = ConvertHelper.ToInt32(Request["selExp"]),
                                Qua_ID = ConvertHelper.ToInt32(Request["selQua"]),
                                Lan_ID = ConvertHelper.ToInt32(Request["selLan"]),
                                Lq_ID = ConvertHelper.ToInt32(Request["selLq"]),
                                Rel_Rest = Request["txtareRest"].Replace("\n", "<br />"),
                                ct_Code = ConvertHelper.ToInt32(Request["selArea"]),
                                ct_Code_Are = ConvertHelper.ToInt32(Request["selArea1"]),
                                ct_Code_Are1 = ConvertHelper.ToInt32(Request["selArea2"]),
                                Rel_ID = ConvertHelper.ToInt32(Request.Form["rel_ID"]),
                                Age = Request["txtAge"] + "~" + Request["txtAge1"],
                                Sex = ConvertHelper.ToInt32(Request["selSex"])
                            });
                            message = "ok";
                        }

                        }
                        Response.Clear();
                        Response.Write("{\"message\":\"" + message + "\"}");
                        Response.End();
                        break;
                    }
                case "deleteComJob":
                    {
                        // sd holds the ids of the postings to remove; they go to the delete call
                        // as one string together with the current user id, and ok is written once
                        // that call returns.
                        string ids = Request["sd"];
                        new zp_Biz.zp_ReleaseJobBiz().Delete_ReleaseJob(new zp_ReleaseJob { User_ID = ConvertHelper.ToInt32(userid) }, ids);
                        Response.Write("ok");
                        Response.End();
                        break;
                    }
            }
        }

        /// <summary>
        /// 判断职位是否存在于该企业
        /// </summary>
        /// <returns></returns>
        private bool Vail(int userid)
        {
            // The lookup uses both the posted rel_ID and the current user id; a missing rel_ID
            // field gives false.
            if (Request.Form["rel_ID"] != null)
            {
                zp_ReleaseJob ReJ = new zp_ReleaseJob();
                ReJ.User_ID = userid;
                ReJ.Rel_ID = Convert.ToInt32(Request.Form["rel_ID"]);
                zp_ReleaseJob model = new zp_ReleaseJob();
                model = relbiz.GetOneReleaseJob(ReJ);
                com_ID = model.Com_ID;
                // A Com_ID of 0 means no posting matched this user, so the request is refused; a
                // non-zero Rel_ID is then also required.
                if (com_ID == 0)
                    return false;//操作的信息不是登录的企业用户发布
                if (model.Rel_ID != 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
        }
    }
}
