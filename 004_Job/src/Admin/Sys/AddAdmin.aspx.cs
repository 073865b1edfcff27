/*
 * Serves one form both for adding and for editing an admin account, and chooses which by whether
 * an id query value is present. On first load it fills the fields from the stored admin when
 * editing, and binds the role list sorted by descending ID. The save button builds a model from
 * the form. It then either inserts it after a duplicate-login check or updates the record with
 * that id. Each successful save is written to the log with the current user name, time and client
 * IP, and ends with a script alert and redirect.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Job.Common;
using zp_Biz;

namespace Job.Admin.Sys
{
    public partial class AddAdmin : System.Web.UI.Page
    {
        /// <summary>
        /// Created both in Page_Load and in BtnSave_Click, because a new page instance handles each
        /// request, so a value set during the first load is gone on postback.
        /// </summary>
        private Bzp_Admin bll;
        protected void Page_Load(object sender, EventArgs e)
        {
            ValidatorPage.CheakAdmin(Request.RawUrl);
           
            if (!IsPostBack)
            {
                bll = new Bzp_Admin();
                CheckBox1.Visible = false;
                if (Request.QueryString["id"] != null)
                {
                    // The checkbox only appears when editing; on save it decides whether the
                    // password box is hashed again.
                    CheckBox1.Visible = true;
                    zp_Model.Mzp_Admin model = bll.Get(int.Parse(Request.QueryString["id"].ToString()));
                    txtName.Text = model.AdminName;
                    if (model.AdminLogin == "admin")
                        txtLogin.Enabled = false;
                    txtLogin.Text = model.AdminLogin;
                    txtLogin.Enabled = false;
                    // The stored password value is shown as single-line text in a disabled box so
                    // that, when the checkbox stays clear, the same value reaches the save step
                    // and is stored unchanged.
                    txtPass.TextMode = TextBoxMode.SingleLine;
                    txtPass.Text = model.AdminPass;
                    txtPass.Enabled = false;
                }

                Bzp_Role bz = new Bzp_Role();
                // Sorts roles by ID, highest first: IDs 1, 3, 2 become 3, 2, 1. Equal IDs compare
                // as 0, and a null entry on either side returns 1.
                var list = bz.GetList();  list.Sort((G1, G2) =>
                {
                    if (G1 != null && G2 != null)
                    {
                        if (G1.ID == G2.ID)
                            return G1.ID.CompareTo(G2.ID);
                        else
                        {
                            return G1.ID > G2.ID ? -1 : 1;
                        }
                    }
                    else return 1;
                });
            
      
                this.dropRole.DataTextField = "RoleName";
                this.dropRole.DataValueField = "ID";
                this.dropRole.DataSource = list;
                this.dropRole.DataBind();
                // The selection is set only after DataBind, because the item for the admin's role
                // ID exists only once the list is bound; the admin record is fetched a second time
                // here.
                if (Request.QueryString["id"] != null)
                    this.dropRole.SelectedValue = bll.Get(int.Parse(Request.QueryString["id"])).RoleId.ToString();
            }
        }
        protected void BtnSave_Click(object sender, EventArgs e)
        {
            bll = new Bzp_Admin();
            zp_Model.Mzp_Admin model = new zp_Model.Mzp_Admin();
            model.AdminName = txtName.Text.Trim();
            model.RoleId = int.Parse(this.dropRole.SelectedItem.Value.ToString());
            if (Request["id"] == null)
            {
                model.AdminLogin = txtLogin.Text.Trim();
                model.AdminPass = SoftClass.Instance.MD5(txtPass.Text.Trim());
                // New logins are checked for duplicates first; on a clash nothing is stored and
                // the alert reloads the empty add page.
                if (bll.User_Repeat(model.AdminLogin))
                {
                    Response.Write("<script>alert('登陆名重复!');window.location='/Admin/Sys/AddAdmin.aspx';</script>");
                }
                else
                {

                    bll.Add(model);
                    Bzp_Log.Instance.Add(Config.GetUserName(), DateTime.Now.ToString(),
                        "增加了管理员" + model.AdminName, SoftClass.Instance.GetClientIP());
                    Response.Write("<script>alert('增加成功!');window.location='/Admin/Sys/AddAdmin.aspx';</script>");
                }
            }
            else
            {
                model.ID = int.Parse(Request.QueryString["id"]);
                // Ticked: the typed password is hashed with MD5, like a new account. Clear: the
                // box still holds the stored value from load, which is saved back as is, so it is
                // not hashed twice.
                if (CheckBox1.Checked)
                    model.AdminPass = SoftClass.Instance.MD5(txtPass.Text.Trim());
                else
                    model.AdminPass = txtPass.Text.Trim();
                bll.Update(model);

                Bzp_Log.Instance.Add(Config.GetUserName(), DateTime.Now.ToString(),
                        "修改了管理员" + model.AdminName, SoftClass.Instance.GetClientIP());
                Response.Write("<script>alert('修改成功!');window.location='/Admin/Sys/AdminManage.aspx';</script>");
            }
        }
        protected void btnCancel_Click(object sender, EventArgs e)
        {
            Response.Redirect("/Admin/Sys/AddAdmin.aspx");
        }
    }
    
}
