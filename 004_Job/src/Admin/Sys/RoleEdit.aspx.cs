/*
 * Admin form that creates or edits a role, made of a name plus the menus checked in a TreeView.
 * Page_Load builds the tree and pre-checks the role's RoleMenu when an id is in the query string;
 * BtnSave_Click reads the checked nodes back through GetNodeValue, adds or updates the role, and
 * writes a log entry with the user name, time and client IP.
 */
using System;

using System.Web;

using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using zp_Biz;
using zp_Model;
using Job.Common;

namespace Job.Admin.Sys
{
public class RoleEdit : System.Web.UI.Page
{
    /// <summary>
    /// Created anew in each handler that uses it, because a new page object serves every request
    /// and the instance made in Page_Load is not kept for postbacks.
    /// </summary>
    Bzp_Role bll;
    protected HtmlHead Head1;
    protected HtmlForm form1;
    protected TextBox txtRoleName;
    protected TreeView tvRole;
    protected Button BtnSave;
    protected Button btnCancel;

    protected void Page_Load(object sender, EventArgs e)
    {
        ValidatorPage.CheakAdmin();
        if (!IsPostBack)
        {
            bll = new Bzp_Role();
            if (Request.QueryString["id"] != null)
            {
                //编辑

                Mzp_Role role = bll.Get(int.Parse(Request.QueryString["id"].ToString()));

                bll.BindTree(tvRole, role.RoleMenu);
                txtRoleName.Text = role.RoleName;
            }
            else
                bll.BindTree(tvRole);//增加
        }
    }
    protected void BtnSave_Click(object sender, EventArgs e)
    {
        // A name of only spaces counts as empty, and the check stops the save before anything is
        // written.
        if (txtRoleName.Text.Trim() == "")
        {
            Response.Write("<script>alert('权限组名为空!');</script>");
            return;
        }
        bll = new Bzp_Role();
        Mzp_Role role = new Mzp_Role();
        role.RoleMenu = bll.GetNodeValue(tvRole);
        role.RoleName = txtRoleName.Text;
        if (Request["id"] == null)
        {
            bll.Add(role);
            Bzp_Log.Instance.Add(Config.GetUserName(), DateTime.Now.ToString(), "增加了角色" + role.RoleName, SoftClass.Instance.GetClientIP());
            //增加
            Response.Write("<script>alert('增加成功!');window.location='/Admin/Sys/RoleEdit.aspx';</script>");
        }
        else
        {
            role.ID = int.Parse(Request.QueryString["id"]);
            Bzp_Log.Instance.Add(Config.GetUserName(), DateTime.Now.ToString(), "修改了角色" + role.RoleName, SoftClass.Instance.GetClientIP());
            bll.Update(role);
            Response.Write("<script>alert('修改成功!');window.location='/Admin/Sys/RoleManage.aspx';</script>");
            //修改

        }
    }
    protected void btnCancel_Click(object sender, EventArgs e)
    {
        Response.Redirect("/Admin/Sys/RoleManage.aspx");
    }
}
}
