/*
 * Returns one page of a signed-in user's job applications, interview invitations or saved jobs as
 * HTML table rows for an AJAX request. The query string "ver" picks the list and "page" is passed
 * unchanged to the business method. The user id comes from SoftClass under the key "UserID". Each
 * branch requests pages of "8" rows and ends the markup with two hidden inputs, pageCount and
 * hidTotalCount, so client script can draw the pager. An unknown or missing ver writes an empty
 * response.
 */
using System;
using System.Data;
using Job.Common;
using zp_Biz;
using zp_Model;
using System.Web;

namespace Job.Personal.ajax
{
    /// <summary>
    /// 面试邀请的分页的后台ajax
    /// </summary>
    public class ListPage : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            // The whole response body is the string from html; no content type is set here.
            context.Response.Write(html(context));
        }

        public string html(HttpContext context)
        {
            // "ver" is matched case-sensitively against "applypage", "interpage" and
            // "Favoritepage". "page" may be null and is passed to the business layer as is.
            var ver = context.Request.QueryString["ver"];
            var page = context.Request.QueryString["page"];
            var userID = "";
            switch (ver)
            {
                case "applypage":
                    {
                        userID = SoftClass.Instance.GetByKey("UserID");
                        zp_JobApplyBiz job = new zp_JobApplyBiz();
                        int count = 0;
                        string html = string.Empty;
                        DataTable resetTable = job.GetJobApplyPage(userID, page, "8", out count).Tables[0];
                        // Each application gives one row: a job link, a company link, the apply
                        // date, the end date and a delete link that goes through the
                        // deleteConfrim() prompt and carries ja_ID.
                        foreach (DataRow item in resetTable.Rows)
                        {
                            html += "<tr><td><a target='_blank' href='/Job/Job_JobDetail.aspx?com_ID=" + HttpUtility.HtmlEncode(item["com_ID"].ToString()) + "&rel_ID=" + HttpUtility.HtmlEncode(item["rel_ID"].ToString()) + "'>" + HttpUtility.HtmlEncode(item["rel_Name"].ToString()) + "</a></td>";
                            html += "<td><a href='/Job/Job_CompanyDetail.aspx?com_ID=" + HttpUtility.HtmlEncode(item["com_ID"].ToString()) + "'>" + HttpUtility.HtmlEncode(item["com_Name"].ToString()) + "</a></td>";
                            html += "<td>" + Convert.ToDateTime(item["ja_ApplyTime"]).ToString("yyyy-MM-dd") + "</td>";
                            html += "<td>" + Convert.ToDateTime(item["rel_EndTime"]).ToString("yyyy-MM-dd") + "</td>";
                            html += "<td><a onclick='return deleteConfrim()' href='Personal_DeleteJobAppList.aspx?ja_ID=" + item["ja_ID"] + "' >删除</a></td></tr>";
                        }

                        // The page count is the ceiling of count over the page size 8. For
                        // example, 17 records give 17 / 8 = 2.125, which becomes "3". With 0
                        // records the value is "0".
                        string lastPageSum = Convert.ToString(Math.Ceiling((double)count / 8d));
                        return html + "<input type='hidden' id='pageCount' value='" + lastPageSum + "'/>" + "<input type='hidden' id='hidTotalCount' value='" + count + "'/>";
                    }
                case "interpage":
                    {
                        userID = SoftClass.Instance.GetByKey("UserID");
                        zp_ResumeBiz inter = new zp_ResumeBiz();
                        int count = 0;
                        DataTable resultTable = inter.GetJobInterPage(userID, page, "8", out count).Tables[0];
                        string html = string.Empty;
                        zp_CompanyBiz ComBll = new zp_CompanyBiz();
                        zp_ReleaseJobBiz RelBll = new zp_ReleaseJobBiz();
                        // Each invitation row makes two more lookups: one for the company's
                        // contact person and phone, and one for the job name. Both are repeated
                        // for every row on the page.
                        foreach (DataRow item in resultTable.Rows)
                        {
                            // The company DataSet is read by its table name "zp_Company", not by
                            // index.
                            DataTable com_Result = ComBll.GetCompanyDS(item["com_ID"].ToString()).Tables["zp_Company"];
                            string relName = string.Empty;
                            zp_ReleaseJob Rel = RelBll.GetOneReleaseJob(new zp_ReleaseJob() { User_ID = ConvertHelper.ToInt32(item["Company_ID"]), Rel_ID = ConvertHelper.ToInt32(item["rel_ID"]) });
                            // A Rel_ID of 0 means no matching release job was found, so the job
                            // column stays empty.
                            if (Rel.Rel_ID != 0) { relName = Rel.Rel_Name; }
                            html += "<tr><td><a href='/Job/Job_CompanyDetail.aspx?com_ID=" + HttpUtility.HtmlEncode(item["com_ID"].ToString()) + "'>" + HttpUtility.HtmlEncode(item["com_Name"].ToString()) + "</a></td>";
                            html += "<td>" + HttpUtility.HtmlEncode(relName) + "</td>";
                            // Rows[0] expects GetCompanyDS to return at least one row for this
                            // com_ID.
                            html += "<td>" + HttpUtility.HtmlEncode(com_Result.Rows[0]["com_People"].ToString()) + "</td>";
                            html += "<td>" + HttpUtility.HtmlEncode(com_Result.Rows[0]["com_Phone"].ToString()) + "</td>";
                            html += "<td>" + Convert.ToDateTime(item["EndDate"]).ToString("yyyy-MM-dd") + "</td>";
                            // The span's content-id matches the id of the hidden div that holds
                            // the encoded invitation text, so client script can find the text for
                            // each row by that id.
                            html += "<td><span style='cursor: pointer;margin-left: 15px;' class='look-detail' content-id = 'content_" + HttpUtility.HtmlEncode(item["ID"].ToString()) + "'>查看</span><div id='content_" + HttpUtility.HtmlEncode(item["ID"].ToString()) + "' style='display:none'>" + HttpUtility.HtmlEncode(item["Contents"].ToString()) + "</div></td>";
                            html += "<td><a onclick='return deleteConfrim()' href='Personal_DeleteInterview.aspx?ID=" + item["ID"] + "' >删除</a></td></tr>";
                        }

                        string lastPageSum = Convert.ToString(Math.Ceiling((double)count / 8d));
                        return html + "<input type='hidden' id='pageCount' value='" + lastPageSum + "'/>" + "<input type='hidden' id='hidTotalCount' value='" + count + "'/>";
                    }
                // This branch works like "applypage" but uses the saved time js_StowTime and a
                // delete link keyed by js_ID. It also opens the company link in a new window.
                case "Favoritepage":
                    {
                        userID = SoftClass.Instance.GetByKey("UserID");
                        zp_JobStowBiz job = new zp_JobStowBiz();
                        int count = 0;
                        string html = string.Empty;
                        DataTable resultTable = job.GetJobFavoritePage(userID, page, "8", out count).Tables[0];
                        foreach (DataRow item in resultTable.Rows)
                        {
                            html += "<tr><td><a target='_blank' href='/Job/Job_JobDetail.aspx?com_ID=" + HttpUtility.HtmlEncode(item["com_ID"].ToString()) + "&rel_ID=" + HttpUtility.HtmlEncode(item["rel_ID"].ToString()) + "'>" + HttpUtility.HtmlEncode(item["rel_Name"].ToString()) + "</a></td>";
                            html += "<td><a target='_blank' href='/Job/Job_CompanyDetail.aspx?com_ID=" + HttpUtility.HtmlEncode(item["com_ID"].ToString()) + "'>" + HttpUtility.HtmlEncode(item["com_Name"].ToString()) + "</a></td>";
                            html += "<td>" + Convert.ToDateTime(item["js_StowTime"]).ToString("yyyy-MM-dd") + "</td>";
                            html += "<td>" + Convert.ToDateTime(item["rel_EndTime"]).ToString("yyyy-MM-dd") + "</td>";
                            html += "<td><a onclick='return deleteConfrim()' href='Personal_DeleteJobFavorite.aspx?js_ID=" + item["js_ID"] + "' >删除</a></td></tr>";
                        }

                        string lastPageSum = Convert.ToString(Math.Ceiling((double)count / 8d));
                        return html + "<input type='hidden' id='pageCount' value='" + lastPageSum + "'/>" + "<input type='hidden' id='hidTotalCount' value='" + count + "'/>";
                    }
            }

            // Reached only when ver matches none of the cases.
            return "";

        }

        /// <summary>
        /// With false, ASP.NET creates a new handler for each request instead of sharing one.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
