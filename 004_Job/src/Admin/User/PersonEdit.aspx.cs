using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using zp_Biz;
using Job.Common;
using zp_Model;
namespace Job.Admin.User
{
    /// <summary>
    /// 人才管理
    /// </summary>
    public partial class PersonEdit : System.Web.UI.Page
    {
        zp_BasicTableBiz biz = null;
        zp_UserBiz br = null;
        private int userid;
        protected void Page_Load(object sender, EventArgs e)
        {
            ValidatorPage.CheakAdmin();
            userid = int.Parse(Request.QueryString["pid"]);
            if (!IsPostBack)
            {
              
                zp_UserBasicInfoBiz ubc = new zp_UserBasicInfoBiz();
                if (IsFlag())
                {
                    GetPageInfo(ubc.Select_UserBasicInfo(userid.ToString()));
                }
                else
                {
                    GetBasicInfo();
                }

            }

        }
        protected void BtnSave_Click(object sender, EventArgs e)
        {
            zp_UserBasicInfoBiz ubu = new zp_UserBasicInfoBiz();
            if (IsFlag())
            {

                if (ubu.UpDate_UserBasicInfo(GetUserBasicInfo(), "0") == true)
                {
                    string js = "<script language='javascript'>alert('保存成功!');</script>";
                    this.Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "Message", js);

                }
                else
                {
                    ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert(\"用户基本信息保存失败!\");</script>");
                }
            }
            else
            {
                if (ubu.Add_UserBasicInfo(GetUserBasicInfo()) == true)
                {
                    string js = "<script language='javascript'>alert('保存成功!');</script>";
                    this.Page.ClientScript.RegisterStartupScript(this.Page.GetType(), "Message", js);
                }
                else
                {
                    ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert(\"用户基本信息保存失败!\");</script>");
                }


            }
        }

        private void GetBasicInfo()
        {
            biz = zp_BasicTableBiz.Instance;
            br = new zp_UserBiz();

            DropdownListBind.ListBind(biz.GetList("id,MarryState", "zp_MarryState").Tables["DDLList"], ddlHYZK, "MarryState", "id");

            DropdownListBind.ListBind(biz.GetList("mz_ID,mz_Name", "zp_MinZu").Tables["DDLList"], ddlMinZu, "mz_Name", "mz_ID");

            DropdownListBind.ListBind(biz.GetList("province_Code,province_Name", "zp_Province").Tables["DDLList"], ddlJuZhu1, "province_Name", "province_Code");
            DropdownListBind.ListBind(biz.GetList("top 1 city_Code,city_Name", "zp_City").Tables["DDLList"], ddlJuZhu2, "city_Name", "city_Code");

            DropdownListBind.ListBind(biz.GetList("province_Code,province_Name", "zp_Province").Tables["DDLList"], ddlHuKoSuoZaiDi1, "province_Name", "province_Code");

            DropdownListBind.ListBind(biz.GetList("top 1 city_Code,city_Name", "zp_City").Tables["DDLList"], ddlHuKoSuoZaiDi2, "city_Name", "city_Code");

            DropdownListBind.ListBind(biz.GetList("cer_ID,cer_Name", "zp_Certificate").Tables["DDLList"], ddlShenFenZheng, "cer_Name", "cer_ID");

            DropdownListBind.ListBind(biz.GetList("pol_ID,pol_Name", "zp_Political").Tables["DDLList"], ddlZhengZhiMianMao, "pol_Name", "pol_ID");

            DropdownListBind.ListBind(biz.GetList("qua_ID,qua_Name", "zp_Qualification").Tables["DDLList"], ddlJiaoYuChengDu, "qua_Name", "qua_ID");

            DropdownListBind.ListBind(biz.GetList("con1_ID,con1_Number", "zp_Contact1").Tables["DDLList"], ddlLianXi1, "con1_Number", "con1_ID");

            DropdownListBind.ListBind(biz.GetList("con2_ID,con2_Number", "zp_Contact2").Tables["DDLList"], ddlLianXi2, "con2_Number", "con2_ID", 2);

            DropdownListBind.ListBind(biz.GetList("con2_ID,con2_Number", "zp_Contact2").Tables["DDLList"], ddlLianXi3, "con2_Number", "con2_ID", 3);

            txtEmail.Text = br.GetUserAllInfo(userid.ToString()).User_Email;

        }

