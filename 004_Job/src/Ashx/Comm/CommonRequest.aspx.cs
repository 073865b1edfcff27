/*
 * Answers AJAX lookups for basic data, picking the branch by the "ver" request value: city
 * children, company properties, a two-level trade tree, cities, jobs or job sorts. Each branch
 * reads a DataTable from BasicTableBiz.Instance and writes it as JSON, either serialized by
 * Json.NET or concatenated by hand. Each branch then calls Response.End. A ver value that matches
 * no case writes nothing from this handler.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Job.Common;
using Newtonsoft.Json;
using System.Data;

namespace Job.Ashx.Comm
{
    public partial class CommonRequest : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            switch (Request["ver"])
            {
                // Serializes the whole first table with every column, so the client receives the
                // column names as stored.
                case "verArea":
                    string strPId = Request["pid"];
                    DataTable dtt = zp_Biz.BasicTableBiz.Instance.GetCityChild(strPId).Tables[0];
                    Response.Write(JsonConvert.SerializeObject(dtt));
                    Response.End();

                    break;
                case "verProperty":
                    DataTable dtpro = zp_Biz.BasicTableBiz.Instance.GetCompanyPorperty().Tables[0];
                    Response.Write(JsonConvert.SerializeObject(dtpro));
                    Response.End();
                    break;
                case "verCalling":
                    DataTable dttrade = zp_Biz.BasicTableBiz.Instance.GetTrade().Tables[0];
                    // Builds a tree in which each row with ParentID 0 becomes an object. Its
                    // "data" array holds the rows whose ParentID equals that row's trade_ID.
                    string callStr = "[";
                    // ssk and ssk1 count the items already written, so a comma goes before every
                    // item except the first. With no top-level rows the output is "[]".
                    int ssk = 0;
                    DataRow[] rp = dttrade.Select("ParentID=0");
                    for (int i = 0; i < rp.Length; i++)
                    {
                        DataRow dr = rp[i];
                        callStr += (ssk == 0 ? "" : ",") + "{\"trade_ID\":\"" + dr["trade_ID"] + "\",\"trade_Name\":\"" + dr["trade_Name"] + "\",\"data\":[";
                        // The filter is rebuilt for each parent, so the table is scanned once per
                        // top-level trade.
                        DataRow[] dr1 = dttrade.Select("ParentID=" + dr["trade_ID"]);
                        int ssk1 = 0;
                        foreach (DataRow dr2 in dr1)
                        {
                            callStr += (ssk1 == 0 ? "" : ",") + "{\"trade_ID\":\"" + dr2["trade_ID"] + "\",\"trade_Name\":\"" + dr2["trade_Name"] + "\"}";
                            ssk1++;
                        }
                        callStr += "]}";
                        ssk++;
                    }
                    callStr += "]";
                    Response.Write(callStr);
                    Response.End();
                    break;
                case "jobAreaCity":
                    string strPId1 = Request["pid"];
                    DataTable dtt1 = zp_Biz.BasicTableBiz.Instance.GetCityCTE(strPId1).Tables[0];
                    string cityStr = "[";
                    // n counts from 1, so only the row where n equals Rows.Count gets no trailing
                    // comma. With three rows, rows 1 and 2 end in "," and row 3 does not; an empty
                    // table gives "[]".
                    int n = 1;
                    foreach (DataRow dr in dtt1.Rows)
                    {
                        if (n == dtt1.Rows.Count)
                        {
                            cityStr += "{\"city_id\":\"" + dr["city_ID"] + "\",\"city_name\":\"" + dr["city_Name"] + "\"}";
                        }
                        else
                        {
                            cityStr += "{\"city_id\":\"" + dr["city_ID"] + "\",\"city_name\":\"" + dr["city_Name"] + "\"},";
                        }
                        n++;
                    }
                    cityStr += "]";
                    Response.Write(cityStr);
                    Response.End();
                    break;
                case "jobVocational":
                    // Unlike the neighbouring branches, this one reads no pid and returns every
                    // job.
                    DataTable dtt3 = zp_Biz.BasicTableBiz.Instance.GetJob().Tables["zp_Job"];
                    string jobStr = "[";
                    int m = 1;
                    foreach (DataRow dr in dtt3.Rows)
                    {
                        if (m == dtt3.Rows.Count)
                        {
                            jobStr += "{\"job_id\":\"" + dr["job_ID"] + "\", \"job_name\":\"" + dr["job_Name"] + "\"}";
                        }
                        else
                        {
                            jobStr += "{\"job_id\":\"" + dr["job_ID"] + "\", \"job_name\":\"" + dr["job_Name"] + "\"},";
                        }
                        m++;
                    }
                    jobStr += "]";
                    Response.Write(jobStr);
                    Response.End();
                    break;

                case "jobSort":
                    string jspID = Request["pid"];
                    DataTable dtt2 = zp_Biz.BasicTableBiz.Instance.GetJobSort(jspID).Tables["zp_JobSort"];
                    string jobsortStr = "[";
                    // Uses the same comma rule as the city list, with p as the counter.
                    int p = 1;
                    foreach (DataRow dr in dtt2.Rows)
                    {
                        if (p == dtt2.Rows.Count)
                        {
                            jobsortStr += "{\"sort_id\":\"" + dr["sort_ID"] + "\", \"sort_name\":\"" + dr["sort_Name"] + "\"}";
                        }
                        else
                        {
                            jobsortStr += "{\"sort_id\":\"" + dr["sort_ID"] + "\", \"sort_name\":\"" + dr["sort_Name"] + "\"},";
                        }
                        p++;
                    }
                    jobsortStr += "]";
                    Response.Write(jobsortStr);
                    Response.End();
                    break;
            }

        }
    }
}
