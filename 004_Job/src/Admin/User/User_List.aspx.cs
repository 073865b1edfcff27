/*
 * Admin list of personal users with keyword search, paging, bulk delete and bulk password reset.
 * The keyword travels in the ViewKey query string: linkSearch_Click puts it in the URL and
 * Page_Load reads it back on every request, so GetRes filters whichever page the pager asks for.
 * Both bulk actions walk the grid rows, act on each checked row by its hidden id, then reload the
 * list.
 */
using System;
using System.Data;

using System.Web;

using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Job.Common;
using zp_Biz;

namespace Job.Admin.User
{
public class Person_List : System.Web.UI.Page
{
    protected HtmlHead Head1;
    protected HtmlForm form1;
    protected TextBox txtSearch;
    protected LinkButton linkSearch;
    protected LinkButton linPassRes;
    protected LinkButton linkDel1;
    protected GridView GvPersonal;
    protected Wuqi.Webdiyer.AspNetPager PageAspx;
    protected LinkButton linkDel;

    /// <summary>
    /// Decoded search keyword; when empty, GetRes lists all users.
    /// </summary>
    public string ViewKey = "";
    protected void Page_Load(object sender, EventArgs e)
    {
        ValidatorPage.CheakAdmin(Request.RawUrl);
        GetConditon();
    }

    /// <summary>
    /// 从url获取查询条件
    /// </summary>
    private void GetConditon()
    {
        if (!string.IsNullOrEmpty(Request.QueryString["ViewKey"]))
        {
            ViewKey = HttpUtility.UrlDecode(Request.QueryString["ViewKey"]);
            // Only the first load copies the keyword into the box, so text typed before a postback
            // is not overwritten.
            if (!IsPostBack) txtSearch.Text = ViewKey;
        }
    }

    /// <summary>
    /// 得到结果集
    /// </summary>
    private void GetRes() {

       Bzp_User bzpUser = new Bzp_User();
        DataSet ds = new DataSet();
        if(string.IsNullOrEmpty(ViewKey))
            ds = bzpUser.SelectPerByCon();
        else
            ds = bzpUser.SelectPerByCon(ViewKey);

       DataView dv= new DataView();
      dv= ds.Tables[0].DefaultView;

       // The pager gets the full row count, and its 1-based index becomes the 0-based
       // PagedDataSource index, so page 2 with PageSize 20 shows rows 20 to 39.
       PageAspx.RecordCount = dv.Count;
       PagedDataSource pds = new PagedDataSource();
       pds.DataSource = dv;
       pds.AllowPaging = true;
       pds.CurrentPageIndex = PageAspx.CurrentPageIndex - 1;
       pds.PageSize = PageAspx.PageSize;
       GvPersonal.DataSource =pds;
      GvPersonal.DataBind();
      ds.Tables[0].Dispose();
    }
    #region PACE事件

    /// <summary>
    /// 分页
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void PageAspx_PageChanged(object sender, EventArgs e) {
        GetRes();
    }
    #endregion

    /// <summary>
    /// 删除用户
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void linkDel_Click(object sender, EventArgs e)
    {
        // Holds the result of the last checked row only, so the success alert depends on that row;
        // with nothing checked it stays false and the page just reloads.
        bool result = false;
        Bzp_User bll = new Bzp_User();
        for (int i = 0; i < GvPersonal.Rows.Count; i++)
        {
            CheckBox cxSingle = (CheckBox)GvPersonal.Rows[i].Cells[0].FindControl("CheckSingle");
            if (cxSingle.Checked == true)
            {
                HiddenField hid = (HiddenField)GvPersonal.Rows[i].Cells[0].FindControl("hidid");
                result = bll.Delete_User(hid.Value);
            }
        }
        if (result)
            Response.Write("<script>alert('操作成功!');window.location='Person_List.aspx';</script>");
        else
            Response.Write("<script>window.location='Person_List.aspx';</script>");

    }
    protected void linkSearch_Click(object sender, EventArgs e)
    {
        // Encoding keeps spaces and symbols in the keyword intact inside the URL.
        Response.Redirect("Person_List.aspx?ViewKey=" + HttpUtility.UrlEncode(txtSearch.Text));
    }

 
    /// <summary>
    /// 重置密码
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void linPassRes_Click(object sender, EventArgs e)
    {
        bool result=false;
        Bzp_User bll = new Bzp_User();
        for (int i = 0; i < GvPersonal.Rows.Count; i++)
        {
            CheckBox cxSingle = (CheckBox)GvPersonal.Rows[i].Cells[0].FindControl("CheckSingle");
            if (cxSingle.Checked == true)
            {
                HiddenField hid = (HiddenField)GvPersonal.Rows[i].Cells[0].FindControl("hidid");
                // Stores the SoftClass MD5 hash of the default password that the alert then shows
                // to the admin.
                result=bll.ResetPassword(hid.Value, SoftClass.Instance.MD5("123456"));
            }
        }
        if (result)
            Response.Write("<script>alert('操作成功,初始密码为:123456!');window.location='Person_List.aspx';</script>");
        else
            Response.Write("<script>window.location='Person_List.aspx';</script>");
    }
}
}
