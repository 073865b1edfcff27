/*
 * Admin page for one recruitment-fair record, with the same load and save cycle plus address,
 * route, two flags and an image. The upload button saves a picture under zp_UpFile\ZhaoPinHui and
 * writes its site-relative path into Label1. The label keeps that text through view state, so a
 * later save stores it as z_Img. With zid in the query string the page loads that record and later
 * updates it; without zid, saving adds a new one.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using zp_Biz;
using zp_Model;
using System.IO;

namespace Job.Admin.Recruitment
{
    public partial class ZpEdit : System.Web.UI.Page
    {
        Bzp_ZhaoPinHui biz;
        
        protected void Page_Load(object sender, EventArgs e)
        {
            ValidatorPage.CheakAdmin(Request.RawUrl);
            if (!IsPostBack)
            {
                // Here the default date keeps the time, as yyyy-MM-dd HH:mm:ss, and DateTime.Parse
                // reads that text back on save.
                txtDate.Value= System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                DropdownListBind.BindDropTree(Bzp_Kinds.Instance.GetdsList("Recruitment").Tables[0], "FatherId", "0", "ID", "KindName", dropType, -1, "===请选择分类===", "-1");
                
                if (!string.IsNullOrEmpty(Request.QueryString["zid"]))
                {
                    Mzp_ZhaoPinHui model = new Mzp_ZhaoPinHui();
                    biz = new Bzp_ZhaoPinHui();
                    model = biz.Get(Request.QueryString["zid"]);
                    foreach (ListItem li in dropType.Items)
                    {
                        if (li.Value == model.zp_Type.ToString())
                        {
                            li.Selected = true;
                        }
                    }

                    FCKeditor1.Value = model.z_Content;
                    txtTitle.Text = model.Title;
                    Label1.Text = model.z_Img;
                    txtAddress.Text = model.z_Address;
                    txtBus.Value = model.z_Bus;
                    txtCount.Text = model.z_Count.ToString();
                    
                    // Flags are stored as ints; only a value of exactly 1 ticks a box, and any
                    // other value leaves it unticked.
                    if(model.Zp_IsFlash==1)
                        checkFlash.Checked =true;
                    if(model.z_IsTop==1)
                        checkTop.Checked =true;
                    txtDate.Value = DateTime.Parse(model.z_Date.ToString()).ToString("yyyy-MM-dd HH:mm:ss");
                }
            }
        }

        protected void BtnSave_Click(object sender, EventArgs e)
        {
            // Unticked boxes map to 0 and ticked ones to 1, the reverse of the check on load.
            int Zp_IsFlash=0;
            int TopPic=0;
            if (checkFlash.Checked)
            {
                Zp_IsFlash=1;
            }
            if (checkTop.Checked)
            {
                TopPic = 1;
            }

            Mzp_ZhaoPinHui model = new Mzp_ZhaoPinHui();
            model.z_Content = FCKeditor1.Value.Replace("'", "");
            model.z_Count=int.Parse(txtCount.Text);
            model.Title= txtTitle.Text;
            model.zp_Type = int.Parse(dropType.SelectedItem.Value);
            model.z_Date = DateTime.Parse(txtDate.Value);
            model.z_Bus = txtBus.Value;
            model.z_Address = txtAddress.Text;
            model.Zp_IsFlash = Zp_IsFlash;
            // Label1 holds either a path set by an upload or the one copied from the loaded
            // record, so an edit without a new upload keeps the old image.
            model.z_Img = Label1.Text;
            model.z_IsTop = TopPic;
            biz = new Bzp_ZhaoPinHui();
            if (string.IsNullOrEmpty(Request.QueryString["zid"]))
            {
                biz.Add(model);
                Response.Write("<script>alert('增加成功!');window.location='ZpEdit.aspx';</script>");
            }
            else
            {
                model.G_ID = new Guid(Request.QueryString["zid"]);
                biz.Update(model);
                Response.Write("<script>alert('修改成功!');window.location='ZpManage.aspx';</script>");
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            if (FileUpload1.HasFile == true)
            {
                    string Extension = Path.GetExtension(FileUpload1.FileName);
                    // The comparison is case-sensitive, so a name ending in .JPG gets the
                    // wrong-type alert.
                    if (Extension == ".jpg" || Extension == ".gif" || Extension == ".png")
                    {
                        // ContentLength is in bytes, so the file must be smaller than 800,000
                        // bytes.
                        if (FileUpload1.PostedFile.ContentLength < 800000)
                        {

                            // The file name is the current time down to the second, and the
                            // original extension is kept.
                            string fileName = System.DateTime.Now.ToString("yyyyMMddHHmmss");
                            FileUpload1.SaveAs(Path.Combine(Request.PhysicalApplicationPath, @"zp_UpFile\ZhaoPinHui\")
                                + fileName + Extension);
                            Label1.Text = @"/zp_UpFile/ZhaoPinHui/" + fileName + Extension;
                        }
                        else
                            Response.Write("<script>alert('上传文件不能大于800kb!');</script>");
                    }
                    else
                        Response.Write("<script>alert('上传文件的类型不正确,上传文件的类型只能是|.jpg|.gif|.png!');</script>");

            }
        }
    }
}
