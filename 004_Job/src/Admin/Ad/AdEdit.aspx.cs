/*
 * Admin page that creates or edits one advertisement record. On the first request it fills the
 * placement list from Bzp_AdType. When the adid query value is present, it also loads that record
 * from Bzp_AdManage and copies its fields into the form. Button1_Click stores an uploaded image
 * under xn_Img/Ad and keeps its site path in labimg, which BtnSave_Click later saves as the image
 * URL. BtnSave_Click adds a record when adid is absent, or updates the record with that ID. In
 * both cases it then calls SoftClass.ResFile on CacheFile/Cache_Ad.txt.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using zp_Model;
using zp_Biz;
using Job.Common;
using System.IO;

namespace Job.Admin.Ad
{
    public class AdEdit : System.Web.UI.Page
    {
        protected HtmlHead Head1;
        protected HtmlForm form1;
        protected TextBox txtAdName;
        protected TextBox txtCusName;
        protected TextBox txtCusPhone;
        protected TextBox txtHttp;
        protected FileUpload FileUpload1;
        protected Button Button1;
        protected Label labimg;
        protected Label labinfo;
        protected HtmlInputText txtDate;
        protected RadioButtonList rdoStatus;
        protected RadioButtonList rdoAlign;
        protected TextBox txtContent;
        protected Button BtnSave;
        protected Button btnCancel;

        protected void Page_Load(object sender, EventArgs e)
        {
            // Runs on every request, postbacks included, before any form data is loaded.
            ValidatorPage.CheakAdmin(Request.RawUrl);
            if (!IsPostBack)
            {
                // The first status option is the default; an edited record may change it below.
                this.rdoStatus.Items[0].Selected = true;
                Bzp_AdType bzp_adtype = new Bzp_AdType();
                txtDate.Value = DateTime.Now.ToString("yyy-MM-dd");
                List<Mzp_AdType> list = bzp_adtype.Get();
                foreach (Mzp_AdType item in list)
                {
                    // Each ad type becomes one option. Its text joins the type name with its
                    // format, and its value is the type ID as text, which BtnSave_Click parses
                    // back with int.Parse; e.g. ID 3 gives the value "3".
                    this.rdoAlign.Items.Add(new ListItem(item.AdTypeName + "(规格:" + item.AdFormat + ")", item.ID.ToString()));
                }
                if (!string.IsNullOrEmpty(Request.QueryString["adid"]))
                {
                    // adid must be an integer string here, because int.Parse throws on anything
                    // else.
                    Mzp_AdManage m = Bzp_AdManage.Instance.Get(int.Parse(Request.QueryString["adid"]));
                    this.txtAdName.Text = m.AdName;
                    this.txtContent.Text = m.Adremark;
                    this.txtCusName.Text = m.CustName;
                    this.txtCusPhone.Text = m.CustPhone;
                    // Round-trips the stored date through its string form to show it as
                    // yyyy-MM-dd. This replaces the default date set above.
                    this.txtDate.Value = DateTime.Parse(m.AdDate.ToString()).ToString("yyyy-MM-dd");
                    this.txtHttp.Text = m.AdHttp;
                    // The stored image path goes into labimg, so a save without a new upload keeps
                    // the existing image.
                    this.labimg.Text = m.AdImgUrl;
                    // A status of 0 selects the second option; any other value selects the first.
                    if (m.AdStatus == 0)
                        this.rdoStatus.Items[1].Selected = true;
                    else
                        this.rdoStatus.Items[0].Selected = true;
                    // Selects the option whose value equals the record's AdType; if none matches,
                    // no placement is selected.
                    foreach (ListItem l in this.rdoAlign.Items)
                    {
                        if (l.Value == m.AdType.ToString())
                        {
                            l.Selected = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// AdImgUrl comes from labimg. It holds whatever the last upload or the loaded record put
        /// there, or is empty for a new ad with no upload.
        /// </summary>
        protected void BtnSave_Click(object sender, EventArgs e)
        {
            Mzp_AdManage m = new Mzp_AdManage();
            m.AdName = this.txtAdName.Text;
            m.Adremark = this.txtContent.Text;
            m.CustName = this.txtCusName.Text;
            m.CustPhone = this.txtCusPhone.Text;
            // .Date drops the time of day, so only the calendar date is stored.
            m.AdDate = DateTime.Parse(txtDate.Value.ToString()).Date;
            m.AdHttp = this.txtHttp.Text;
            m.AdImgUrl = this.labimg.Text;
            // Both lists are read through SelectedItem, so a status and a placement must be
            // selected when the form is posted.
            m.AdStatus = int.Parse(this.rdoStatus.SelectedItem.Value);
            m.AdType = int.Parse(this.rdoAlign.SelectedItem.Value);
            // The adid query value decides the mode. An absent or empty value adds a record; any
            // other value is parsed as the ID of the record to update.
            if (string.IsNullOrEmpty(Request.QueryString["adid"]))
            {
                Bzp_AdManage.Instance.Add(m);
                // Only the add path clears the Bzp_AdManage cache.
                Bzp_AdManage.Instance.ClearCache();
                // Writes an alert script that then sends the browser back to an empty AdEdit form.
                Response.Write("<script>alert('添加成功!');window.location='/Admin/Ad/AdEdit.aspx'</script>");
            }
            else
            {
                m.ID = int.Parse(Request.QueryString["adid"]);
                Bzp_AdManage.Instance.Update(m);
                // After an update, the browser is sent to the AdManage list instead.
                Response.Write("<script>alert('修改成功!');window.location='/Admin/Ad/AdManage.aspx'</script>");
            }
            // Runs after both branches, because neither Response.Write call ends the response. The
            // path is built from the application's physical root.
            SoftClass.Instance.ResFile(System.Web.HttpContext.Current.Request.PhysicalApplicationPath + "CacheFile\\Cache_Ad.txt");
        }

        protected void btnCancel_Click(object sender, EventArgs e)
        {
            // Reloads the page without a query string, which opens it in add mode with empty
            // fields.
            Response.Redirect("/Admin/Ad/AdEdit.aspx");
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            if (FileUpload1.HasFile)
            {
                // GetExtension keeps the leading dot, so a file named banner.png yields ".png".
                string expandName = Path.GetExtension(FileUpload1.FileName);
                // The comparison is exact, so only all-lowercase or all-uppercase extensions pass;
                // ".Jpg" is rejected.
                if (expandName == ".jpg" || expandName == ".gif" || expandName == ".png"
                    || expandName == ".JPG" || expandName == ".GIF" || expandName==".PNG")
                {
                    // The name is ad_ followed by the current time in yyyyMMddHHmmss form, precise
                    // to the second.
                    string newFileName = "ad_" + DateTime.Now.ToString("yyyyMMddHHmmss");
                    FileUpload1.SaveAs(System.IO.Path.Combine(Request.PhysicalApplicationPath, "xn_Img\\Ad\\") + newFileName + expandName);
                    // labimg holds the site-relative path, not the physical one. It changes only
                    // here or on first load, and BtnSave_Click stores it as the image URL.
                    labimg.Text = "/xn_Img/Ad/" + newFileName + expandName;
                }
                else
                    Response.Write("<script>alert('上传文件的类型不正确,上传文件的类型只能是|.jpg|.gif|.png!');</script>");
            }
            else
                Response.Write("<script>alert('请选择文件!');</script>");
        }
    }
}
