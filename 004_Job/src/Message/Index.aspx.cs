/*
 * Saves a visitor's message after checking the typed code against the one kept in session under
 * the check-code key.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Job.Common;
using Job.BLL;
using Job.Model;

namespace Job.Message
{
    public partial class Index : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            string input = txtCode.Value;
            object checkcode = Session[Config.GetCheckCodeSessionKey()];
            // A missing session entry is reported as expired, and no comparison is made.
            if (checkcode == null)
            {
                MessBox.Alert("验证码过期", this.Page);
                return;
            }
            else if (input != checkcode.ToString())
            {
                MessBox.Alert("验证码错误", this.Page);
                return;
            }
            // The model is filled straight from the form fields, with no further checks here
            // before Add.
            Zp_MessageBLL mbll = new Zp_MessageBLL();
            Zp_MessageModel model = new Zp_MessageModel();

            model.Content = this.txtareContent.Value;
            model.Title = this.txtTitle.Value;
            model.Type = "";
            model.UEmail = this.txtEmail.Value;
            model.UName = this.txtName.Value;
            model.UPhone = this.txtPhone.Value;
            mbll.Add(model);
            MessBox.Alert("提交成功,感谢您的宝贵的意见！", "/Message/", this.Page);
        }
    }
}
