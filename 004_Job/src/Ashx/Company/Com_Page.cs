/*
 * Returns HTML table-row fragments for a logged-in company's paged lists, chosen by the "ver"
 * query value: resume records, published jobs, saved resumes and interview records. Page_Load
 * takes the user ID from SoftClass and passes it to a business object, together with the page
 * number, a fixed "8" argument and the case's filters. It gets back one page of rows plus the out
 * values count and pageTotal. Each row becomes a rowcontent row followed by a separator row, and
 * the fragment ends with a hidden pageCount input that carries pageTotal. GetJobStatus,
 * GetJobOpString and Letter supply the cells whose content depends on a code or an ID.
 */
using System;
using System.Linq;
using System.Web;
using zp_Biz;
using Job.Common;

namespace Job.Ashx.Company
{
    public class Com_Page : System.Web.UI.Page
    {
        /// <summary>
        /// Later switch sections reuse variables declared in an earlier one (page, dt, htmlstr,
        /// keys), because a switch shares one scope; each section assigns them before reading them.
        /// An unknown or absent ver falls to default and writes an empty response.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            string userID = SoftClass.Instance.GetByKey("UserID").ToString(); ;
            int count = 0, pageTotal = 0;
            switch (Request.QueryString["ver"])
            {
                case "comRescumePage":               
                    #region 简历
                    // Only username is trimmed; jobID, q, w and page are passed through as
                    // received.
                    String username = Request.QueryString["username"].Trim();
                    String jobid = Request.QueryString["jobID"];
                    String q = Request.QueryString["q"];
                    String w = Request.QueryString["w"];
                    String page = Request.QueryString["page"];
                    // Only Tables[0] of the returned DataSet is read; pageTotal comes back through
                    // the out parameter and is written after the rows.
                    System.Data.DataTable dt = new zp_CompanyResumeBiz().GetComResPage("8", page, userID, username, jobid, q, w, out count, out pageTotal).Tables[0];
                    string htmlstr = "";
                    // Text columns go through HtmlEncode before entering the markup, while IDs and
                    // times are concatenated as they come from the row.
                    foreach (System.Data.DataRow dr in dt.Rows)
                    {
                        htmlstr += " <tr valign=\"middle\" id=\"resTable\"  class=\"rowcontent\">";
                        // The checkbox value and the deleteCr argument both carry cr_ID, so a
                        // row's selection and its delete link refer to the same record.
                        htmlstr += "<td height=\"25px\"><input type='checkbox' value=" + "\"" + dr["cr_ID"] + "\"" + "/></td>";
                        htmlstr += "<td><a href=\"/ResumeDetail.aspx?user_ID=" + dr["user_ID"] + "&res_ID=" + dr["res_ID"] + "\" target=\"_blank\">" + HttpUtility.HtmlEncode(dr["ub_Name"].ToString()) + "</a></td>";
                        htmlstr += "<td>" + HttpUtility.HtmlEncode(dr["rel_Name"].ToString()) + "</td>";
                        htmlstr += "<td>" + HttpUtility.HtmlEncode(dr["res_Name"].ToString()) + "</td>";
                        htmlstr += "<td>" + dr["cr_Time"] + "</td>";
                        // A ub_Sex of "0" gives the male label; any other value, including an
                        // empty one, gives the female label.
                        htmlstr += "<td>" + (dr["ub_Sex"].ToString() == "0" ? "男" : "女") + "</td>";
                        htmlstr += "<td>" + HttpUtility.HtmlEncode(dr["qua_Name"].ToString()) + "</td>";
                        htmlstr += "<td>" + HttpUtility.HtmlEncode(dr["wt_Name"].ToString()) + "</td>";
                        // jl_Title is encoded before Letter wraps it, because Letter inserts its
                        // text argument into the anchor unchanged.
                        htmlstr += "<td>" + Letter(HttpUtility.HtmlEncode(dr["jl_Title"].ToString()), dr["jl_ID"].ToString()) + "</td>";
                        htmlstr += "<td><a href=\"javascript:void(0)\" onclick=\"deleteCr(" + dr["cr_ID"] + ")\">删除</a>&nbsp;<a href=\"/ResumeDetail.aspx?user_ID=" + dr["user_ID"] + "&res_ID=" + dr["res_ID"] + "\" id=\"view_" + dr["cr_ID"] + "\" target=\"_blank\">查看</a></td>";
                        htmlstr += "</tr>";
                        // Each record is followed by an empty separator row spanning 10 columns.
                        htmlstr += "<tr class=\"getlist_line\"><td colspan=\"10\"></td></tr>";
                    }

                    // pageTotal is appended as a hidden input after the rows, so with no rows the
                    // response is just this input.
                    Response.Write(htmlstr + "<input type='hidden' id='pageCount' value='" + pageTotal + "'/>");
                    break;
                    #endregion
                case "comJobPage":
                    #region 职位
                    string keys = Request.QueryString["keys"].Trim();
                    page = Request.QueryString["page"];
                    // This follows the same pattern, with keys as the only filter; the fetched
                    // rows are then reordered in memory.
                    System.Data.DataTable dtJob = new zp_ReleaseJobBiz().GetReleaseJob("8", page, userID, keys, out count, out pageTotal).Tables[0];
                    // DataTable.Select with an empty filter keeps every row and sorts by IsLock,
                    // then rel_EditTime, both ascending. It reorders only the rows already
                    // fetched, so IsLock values 2, 0, 1 come out as 0, 1, 2.
                    System.Data.DataRow[] drJob = dtJob.Select("","IsLock asc,rel_EditTime asc");
                    htmlstr = "";
                    foreach (System.Data.DataRow dr in drJob)
                    {
                        htmlstr += " <tr valign=\"middle\" id=\"resTable\"  class=\"rowcontent\">";
                        htmlstr += "<td height=\"25px\"><input type='checkbox' value=" + "\"" + dr["rel_ID"] + "\"" + "/></td>";
                        htmlstr += "<td><a  id=\"view_" + dr["rel_ID"] + "\" href=\"/Job/Job_JobDetail_" + dr["rel_ID"] + ".html\" target=\"_blank\">" + HttpUtility.HtmlEncode(dr["rel_Name"].ToString()) + "</a></td>";
                        htmlstr += "<td>" + dr["rel_Number"] + "</td>";
                        htmlstr += "<td>" + dr["rel_EditTime"] + "</td>";

                        htmlstr += "<td>" + dr["rel_EndTime"] + "</td>";
                        htmlstr += "<td>" + dr["rel_Count"] + "</td>";
                        // The status cell and the action link are derived from the same IsLock
                        // text, so they agree; the status cell's id embeds rel_ID.
                        htmlstr += "<td id=\"jobStatus_" + dr["rel_ID"] + "\">" + GetJobStatus(dr["IsLock"].ToString()) + "</td>";
                        // The edit link passes rel_ID to Company_EditJobPublish.aspx, which loads
                        // that job for the logged-in user.
                        htmlstr += "<td><a href=\"javascript:void(0)\" onclick=\"refreshJob(" + dr["rel_ID"] + ");\" >刷新</a>&nbsp;" + GetJobOpString(dr["IsLock"].ToString(), dr["rel_ID"].ToString()) + "&nbsp;<a href=\"Company_EditJobPublish.aspx?rel_ID=" + dr["rel_ID"] + "\" >修改</a>&nbsp;<a href=\"javascript:void(0)\" onclick=\"deleteCr(" + dr["rel_ID"] + ")\">删除</a></td>";
                        htmlstr += "</tr>";
                        htmlstr += "<tr class=\"getlist_line\"><td colspan=\"10\"></td></tr>";
                    }

                    Response.Write(htmlstr + "<input type='hidden' id='pageCount' value='" + pageTotal + "'/>");
                    break;
                    #endregion
                case "comStowRescumePage":
                    #region 收藏
                    keys = Request.QueryString["keys"].Trim();
                    page = Request.QueryString["page"];
                    // Rows come from GetCompanyResumeStow with the same argument pattern as the
                    // job list.
                    dt = new zp_CompanyResumeBiz().GetCompanyResumeStow("8", page, userID, keys, out count, out pageTotal).Tables[0];
                    htmlstr = "";
                    foreach (System.Data.DataRow dr in dt.Rows)
                    {
                        htmlstr += " <tr valign=\"middle\" id=\"resTable\"  class=\"rowcontent\">";
                        htmlstr += "<td height=\"25px\"><input type='checkbox' value=" + "\"" + dr["cr_ID"] + "\"" + "/></td>";
                        htmlstr += "<td><a  id=\"view_" + dr["cr_ID"] + "\" href=\"/ResumeDetail.aspx?user_ID=" + dr["user_ID"] + "&res_ID=" + dr["res_ID"] + "\" target=\"_blank\">" + HttpUtility.HtmlEncode(dr["ub_Name"].ToString()) + "</a></td>";
                        htmlstr += "<td>" + (dr["ub_Sex"].ToString() == "0" ? "男" : "女") + "</td>";
                        htmlstr += "<td>" + HttpUtility.HtmlEncode(dr["qua_Name"].ToString()) + "</td>";
                        htmlstr += "<td>" + HttpUtility.HtmlEncode(dr["wt_Name"].ToString()) + "</td>";
                        // cr_Time is parsed and reformatted to yyyy-MM-dd, which drops the time. A
                        // value DateTime.Parse cannot read, such as an empty one, throws and ends
                        // the request with an error.
                        htmlstr += "<td>" + DateTime.Parse(dr["cr_Time"].ToString()).ToString("yyyy-MM-dd") + "</td>";
                        htmlstr += "<td><a href=\"/ResumeDetail.aspx?user_ID=" + dr["user_ID"] + "&res_ID=" + dr["res_ID"] + "\" target=\"_blank\">查看</a>&nbsp;<a href=\"javascript:void(0)\" onclick=\"deleteCr(" + dr["cr_ID"] + ")\">删除</a></td>";
                        htmlstr += "</tr>";
                        htmlstr += "<tr class=\"getlist_line\"><td colspan=\"10\"></td></tr>";
                    }

                    Response.Write(htmlstr + "<input type='hidden' id='pageCount' value='" + pageTotal + "'/>");
                    break;
                    #endregion
                case "comInterviewPage":
                    #region 邀请
                    keys = Request.QueryString["keys"].Trim();
                    page = Request.QueryString["page"];
                    // Interview rows use ID as their key, and their resume links carry only
                    // res_ID.
                    dt = new zp_Biz.Bzp_Interview().GetCompanyList("8", page, userID, keys, out count, out pageTotal).Tables[0];
                    htmlstr = "";
                    foreach (System.Data.DataRow dr in dt.Rows)
                    {
                        htmlstr += " <tr valign=\"middle\" id=\"resTable\"  class=\"rowcontent\">";
                        htmlstr += "<td height=\"25px\"><input type='checkbox' value=" + "\"" + dr["ID"] + "\"" + "/></td>";
                        htmlstr += "<td><a  id=\"view_" + dr["ID"] + "\" href=\"/ResumeDetail.aspx?res_ID=" + dr["res_ID"] + "\" target=\"_blank\">" + HttpUtility.HtmlEncode(dr["ub_Name"].ToString()) + "</a></td>";
                        htmlstr += "<td>" + (dr["ub_Sex"].ToString() == "0" ? "男" : "女") + "</td>";
                        htmlstr += "<td>" + HttpUtility.HtmlEncode(dr["qua_Name"].ToString()) + "</td>";
                        htmlstr += "<td>" + HttpUtility.HtmlEncode(dr["wt_Name"].ToString()) + "</td>";
                        // send_Date and EndDate are both parsed and shortened to yyyy-MM-dd;
                        // unreadable values throw here the same way.
                        htmlstr += "<td>" + DateTime.Parse(dr["send_Date"].ToString()).ToString("yyyy-MM-dd") + "</td>";
                        htmlstr += "<td>" + DateTime.Parse(dr["EndDate"].ToString()).ToString("yyyy-MM-dd") + "</td>";
                        htmlstr += "<td><a href=\"javascript:void(0);\" onclick=\"showContent(" + dr["ID"] + ");\">内容</a>&nbsp;<a href=\"/ResumeDetail.aspx?res_ID=" + dr["res_ID"] + "\" target=\"_blank\">浏览简历</a>&nbsp;<a href=\"javascript:void(0)\" onclick=\"deleteCr(" + dr["ID"] + ")\">删除</a></td>";
                        htmlstr += "</tr>";
                        htmlstr += "<tr class=\"getlist_line\"><td colspan=\"10\"></td></tr>";
                    }

                    Response.Write(htmlstr + "<input type='hidden' id='pageCount' value='" + pageTotal + "'/>");
                    break;
                    #endregion
                default:
                    break;
            }
        }
        /// <summary>
        /// Builds a job's action cell from its IsLock text. "0" and any unlisted value give a
        /// pauseJob link with the pause label, and "2" gives a pauseJob link with the restart
        /// label. "1" gives grey text with no action. Both links call the same pauseJob handler
        /// with rel_ID and the clicked element.
        /// </summary>
        private string GetJobOpString(string t, string rel_id)
        {
            switch (t)
            {
                case "0":
                    return "<a  href=\"javascript:void(0)\" onclick=\"pauseJob(" + rel_id + ",this)\" >暂停招聘</a>";
                case "1":
                    return "<font color=#cccccc>被锁定</font>";
                case "2":
                    return "<a  href=\"javascript:void(0)\" onclick=\"pauseJob(" + rel_id + ",this)\" >重新招聘</a>";
                default:
                    return "<a  href=\"javascript:void(0)\" onclick=\"pauseJob(" + rel_id + ",this)\" >暂停招聘</a>";
            }
        }
        /// <summary>
        /// Maps IsLock text to the status cell: "1" and "2" are shown in red, while "0" and any
        /// other value get the green normal label, matching the fallback in GetJobOpString.
        /// </summary>
        private string GetJobStatus(string t)
        {
            switch (t)
            {
                case "0":
                    return "<font color=Green>正常</font>";
                case "1":
                    return "<font color=red>锁定</font>";
                case "2":
                    return "<font color=red>暂停</font>";
                default:
                    return "<font color=Green>正常</font>";
            }
        }
        /// <summary>
        /// Returns the placeholder text when id converts to 0; otherwise returns an anchor to
        /// Company_Letter.aspx whose text is xb as given. For example, id "15" produces a link to
        /// jl_ID=15.
        /// </summary>
        public string Letter(string xb, string id)
        {
            if (ConvertHelper.ToInt32(id) == 0)
                return "无";
            else
                return "<a target=\"_blank\" href=\"/Company/Company_Letter.aspx?jl_ID=" + id + "\">" + xb + "</a>";
        }
    }
}
