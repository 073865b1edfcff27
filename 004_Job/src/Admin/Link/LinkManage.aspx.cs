/*
 * Admin page for link entries, each with a name, URL, image path, sort number and a 1/0 index
 * flag. Page_Load checks admin access and, when the lkId query value is present, fills the form
 * from that record so that btnSave_Click updates it instead of adding a new one. btnUpload_Click
 * writes the image to disk and keeps its web path in labFile, which btnSave_Click reads as ImgUrl,
 * so an upload must come before saving for the image to be attached. The grid is bound by GetRes
 * when the pager raises PageChanged, and linkDel_Click deletes the checked rows together with
 * their image files.
 */
using System;
using System.Collections.Generic;
using System.Web;

using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.IO;
using zp_Biz;
using zp_Model;

namespace Job.Admin.Link
{
public class LinkManage : System.Web.UI.Page
{
    protected HtmlHead Head1;
    protected HtmlForm form1;
    protected TextBox txtName;
    protected TextBox txtLink;
    protected FileUpload fileUp;
    protected Button btnUpload;
    protected Label labFile;
    protected RadioButtonList rdoStatus;
    protected TextBox txtSort;
    protected Button btnSave;
    protected LinkButton linkDel1;
    protected GridView GvLink;
    protected Wuqi.Webdiyer.AspNetPager PageAspx;
    protected LinkButton linkDel;

    protected void Page_Load(object sender, EventArgs e)
    {
        ValidatorPage.CheakAdmin(Request.RawUrl);
        if (!IsPostBack)
        {
            // Default to the first option; a loaded record with IsIndex 1 or 0 selects the
            // matching option, and any other value keeps this default.
            rdoStatus.Items[0].Selected = true;
            if (!string.IsNullOrEmpty(Request.QueryString["lkId"]))
            {
                Bzp_Link bllLink = new Bzp_Link();
                Mzp_Link linkModel = bllLink.Get(int.Parse(Request.QueryString["lkId"]));
                txtLink.Text = linkModel.L_Http;
                txtName.Text = linkModel.L_Name;
                txtSort.Text = linkModel.Sort.ToString();
                // Keeps the stored image path, so saving without a new upload retains it.
                labFile.Text = linkModel.ImgUrl;
                if (linkModel.IsIndex == 1)
                    rdoStatus.Items[0].Selected = true;
                else if (linkModel.IsIndex == 0)
                    rdoStatus.Items[1].Selected = true;
            }
        }
    }
    /// <summary>
    /// Loads every link and pages it in memory: RecordCount gets the full count for the pager, and
    /// the pager's 1-based CurrentPageIndex is shifted to the 0-based PagedDataSource index, so
    /// page 3 with PageSize 10 shows list items 20 to 29.
    /// </summary>
    private void GetRes()
    {
        Bzp_Link bll = new Bzp_Link();
        List<Mzp_Link> list = bll.GetList();
        PageAspx.RecordCount = list.Count;
 
        PagedDataSource pds = new PagedDataSource();
        pds.DataSource = list;
        pds.AllowPaging = true;
        pds.CurrentPageIndex = PageAspx.CurrentPageIndex - 1;
        pds.PageSize = PageAspx.PageSize;
        GvLink.DataSource = pds;
        GvLink.DataBind();
    }
    protected void PageAspx_PageChanged(object sender, EventArgs e)
    {
        GetRes();
    }
    /// <summary>
    /// 删除链接
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected void linkDel_Click(object sender, EventArgs e)
    {
        // Disk root; each checked row's hidden image path is appended to it to find the file to
        // remove.
        string fileUrl = Request.PhysicalApplicationPath;
        Bzp_Link bll = new Bzp_Link();
        for (int i = 0; i < GvLink.Rows.Count; i++)
        {
            CheckBox cxSingle = (CheckBox)GvLink.Rows[i].Cells[0].FindControl("CheckSingle");
            if (cxSingle.Checked == true)
            {
                HiddenField hid = (HiddenField)GvLink.Rows[i].Cells[0].FindControl("hidid");
                HiddenField hidurl = (HiddenField)GvLink.Rows[i].Cells[0].FindControl("hidurl");
                bll.Delete(int.Parse(hid.Value));
                // The file is removed only if it exists, so a link saved without an image, or
                // whose file is already gone, is still deleted from the store.
                if (File.Exists(fileUrl + hidurl.Value))
                {
                    File.Delete(fileUrl + hidurl.Value);
                }
            }
        }
        Response.Write("<script>alert('操作成功!');window.location='LinkManage.aspx';</script>");
    }
    protected void btnUpload_Click(object sender, EventArgs e)
    {
        if (fileUp.HasFile)
        {
            string fileExe = Path.GetExtension(fileUp.FileName);
            // The comparison is exact, so an upper-case extension such as ".JPG" is rejected.
            if (fileExe == ".jpg" || fileExe == ".gif" || fileExe == ".png")
            {
                if (fileUp.PostedFile.ContentLength < 200000)
                {
                    string saveFile = DateTime.Now.ToString("yyyyMMddHHmmss");
                    fileUp.SaveAs(Path.Combine(Request.PhysicalApplicationPath, "zp_UpFile\\Link\\") + saveFile + fileExe);
                    labFile.Text = "/zp_UpFile/Link/" + saveFile + fileExe;
                    return;

                }
                else
                {
                    Response.Write("<script>alert('上传文件不能大于200kb!');</script>");
                    return;
                }
            }
            else
            {
                Response.Write("<script>alert('上传文件的类型不正确,上传文件的类型只能是|.jpg|.gif|.png!');</script>");
                return;
            }
        }
    }
    /// <summary>
    /// Builds the model from the form; Sort must hold an integer and an option must be selected,
    /// since int.Parse and SelectedItem.Value fail otherwise.
    /// </summary>
    protected void btnSave_Click(object sender, EventArgs e)
    {
        Mzp_Link linkModel = new Mzp_Link();
        Bzp_Link bllLink = new Bzp_Link();
        //添加连接
        linkModel.ImgUrl = labFile.Text;
        linkModel.IsIndex = int.Parse(rdoStatus.SelectedItem.Value);
        linkModel.L_Http = txtLink.Text.Trim();
        linkModel.L_Name = txtName.Text.Trim();
        linkModel.Sort = int.Parse(txtSort.Text.Trim());
        if (!string.IsNullOrEmpty(Request.QueryString["lkId"]))
        {
            //修改
            linkModel.ID = int.Parse(Request.QueryString["lkId"]);
            bllLink.Update(linkModel);
        }
        else
        {
            //增加
            bllLink.Add(linkModel);
        }
        Response.Write("<script>alert('保存成功!');window.location='LinkManage.aspx';</script>");
    }
}
}
