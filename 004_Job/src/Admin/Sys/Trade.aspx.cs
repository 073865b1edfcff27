/*
 * Admin page that keeps the industry table zp_Trade with direct SQL. On first load, a topid plus a
 * numeric tid in the query flips that row's IsTop flag. The grid is then bound to the zp_Trade2
 * table from BasicTableBiz.GetTradeList. Save rewrites each grid row's sort and name, and Add
 * inserts a new row. Every write ends with a script that shows an alert and reloads the page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using zp_Biz;
using zp_Model;

namespace Job.Admin.Sys
{
    public partial class Trade : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            ValidatorPage.CheakAdmin(Request.RawUrl);

            if (!IsPostBack)
            {
                if (Request.QueryString["topid"] != null)
                {
                    int tradeId;
                    // tid must parse as an int, so only a number is put into the update. A
                    // non-numeric tid skips the toggle silently.
                    if (int.TryParse(Request.QueryString["tid"], out tradeId))
                    {
                        // topid carries the current flag: "0" sets IsTop to 1 and any other value
                        // sets it to 0. For example, ?topid=0&tid=5 sets trade 5 to IsTop=1.
                        DBUtility.SqlHelper.ExecuteSql("update zp_Trade set IsTop=" + (Request.QueryString["topid"].ToString() == "0" ? "1" : "0") + " where trade_ID=" + tradeId);
                        Response.Write("<script>alert('设置成功!');window.location='/Admin/Sys/Trade.aspx';</script>");
                    }
                }
                BasicTableBiz zc = BasicTableBiz.Instance;
                DataSet ds = zc.GetTradeList();
                GvCompanyConfig.DataSource = ds.Tables["zp_Trade2"];
                GvCompanyConfig.DataBind();
            }
        }



        protected void linkSave_Click(object sender, EventArgs e)
        {
            Bzp_CompanyConfig zcc = Bzp_CompanyConfig.Instance;
            Mzp_CompanyConfig zci = new Mzp_CompanyConfig();
            foreach (GridViewRow gr in GvCompanyConfig.Rows)
            {
                HiddenField hidId = (HiddenField)gr.Cells[0].FindControl("hidid");
                TextBox txt1 = (TextBox)gr.Cells[3].FindControl("txt1");

                TextBox txt3 = (TextBox)gr.Cells[3].FindControl("txt3");
                int sort;
                int tradeId;
                // Rows whose sort box or hidden id is not an integer are skipped without any
                // message.
                if (int.TryParse(txt3.Text, out sort) && int.TryParse(hidId.Value, out tradeId))
                {
                    // Single quotes in the name are doubled so it fits inside the quoted SQL
                    // literal, so O'Neil becomes O''Neil.
                    DBUtility.SqlHelper.ExecuteSql("update zp_Trade set sort=" + sort + ",trade_Name='" + txt1.Text.Trim().Replace("'", "''") + "' where trade_ID=" + tradeId);
                }
                

            }

            Response.Write("<script>alert('保存成功!');window.location='/Admin/Sys/Trade.aspx';</script>");
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            int sort;
            // A new row is inserted only when the sort box holds an integer. Otherwise nothing
            // happens and no alert is shown.
            if (int.TryParse(txtSort.Text, out sort))
            {
                DBUtility.SqlHelper.ExecuteSql("insert into  zp_Trade (sort,trade_Name) values(" + sort + ",'" + txtTName.Text.Replace("'", "''") + "')");
                Response.Write("<script>alert('增加成功!');window.location='/Admin/Sys/Trade.aspx';</script>");
            }
        }
    }
}
