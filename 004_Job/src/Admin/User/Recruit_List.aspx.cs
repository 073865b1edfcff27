/*
 * Admin page for listing, searching and maintaining released job posts, and for writing them out
 * as a sitemap index plus XML data files. The search keyword travels in the ViewKey query string:
 * linkSearch_Click encodes it into a redirect, GetConditon decodes it on each load, and GetRes
 * uses it to choose between the full list and a search when the pager raises PageChanged. The
 * delete and edit-time actions read the ids of checked grid rows from hidden fields.
 * LinkBaiJob_Click rebuilds the sitemap under ~/baijob, using CreateSitemap and CreateDataXml to
 * start each data file, AddXmlUrl to build each job entry and CheckedXml to decide when to start
 * the next file.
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
using zp_Biz;
using Job.Common;
using zp_Model;
using System.IO;
using System.Xml;

namespace Job.Admin.User
{
    public class Recruit_List : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox txtSearch;
        protected LinkButton linkSearch;
        protected LinkButton linkDel1;
        protected LinkButton LinkButton1;
        protected GridView GvRecruit;
        protected Wuqi.Webdiyer.AspNetPager PageAspx;
        protected LinkButton LinkBaiJob;
        protected LinkButton linkDel;

        /// <summary>
        /// Decoded search keyword; when it is empty GetRes loads every release. GetConditon
        /// rebuilds it from the query string on each request, so it lasts across postbacks only
        /// because the keyword stays in the URL.
        /// </summary>
        public string ViewKey = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            ValidatorPage.CheakAdmin(Request.RawUrl);
            GetConditon();
        }

        private void GetConditon()
        {
            // Only a non-empty ViewKey parameter is read; otherwise ViewKey keeps its empty
            // default.
            if (!String.IsNullOrEmpty(Request.QueryString["ViewKey"]))
            {
                ViewKey = HttpUtility.UrlDecode(Request.QueryString["ViewKey"]);
                // The text box is filled only on the first request, so on a postback the text the
                // admin typed is not replaced by the URL value.
                if (!IsPostBack) this.txtSearch.Text = ViewKey;
            }
        }

        /// <summary>
        /// Loads either all releases or those matching ViewKey, then binds only the current page of
        /// rows to the grid, with PageAspx supplying the page number and page size.
        /// </summary>
        private void GetRes()
        {
            zp_ReleaseJobBiz rec = new zp_ReleaseJobBiz();
            DataSet ds = new DataSet();
            if (String.IsNullOrEmpty(ViewKey))
            {
                ds = rec.GetReleaseJob();
            }
            else
            {
                ds = rec.GetReleaseJobSearch(ViewKey);
            }
            DataView dataView = new DataView();
            dataView = ds.Tables[0].DefaultView;
            // The full row count goes to the pager so it can work out how many pages exist, e.g.
            // 95 rows at PageSize 20 give 5 pages.
            PageAspx.RecordCount = dataView.Count;

            PagedDataSource pds = new PagedDataSource();
            pds.DataSource = dataView;
            pds.AllowPaging = true;
            // The pager counts pages from 1 while PagedDataSource counts from 0, so pager page 3
            // becomes index 2.
            pds.CurrentPageIndex = PageAspx.CurrentPageIndex - 1;
            pds.PageSize = PageAspx.PageSize;

            this.GvRecruit.DataSource = pds;
            this.GvRecruit.DataBind();

            ds.Tables[0].Dispose();
        }
        /// <summary>
        /// Rebinding happens here on page change; no other method in this class calls GetRes.
        /// </summary>
        protected void PageAspx_PageChanged(object sender, EventArgs e)
        {
            GetRes();
        }

        /// <summary>
        /// Deletes each release whose CheckSingle checkbox is ticked, passing the id held in that
        /// row's hidid field.
        /// </summary>
        protected void linkDel_Click(object sender, EventArgs e)
        {
            bool flag = false;
            zp_ReleaseJobBiz rbiz = new zp_ReleaseJobBiz();
            for (int i = 0; i < GvRecruit.Rows.Count; i++)
            {
                CheckBox CBox = (CheckBox)GvRecruit.Rows[i].Cells[0].FindControl("CheckSingle");

                if (CBox.Checked)
                {
                    HiddenField hreu_id = (HiddenField)GvRecruit.Rows[i].Cells[0].FindControl("hidid");
                    // flag is overwritten by each delete, so the success alert depends on the last
                    // checked row's result; with no row checked it stays false and the page just
                    // reloads.
                    flag = rbiz.Delete_ReleaseJob(hreu_id.Value.ToString());
                }
            }

            // Both branches reload Recruit_List.aspx without the ViewKey or page parameters.
            if (flag)
                Response.Write("<script>alert('操作成功!');window.location='Recruit_List.aspx';</script>");
            else
                Response.Write("<script>window.location='Recruit_List.aspx';</script>");

        }

        /// <summary>
        /// The keyword is URL-encoded so characters such as &amp; or # survive the round trip;
        /// GetConditon decodes it on the next request.
        /// </summary>
        protected void linkSearch_Click(object sender, EventArgs e)
        {
            Response.Redirect("Recruit_List.aspx?ViewKey=" + HttpUtility.UrlEncode(this.txtSearch.Text));
        }

        /// <summary>
        /// For each checked row, sends the release id from hidid and the owning user id from hidid1
        /// to Update_ReleaseEditTim.
        /// </summary>
        protected void LinkButton1_Click(object sender, EventArgs e)
        {
            zp_ReleaseJobBiz rbiz = new zp_ReleaseJobBiz();
            for (int i = 0; i < GvRecruit.Rows.Count; i++)
            {
                CheckBox CBox = (CheckBox)GvRecruit.Rows[i].Cells[0].FindControl("CheckSingle");

                if (CBox.Checked)
                {
                    HiddenField hreu_id = (HiddenField)GvRecruit.Rows[i].Cells[0].FindControl("hidid");
                    HiddenField user_id = (HiddenField)GvRecruit.Rows[i].Cells[0].FindControl("hidid1");
                    rbiz.Update_ReleaseEditTim(new zp_ReleaseJob()
                    {
                        User_ID = ConvertHelper.ToInt32(user_id.Value),
                        Rel_ID = ConvertHelper.ToInt32(hreu_id.Value)
                    });
                }
            }

            // The page parameter, if present, is carried over so the admin comes back to the same
            // pager page.
            if (Request["page"] != null)
                Response.Redirect("Recruit_List.aspx?page=" + Request["page"]);
            else
                Response.Redirect("Recruit_List.aspx");
        }
        /// <summary>
        /// 生成搜索xml
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void LinkBaiJob_Click(object sender, EventArgs e)
        {
            // The button is disabled while the work runs and enabled again at the end of the same
            // request.
            LinkBaiJob.Enabled = false;
            // Nothing is generated unless the sitemap index file already exists; its entries are
            // replaced, not added to.
            string sitemapIndexFile = Server.MapPath("~/baijob/sitemap.xml");
            if (File.Exists(sitemapIndexFile))
            {
                // strHttp is the site root built from the configured WebHttp; every loc URL starts
                // with it, which lets the code map a loc back to a local file by cutting off that
                // prefix.
                string strHttp = "http://" + zp_Biz.Bzp_Config.Instance.GetModelCache().WebHttp;
                
                XmlDocument sitemapIndexDoc = new XmlDocument();
                // A null XmlResolver stops Load from fetching external DTDs or entities the file
                // refers to.
                sitemapIndexDoc.XmlResolver = null;
                sitemapIndexDoc.Load(sitemapIndexFile);
                XmlNode root = sitemapIndexDoc.SelectSingleNode("sitemapindex");
                //先把先有的上传的删掉
                foreach (XmlElement element in root.ChildNodes)
                {
                    // The first child of each sitemap entry is taken as its loc; cutting the
                    // strHttp prefix and adding ~ gives the app-relative path, e.g. strHttp +
                    // /baijob/data/url2.xml maps to ~/baijob/data/url2.xml, which is then deleted.
                    string elemUrl = element.ChildNodes[0].InnerText;
                    DeleteFile(Server.MapPath("~" + elemUrl.Substring(strHttp.Length)));
                }
                // All old entries are cleared before the first new data file is registered, so the
                // index lists only files written in this run.
                root.RemoveAll();
                string site = strHttp + "/baijob/data/url1.xml";
                // The entry is added and the index saved before the data file exists;
                // CreateDataXml then writes an empty urlset at the mapped path.
                CreateSitemap(sitemapIndexDoc, site, strHttp, sitemapIndexFile);//创建sitemap和sitemapindex文件
                string sitepath = Server.MapPath("~" + site.Substring(strHttp.Length));
                CreateDataXml(sitepath);
                zp_Biz.zp_ReleaseJobBiz rbiz = new zp_ReleaseJobBiz();
                zp_Biz.zp_UserBiz userbiz = new zp_UserBiz();
                // Only jobs whose rel_EndTime is today or later are exported; the date goes into
                // the filter text as a yyyy-MM-dd string.
                DataTable dt = rbiz.BaiJobDate("a.rel_EndTime >= '" + DateTime.Now.ToString("yyyy-MM-dd") + "'");
                XmlDocument doc1 = new XmlDocument();
                doc1.XmlResolver = null;
                doc1.Load(sitepath);
                XmlNode znode = doc1.SelectSingleNode("urlset");
                // count is the number of rows written so far across all files, and it also sets
                // the next file's number.
                int count = 0;
                XmlElement eurl;
                foreach (DataRow dr in dt.Rows)
                {
                    // The limit check runs only at multiples of 1000 rows, and the current file is
                    // saved first because CheckedXml reads it from disk.
                    if (count % 1000 == 0 && count > 0)
                    {
                        doc1.Save(sitepath);
                        // When only the entry limit applies, the first file keeps growing until
                        // count reaches 46000 (46000 > 45000), so it ends with 46000 entries and
                        // the next file is named url47.xml from 46000 / 1000 + 1; a file can thus
                        // run up to 1000 entries past the limit.
                        if (CheckedXml(sitepath))//大小是不是超出8M或条数是否超出45000条
                        {
                            site = strHttp + "/baijob/data/url" + (count / 1000 + 1) + ".xml";
                            CreateSitemap(sitemapIndexDoc, site, strHttp, sitemapIndexFile);//创建sitemap和sitemapindex文件
                            sitepath = Server.MapPath("~" + site.Substring(strHttp.Length));
                            CreateDataXml(sitepath);
                            // Loading the new empty file into the same XmlDocument drops the
                            // previous file's nodes, so znode has to be looked up again.
                            doc1.Load(sitepath);
                            znode = doc1.SelectSingleNode("urlset");
                        }
                    }
                    eurl = AddXmlUrl(doc1, dr, strHttp, userbiz);
                    znode.AppendChild(eurl);
                    count++;
                }
                // Saves the rows written since the last threshold; with no matching jobs, url1.xml
                // keeps an empty urlset.
                doc1.Save(sitepath);
                ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('生成成功！');</script>");
            }
            else
            {
                // When the index file is missing, nothing is deleted or written.
                ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('记录文件不存在！');</script>");
            }
            LinkBaiJob.Enabled = true;
        }
        #region 生成xml请求
        /// <summary>
        /// 把文件名加入到sitemap文件中
        /// </summary>
        /// <param name="xmldoc">xmldoc</param>
        /// <param name="fileName">文件名</param>
        /// <param name="strHttp">网站域名地址</param>
        /// <param name="ServerPath">本地文件路径</param>
        public void CreateSitemap(XmlDocument xmldoc, string fileName, string strHttp, string ServerPath)
        {
            // The document must already have a sitemapindex root; each call appends one sitemap
            // entry and rewrites the whole index file at ServerPath.
            XmlNode root = xmldoc.SelectSingleNode("sitemapindex");//父节点

            XmlElement sitemap = xmldoc.CreateElement("sitemap");//创建元素
            XmlElement loc = xmldoc.CreateElement("loc");
            loc.InnerText = fileName;
            XmlElement lastmod = xmldoc.CreateElement("lastmod");
            // lastmod is the day the sitemap is generated, not the day the data changed.
            lastmod.InnerText = DateTime.Now.ToString("yyyy-MM-dd");

            sitemap.AppendChild(loc);//给父节点添加新的子节点
            sitemap.AppendChild(lastmod);
            root.AppendChild(sitemap);
            xmldoc.Save(ServerPath);
        }
        /// <summary>
        /// 创建url文件
        /// </summary>
        /// <param name="fileNamePath"></param>
        public void CreateDataXml(string fileNamePath)
        {
            // Always starts from a new document, so any file already at the path is overwritten
            // with just a UTF-8 declaration and an empty urlset root.
            XmlDocument doc1 = new XmlDocument();
            XmlDeclaration docType = doc1.CreateXmlDeclaration("1.0", "utf-8", null);//创建xml定义
            doc1.AppendChild(docType);
            XmlElement eurlset = doc1.CreateElement("urlset");
            doc1.AppendChild(eurlset);
            doc1.Save(fileNamePath);
        }
        /// <summary>
        /// 删除磁盘上的文件
        /// </summary>
        public void DeleteFile(string fileNamePath)
        {
            // A missing file is skipped, so an index entry whose file is already gone does not
            // stop the cleanup.
            if (File.Exists(fileNamePath))
            {
                File.Delete(fileNamePath);
            }
        }
        /// <summary>
        /// 判断一个xml文件是否大于8M
        /// </summary>
        /// <returns></returns>
        public bool CheckedXml(string fileNamePath)
        {
            // Returns true when the file needs to be rolled over: larger than 8 * 1024 * 1024 =
            // 8388608 bytes, or more than 45000 child nodes under urlset.
            FileInfo fileinfo = new FileInfo(fileNamePath);
            FileStream filestream = fileinfo.OpenRead();
            long length = filestream.Length;
            filestream.Close();
            filestream.Dispose();
            // The byte size is checked first so an oversized file is never parsed.
            if (length > 8 * 1024 * 1024)
            {
                return true;
            }
            else
            {
                XmlDocument xml = new XmlDocument();
                xml.XmlResolver = null;
                xml.Load(fileNamePath);
                XmlNode root = xml.SelectSingleNode("urlset");//父节点
                // Only url entries are appended to urlset by this class, so the count equals the
                // number of job entries.
                if (root.ChildNodes.Count > 45000)
                {
                    return true;
                }
                return false;
            }
        }
        /// <summary>
        /// 把数据库可以显示的职位全部加入到url子xml集合中
        /// </summary>
        /// <param name="fileNamePath">文件磁盘路径</param>
        /// <param name="strHttp">网站Http路径</param>
        /// <param name="dt">数据与</param>
        public void AddWriteData(string fileNamePath, string strHttp, DataTable dt)
        {
            // An empty table returns before the file is opened, leaving it untouched.
            if (dt.Rows.Count <= 0)
            {
                return;
            }
            zp_Biz.zp_UserBiz userbiz = new zp_UserBiz();
            XmlDocument xml = new XmlDocument();
            xml.XmlResolver = null;
            xml.Load(fileNamePath);
            XmlNode root = xml.SelectSingleNode("urlset");//父节点
            // Builds the same element layout as AddXmlUrl for each row, appends them all and saves
            // the file once at the end.
            foreach (DataRow dr in dt.Rows)
            {
                XmlElement eurl = xml.CreateElement("url");
                XmlElement eloc = xml.CreateElement("loc");
                eloc.InnerText = strHttp + "/job/Job_JobDetail_" + dr["rel_Id"] + ".html";
                XmlElement elastmod = xml.CreateElement("lastmod");
                elastmod.InnerText = string.IsNullOrEmpty(dr["rel_EditTime"].ToString()) ? Convert.ToDateTime(dr["rel_CreateTime"]).ToString("yyyy-MM-dd") : Convert.ToDateTime(dr["rel_CreateTime"]).ToString("yyyy-MM-dd");
                XmlElement edata = xml.CreateElement("data");

                eurl.AppendChild(eloc);
                eurl.AppendChild(elastmod);
                eurl.AppendChild(edata);

                XmlElement edisplay = xml.CreateElement("display");
                edata.AppendChild(edisplay);

                XmlElement ewapurl = xml.CreateElement("wapurl");
                ewapurl.InnerText = "http://3g." + zp_Biz.Bzp_Config.Instance.GetModelCache().WebHttp.Split('.')[1] + ".com";
                XmlElement etitle = xml.CreateElement("title");
                etitle.AppendChild(xml.CreateCDataSection(dr["rel_Name"].ToString()));
                XmlElement expirationdate = xml.CreateElement("expirationdate");
                expirationdate.InnerText = string.IsNullOrEmpty(dr["rel_EditTime"].ToString()) ? Convert.ToDateTime(dr["rel_CreateTime"]).ToString("yyyy-MM-dd") : Convert.ToDateTime(dr["rel_EditTime"]).ToString("yyyy-MM-dd");
                XmlElement edescription = xml.CreateElement("description");
                edescription.AppendChild(xml.CreateCDataSection(dr["rel_Description"].ToString()));
                XmlElement etype = xml.CreateElement("type");
                etype.InnerText = dr["jn_Name"].ToString();
                XmlElement ecity = xml.CreateElement("city");
                string cityname = "内江市";
                if (!"0".Equals(dr["ct_Code_Are"].ToString()) && !"1014".Equals(dr["ct_Code_Are"].ToString()))//0 1014 不限
                {
                    zp_Biz.zp_UserBasicInfoBiz ubiz = new zp_UserBasicInfoBiz();
                    cityname = ubiz.GetCityName(dr["ct_Code_Are"].ToString());
                }
                ecity.InnerText = String.IsNullOrEmpty(cityname) ? "内江市" : cityname.Trim();
                XmlElement eemployer = xml.CreateElement("employer");
                eemployer.AppendChild(xml.CreateCDataSection(dr["com_Name"].ToString()));
                XmlElement eemail = xml.CreateElement("email");
                eemail.InnerText = userbiz.GetUserAllInfo(dr["user_Id"].ToString()).User_Email;
                XmlElement ejobfirstclass = xml.CreateElement("jobfirstclass");
                if (!(dr["job_Name"].ToString().Contains("请选择")))
                {
                    ejobfirstclass.AppendChild(xml.CreateCDataSection(dr["job_Name"].ToString()));
                }
                XmlElement ejobsecondclass = xml.CreateElement("jobsecondclass");
                if (!(dr["sort_Name"].ToString().Contains("请选择")))
                {
                    ejobsecondclass.AppendChild(xml.CreateCDataSection(dr["sort_Name"].ToString()));
                }
                XmlElement eeducation = xml.CreateElement("education");
                eeducation.InnerText = dr["qua_Name"].ToString().Contains("请选择") == false ? dr["qua_Name"].ToString() : "不限";
                XmlElement eexperience = xml.CreateElement("experience");
                eexperience.InnerText = dr["exp_Name"].ToString();
                XmlElement estartdate = xml.CreateElement("startdate");
                estartdate.InnerText = Convert.ToDateTime(dr["rel_CreateTime"]).ToString("yyyy-MM-dd");
                XmlElement eenddate = xml.CreateElement("enddate");
                eenddate.InnerText = string.IsNullOrEmpty(dr["rel_EndTime"].ToString()) ? Convert.ToDateTime(dr["rel_CreateTime"]).ToString("yyyy-MM-dd") : Convert.ToDateTime(dr["rel_EndTime"]).ToString("yyyy-MM-dd");
                XmlElement esalary = xml.CreateElement("salary");
                esalary.InnerText = dr["money_Name"].ToString().Contains("请选择") == false ? dr["money_Name"].ToString() : "面议";
                XmlElement eindustry = xml.CreateElement("industry");
                if (!"1".Equals(dr["trade_ID"].ToString()))
                {
                    BasicTableBiz btbiz = BasicTableBiz.Instance;
                    string tradeName = btbiz.GetTradeByTradeID("trade_ID", dr["trade_ID"].ToString()).Tables["zp_Trade"].Rows[0]["trade_Name"].ToString();
                    eindustry.AppendChild(xml.CreateCDataSection(tradeName));
                }
                XmlElement eemployertype = xml.CreateElement("employertype");
                if (!(dr["pro_Name"].ToString().Contains("请选择")))
                {
                    eemployertype.InnerText = dr["pro_Name"].ToString();
                }
                XmlElement esource = xml.CreateElement("source");
                esource.InnerText = zp_Biz.Bzp_Config.Instance.GetModelCache().WebName.Split('_')[0];
                XmlElement esourcelink = xml.CreateElement("sourcelink");
                esourcelink.AppendChild(xml.CreateCDataSection(strHttp));

                edisplay.AppendChild(ewapurl);
                edisplay.AppendChild(etitle);
                edisplay.AppendChild(expirationdate);
                edisplay.AppendChild(edescription);
                edisplay.AppendChild(etype);
                edisplay.AppendChild(ecity);
                edisplay.AppendChild(eemployer);
                edisplay.AppendChild(eemail);
                edisplay.AppendChild(ejobfirstclass);
                edisplay.AppendChild(ejobsecondclass);
                edisplay.AppendChild(eeducation);
                edisplay.AppendChild(eexperience);
                edisplay.AppendChild(estartdate);
                edisplay.AppendChild(eenddate);
                edisplay.AppendChild(esalary);
                edisplay.AppendChild(eindustry);
                edisplay.AppendChild(eemployertype);
                edisplay.AppendChild(esource);
                edisplay.AppendChild(esourcelink);
                root.AppendChild(eurl);
            }
            xml.Save(fileNamePath);
        }

        private XmlElement AddXmlUrl(XmlDocument doc, DataRow dr, string strHttp, zp_Biz.zp_UserBiz userbiz)
        {
            // Builds one url element for a job row without attaching it; the caller appends it to
            // urlset. The layout is loc, lastmod and data, with data holding a display element
            // whose children follow the order set at the end.
            XmlElement eurl = doc.CreateElement("url");
            XmlElement eloc = doc.CreateElement("loc");
            // loc points to the static job detail page, e.g. rel_Id 57 gives strHttp +
            // /job/Job_JobDetail_57.html.
            eloc.InnerText = strHttp + "/job/Job_JobDetail_" + dr["rel_Id"] + ".html";
            XmlElement elastmod = doc.CreateElement("lastmod");
            // lastmod is taken from rel_CreateTime in yyyy-MM-dd form.
            elastmod.InnerText = string.IsNullOrEmpty(dr["rel_EditTime"].ToString()) ? Convert.ToDateTime(dr["rel_CreateTime"]).ToString("yyyy-MM-dd") : Convert.ToDateTime(dr["rel_CreateTime"]).ToString("yyyy-MM-dd");
            XmlElement edata = doc.CreateElement("data");

            eurl.AppendChild(eloc);
            eurl.AppendChild(elastmod);
            eurl.AppendChild(edata);

            XmlElement edisplay = doc.CreateElement("display");
            edata.AppendChild(edisplay);

            XmlElement ewapurl = doc.CreateElement("wapurl");
            // wapurl takes the second dot-separated label of WebHttp, so a host made of www, name
            // and com becomes 3g.name.com; a WebHttp with no dot makes the [1] index throw.
            ewapurl.InnerText = "http://3g." + zp_Biz.Bzp_Config.Instance.GetModelCache().WebHttp.Split('.')[1] + ".com";
            XmlElement etitle = doc.CreateElement("title");
            // Free-text fields go in CDATA sections so characters such as < and & in names and
            // descriptions need no escaping.
            etitle.AppendChild(doc.CreateCDataSection(dr["rel_Name"].ToString()));
            XmlElement expirationdate = doc.CreateElement("expirationdate");
            // expirationdate prefers rel_EditTime and falls back to rel_CreateTime when the edit
            // time is empty.
            expirationdate.InnerText = string.IsNullOrEmpty(dr["rel_EditTime"].ToString()) ? Convert.ToDateTime(dr["rel_CreateTime"]).ToString("yyyy-MM-dd") : Convert.ToDateTime(dr["rel_EditTime"]).ToString("yyyy-MM-dd");
            XmlElement edescription = doc.CreateElement("description");
            edescription.AppendChild(doc.CreateCDataSection(dr["rel_Description"].ToString()));
            XmlElement etype = doc.CreateElement("type");
            etype.InnerText = dr["jn_Name"].ToString();
            XmlElement ecity = doc.CreateElement("city");
            // The hard-coded city is the default; ct_Code_Are 0 and 1014 mean no restriction and
            // keep it, any other code is looked up, and an empty lookup result falls back to the
            // default.
            string cityname = "内江市";
            if (!"0".Equals(dr["ct_Code_Are"].ToString()) && !"1014".Equals(dr["ct_Code_Are"].ToString()))//0 1014 不限
            {
                zp_Biz.zp_UserBasicInfoBiz ubiz = new zp_UserBasicInfoBiz();
                cityname = ubiz.GetCityName(dr["ct_Code_Are"].ToString());
            }
            ecity.InnerText = String.IsNullOrEmpty(cityname) ? "内江市" : cityname.Trim();
            XmlElement eemployer = doc.CreateElement("employer");
            eemployer.AppendChild(doc.CreateCDataSection(dr["com_Name"].ToString()));
            XmlElement eemail = doc.CreateElement("email");
            // The email comes from a user lookup per row, so each job costs one more query.
            eemail.InnerText = userbiz.GetUserAllInfo(dr["user_Id"].ToString()).User_Email;
            XmlElement ejobfirstclass = doc.CreateElement("jobfirstclass");
            // Category names containing the placeholder 请选择 (please select) leave the element
            // empty rather than leaving it out.
            if (!(dr["job_Name"].ToString().Contains("请选择")))
            {
                ejobfirstclass.AppendChild(doc.CreateCDataSection(dr["job_Name"].ToString()));
            }
            XmlElement ejobsecondclass = doc.CreateElement("jobsecondclass");
            if (!(dr["sort_Name"].ToString().Contains("请选择")))
            {
                ejobsecondclass.AppendChild(doc.CreateCDataSection(dr["sort_Name"].ToString()));
            }
            XmlElement eeducation = doc.CreateElement("education");
            // Education and salary use fallbacks instead: 不限 for education and 面议 for salary when
            // the placeholder is present.
            eeducation.InnerText = dr["qua_Name"].ToString().Contains("请选择") == false ? dr["qua_Name"].ToString() : "不限";
            XmlElement eexperience = doc.CreateElement("experience");
            eexperience.InnerText = dr["exp_Name"].ToString();
            XmlElement estartdate = doc.CreateElement("startdate");
            estartdate.InnerText = Convert.ToDateTime(dr["rel_CreateTime"]).ToString("yyyy-MM-dd");
            XmlElement eenddate = doc.CreateElement("enddate");
            eenddate.InnerText = string.IsNullOrEmpty(dr["rel_EndTime"].ToString()) ? Convert.ToDateTime(dr["rel_CreateTime"]).ToString("yyyy-MM-dd") : Convert.ToDateTime(dr["rel_EndTime"]).ToString("yyyy-MM-dd");
            XmlElement esalary = doc.CreateElement("salary");
            esalary.InnerText = dr["money_Name"].ToString().Contains("请选择") == false ? dr["money_Name"].ToString() : "面议";
            XmlElement eindustry = doc.CreateElement("industry");
            // trade_ID 1 leaves industry empty; any other id is resolved through the zp_Trade
            // table, whose first row must exist or Rows[0] throws.
            if (!"1".Equals(dr["trade_ID"].ToString()))
            {
                BasicTableBiz btbiz = BasicTableBiz.Instance;
                string tradeName = btbiz.GetTradeByTradeID("trade_ID", dr["trade_ID"].ToString()).Tables["zp_Trade"].Rows[0]["trade_Name"].ToString();
                eindustry.AppendChild(doc.CreateCDataSection(tradeName));
            }
            XmlElement eemployertype = doc.CreateElement("employertype");
            if (!(dr["pro_Name"].ToString().Contains("请选择")))
            {
                eemployertype.InnerText = dr["pro_Name"].ToString();
            }
            XmlElement esource = doc.CreateElement("source");
            // source is the part of WebName before the first underscore, or all of it when there
            // is none.
            esource.InnerText = zp_Biz.Bzp_Config.Instance.GetModelCache().WebName.Split('_')[0];
            XmlElement esourcelink = doc.CreateElement("sourcelink");
            esourcelink.AppendChild(doc.CreateCDataSection(strHttp));

            // Children are appended in this fixed order, which sets the element order in the
            // output.
            edisplay.AppendChild(ewapurl);
            edisplay.AppendChild(etitle);
            edisplay.AppendChild(expirationdate);
            edisplay.AppendChild(edescription);
            edisplay.AppendChild(etype);
            edisplay.AppendChild(ecity);
            edisplay.AppendChild(eemployer);
            edisplay.AppendChild(eemail);
            edisplay.AppendChild(ejobfirstclass);
            edisplay.AppendChild(ejobsecondclass);
            edisplay.AppendChild(eeducation);
            edisplay.AppendChild(eexperience);
            edisplay.AppendChild(estartdate);
            edisplay.AppendChild(eenddate);
            edisplay.AppendChild(esalary);
            edisplay.AppendChild(eindustry);
            edisplay.AppendChild(eemployertype);
            edisplay.AppendChild(esource);
            edisplay.AppendChild(esourcelink);
            return eurl;
        }
        #endregion
    }
}
