/*
 * Admin page for creating or editing one info record. On first load it calls CheakAdmin with the
 * raw URL, fills the category dropdown from the News kinds and, when the query string carries nid,
 * copies that record into the form. Saving reads the controls into a new model and either adds it
 * or, with nid present, updates the record whose GuID is nid. It then writes an alert script that
 * navigates onward.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using zp_Biz;
using zp_Model;

namespace Job.Admin.Info
{
    public partial class EditInfo : System.Web.UI.Page
    {
        Bzp_Info biz;

        protected void Page_Load(object sender, EventArgs e)
        {
            ValidatorPage.CheakAdmin(Request.RawUrl);
            if (!IsPostBack)
            {
                txtDate.Value = System.DateTime.Now.ToString("yyyy-MM-dd");
                DropdownListBind.BindDropTree(Bzp_Kinds.Instance.GetdsList("News").Tables[0], "FatherId", "0", "ID", "KindName", dropType, -1, "===请选择分类===", "-1");
                
                if (!string.IsNullOrEmpty(Request.QueryString["nid"]))
                {
                    Mzp_Info model = new Mzp_Info();
                    biz = new Bzp_Info();
                    model = biz.Get(Request.QueryString["nid"]);
                    // Every item whose value equals Info_Type as text is selected; if none
                    // matches, the dropdown keeps its default selection.
                    foreach (ListItem li in dropType.Items)
                    {
                        if (li.Value == model.Info_Type.ToString())
                        {
                            li.Selected = true;
                        }
                    }

                    FCKeditor1.Value = model.Info_Body;
                    txtTitle.Text = model.Info_Title;
                    txtGet.Text = model.Info_Get;
                    txtCount.Text = model.Info_Count.ToString();                 
                    txtDate.Value = DateTime.Parse(model.Info_CreateDate.ToString()).ToString("yyyy-MM-dd");
                }
            }
        }

        protected void BtnSave_Click(object sender, EventArgs e)
        {
            Mzp_Info model = new Mzp_Info();
            model.Info_Body = FCKeditor1.Value.Replace("'", "");
            // int.Parse throws if the count box does not hold a whole number, so the save stops
            // before anything is stored.
            model.Info_Count = int.Parse(txtCount.Text);
            model.Info_Get = txtGet.Text;
            model.Info_Title = txtTitle.Text;
            model.Info_Type = dropType.SelectedItem.Value;
            model.Info_CreateDate = DateTime.Parse(txtDate.Value);

            biz = new Bzp_Info();
            if (string.IsNullOrEmpty(Request.QueryString["nid"]))
            {
                biz.Add(model);
                Response.Write("<script>alert('增加成功!');window.location='EditInfo.aspx';</script>");
            }
            else
            {
                // new Guid throws on a malformed nid, which stops the update.
                model.GuID = new Guid(Request.QueryString["nid"]);
                biz.Update(model);
                Response.Write("<script>alert('修改成功!');window.location='InfoManage.aspx';</script>");
            }
        }
    }
}