        protected void ddlJuZhu1_SelectedIndexChanged(object sender, EventArgs e)
        {
            biz = zp_BasicTableBiz.Instance;
            ddlJuZhu2.DataSource = biz.GetCity(ddlJuZhu1.SelectedValue.ToString()).Tables["City"];
            ddlJuZhu2.DataTextField = "city_Name";
            ddlJuZhu2.DataValueField = "city_Code";
            ddlJuZhu2.DataBind();
        }
        protected void ddlHuKoSuoZaiDi1_SelectedIndexChanged(object sender, EventArgs e)
        {
            biz = zp_BasicTableBiz.Instance;
            ddlHuKoSuoZaiDi2.DataSource = biz.GetCity(ddlHuKoSuoZaiDi1.SelectedValue.ToString()).Tables["City"];
            ddlHuKoSuoZaiDi2.DataTextField = "city_Name";
            ddlHuKoSuoZaiDi2.DataValueField = "city_Code";
            ddlHuKoSuoZaiDi2.DataBind();

        }

        private zp_UserBasicInfo GetUserBasicInfo()
        {
            zp_UserBasicInfo ub = new zp_UserBasicInfo();
            ub.User_ID = userid;
            ub.Ub_Name = txtName.Text;
            if (rdbSex1.Checked)
            {
                ub.Ub_Sex = 0;
            }
            else
            {
                ub.Ub_Sex = 1;
            }
            ub.Ub_MarryState = Convert.ToInt32(ddlHYZK.SelectedValue);
            ub.Ub_Birthday = Convert.ToDateTime(txtBirthday.Text);
            ub.Ub_Hight = txtHight.Text;
            ub.Ub_Contry = txtCountry.Text;
            ub.Mz_ID = Convert.ToInt32(ddlMinZu.SelectedValue);
            ub.City_CodeJZ = Convert.ToInt32(ddlJuZhu2.SelectedValue);
            ub.City_CodeHK = Convert.ToInt32(ddlHuKoSuoZaiDi2.SelectedValue);
            ub.Cer_ID = Convert.ToInt32(ddlShenFenZheng.SelectedValue);
            ub.Ub_Certificate = txtShenFenZheng.Text;
            ub.Qua_ID = Convert.ToInt32(ddlJiaoYuChengDu.SelectedValue);
            ub.Ub_GraduationTime = txtGraduationTime.Text;
            ub.Pol_ID = Convert.ToInt32(ddlZhengZhiMianMao.SelectedValue);
            ub.Con1_ID = Convert.ToInt32(ddlLianXi1.SelectedValue);
            ub.Ub_ContactNumber1 = txtLianXi1.Text;
            ub.Con2_ID1 = Convert.ToInt32(ddlLianXi2.SelectedValue);
            ub.Ub_ContactNumber2 = txtLianXi2.Text;
            ub.Con2_ID2 = Convert.ToInt32(ddlLianXi3.SelectedValue);
            ub.Ub_ContactNumber3 = txtLianXi3.Text;
            ub.Ub_Postcode = txtPost.Text;
            ub.Ub_Address = txtTongXunDiZhi.Text;
            ub.Ub_HomePage = txtZhuYe.Text;
            return ub;
        }
        private void GetPageInfo(zp_UserBasicInfo ubc)
        {
            txtName.Text = ubc.Ub_Name;
            if (ubc.Ub_Sex == 0)
            {
                rdbSex1.Checked = true;
            }
            else
            {
                rdbSex2.Checked = true;
            }
            biz = zp_BasicTableBiz.Instance;
            br = new zp_UserBiz();

            DropdownListBind.ListBind_withValue(biz.GetList("id,MarryState", "zp_MarryState").Tables["DDLList"], ddlHYZK, "MarryState", "id", ubc.Ub_MarryState);

            txtBirthday.Text = ubc.Ub_BirthdayStr;
            txtHight.Text = ubc.Ub_Hight;
            txtCountry.Text = ubc.Ub_Contry;

            DropdownListBind.ListBind_withValue(biz.GetList("mz_ID,mz_Name", "zp_MinZu").Tables["DDLList"], ddlMinZu, "mz_Name", "mz_ID", ubc.Mz_ID);

            int js = Convert.ToInt32(biz.GetFatherID(ubc.City_CodeJZ.ToString()));//市级城市所对应的省代码
            DropdownListBind.ListBind_withValue(biz.GetList("province_Code,province_Name", "zp_Province").Tables["DDLList"], ddlJuZhu1, "province_Name", "province_Code", js);
            DropdownListBind.ListBind_withValue(biz.GetListForProvince("city_Code,city_Name", "zp_City", js).Tables["DDLList"], ddlJuZhu2, "city_Name", "city_Code", ubc.City_CodeJZ);

            int jsa = Convert.ToInt32(biz.GetFatherID(ubc.City_CodeHK.ToString()));

            DropdownListBind.ListBind_withValue(biz.GetList("province_Code,province_Name", "zp_Province").Tables["DDLList"], ddlHuKoSuoZaiDi1, "province_Name", "province_Code", jsa);
            DropdownListBind.ListBind_withValue(biz.GetListForProvince("city_Code,city_Name", "zp_City", jsa).Tables["DDLList"], ddlHuKoSuoZaiDi2, "city_Name", "city_Code", ubc.City_CodeHK);

            DropdownListBind.ListBind_withValue(biz.GetList("cer_ID,cer_Name", "zp_Certificate").Tables["DDLList"], ddlShenFenZheng, "cer_Name", "cer_ID", ubc.Cer_ID);

            txtShenFenZheng.Text = ubc.Ub_Certificate;

            DropdownListBind.ListBind_withValue(biz.GetList("pol_ID,pol_Name", "zp_Political").Tables["DDLList"], ddlZhengZhiMianMao, "pol_Name", "pol_ID", ubc.Pol_ID);

            DropdownListBind.ListBind_withValue(biz.GetList("qua_ID,qua_Name", "zp_Qualification").Tables["DDLList"], ddlJiaoYuChengDu, "qua_Name", "qua_ID", ubc.Qua_ID);

            txtGraduationTime.Text = ubc.Ub_GraduationTime;
            txtEmail.Text = br.GetUserAllInfo(userid.ToString()).User_Email;

            DropdownListBind.ListBind_withValue(biz.GetList("con1_ID,con1_Number", "zp_Contact1").Tables["DDLList"], ddlLianXi1, "con1_Number", "con1_ID", ubc.Con1_ID);

            txtLianXi1.Text = ubc.Ub_ContactNumber1;

            DropdownListBind.ListBind_withValue(biz.GetList("con2_ID,con2_Number", "zp_Contact2").Tables["DDLList"], ddlLianXi2, "con2_Number", "con2_ID", ubc.Con2_ID1);

            txtLianXi2.Text = ubc.Ub_ContactNumber2;

            DropdownListBind.ListBind_withValue(biz.GetList("con2_ID,con2_Number", "zp_Contact2").Tables["DDLList"], ddlLianXi3, "con2_Number", "con2_ID", ubc.Con2_ID2);

            txtLianXi3.Text = ubc.Ub_ContactNumber3;

            txtPost.Text = ubc.Ub_Postcode;
            txtTongXunDiZhi.Text = ubc.Ub_Address;
            txtZhuYe.Text = ubc.Ub_HomePage;


        }

        private bool IsFlag()
        {
            bool result = false;
            zp_UserBasicInfoBiz ubc = new zp_UserBasicInfoBiz();
            if (ubc.Select_UserBasicInfo(userid.ToString()).Ub_ID != 0)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

    }
}
