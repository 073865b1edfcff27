/*
 * Builds the HTML for a personal basic-information form, pre-filled from the stored record of the
 * user identified by the "UserID" key. Page_Load first runs a cookie check and may redirect, then
 * loads four lookup tables and the user's model, formats the two dates, and turns the household
 * and current-residence city codes into three-level area selects. bindSex, bindArea and bindList
 * each return radio or option markup that Page_Load splices into the public field strbasehtml,
 * which holds the finished form markup.
 */
using System; 
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
namespace Job.Personal
{
    public class Personal_AccountBasic : System.Web.UI.Page
    {
        protected global::Job.Personal.UserControl.Top Top1;
        protected HtmlForm formBasicInfo;
        protected global::Job.Personal.UserControl.Bottom Bottom1;

        /// <summary>
        /// Stays empty if Page_Load redirects or throws before its final assignment; it is
        /// reassigned as a whole on each load.
        /// </summary>
        public string strbasehtml = string.Empty;
        protected void Page_Load(object sender, EventArgs e)
        {
            // The redirect happens when ValidatePersonalCook returns true. Response.Redirect with
            // one argument ends the response, so the record lookup below does not run for that
            // request.
            if(ValidatorPage.ValidatePersonalCook("UserID"))
            {
                Response.Redirect("Personal_Login.aspx");
            }
            zp_Biz.zp_BasicTableBiz table = zp_Biz.zp_BasicTableBiz.Instance;
            // Each GetList call names two columns and a table, and the "DDLList" table of the
            // result is read. The first column becomes the option value and the second the option
            // text, matching the id and name passed to bindList below.
            System.Data.DataTable dtMarryState = table.GetList("id,MarryState", "zp_MarryState").Tables["DDLList"];
            System.Data.DataTable dtCertificate = table.GetList("cer_ID,cer_Name", "zp_Certificate").Tables["DDLList"];
            System.Data.DataTable dtPolitical= table.GetList("pol_ID,pol_Name", "zp_Political").Tables["DDLList"];
            System.Data.DataTable dtQualification= table.GetList("qua_ID,qua_Name", "zp_Qualification").Tables["DDLList"];
            string userId = global::Job.Common.SoftClass.Instance.GetByKey("UserID");
            zp_Biz.zp_UserBasicInfoBiz basic = new zp_Biz.zp_UserBasicInfoBiz();
            zp_Model.zp_UserBasicInfo model = basic.Select_UserBasicInfo(userId);
            string bd = "";
            // A birthday whose text equals this minimum-date text counts as unset. bd then stays
            // empty, so the date input shows blank rather than year 0001.
            if (string.Equals(model.Ub_Birthday.ToString(), "0001/1/1 0:00:00") == false)
            {
                bd = Convert.ToDateTime(model.Ub_Birthday).ToString("yyyy-MM-dd");
            }
            string gt = "";
            // The graduation time is stored as text. Only non-empty text is converted and
            // reformatted to yyyy-MM-dd; otherwise gt stays empty.
            if (!string.IsNullOrEmpty(model.Ub_GraduationTime))
            {
                gt = Common.ConvertHelper.ToDateTime(model.Ub_GraduationTime).ToString("yyyy-MM-dd");
            }
            // bindArea reads indexes 0, 1 and 2 of this array, so GetCityIds must return at least
            // three entries. An empty entry at a level stops the levels below it from being
            // filled.
            string[] citys = basic.GetCityIds(model.City_CodeHK.ToString());
            string[] hkArea = bindArea(citys);
            string[] blocks = basic.GetCityIds(model.City_CodeJZ.ToString());
            // The current-residence codes go through the same steps as the household ones. In the
            // markup below, free-text model fields pass through HtmlEncode, while bd, gt and the
            // generated option and radio markup are inserted as built.
            string[] jzArea = bindArea(blocks);
            //拼接html
            strbasehtml = "<dl>\r\n                <dt><span class='required'>*</span>姓名：</dt>\r\n                <dd><input name='UserName' class='text1 filed' type='text' value='" + HttpUtility.HtmlEncode(model.Ub_Name) + "'/></dd>\r\n              </dl>\r\n              <dl>\r\n                <dt><span class='required'>*</span>性别：</dt>\r\n                <dd>" + bindSex(model.Ub_Sex) + "</dd>\r\n              </dl>\r\n              <dl>\r\n                <dt><span class='required'>*</span>出生日期：</dt>\r\n                <dd><input name='UserBirthday' class='Wdate text1'  type='text' value='" + bd + "' onFocus='WdatePicker({isShowClear:true,readOnly:true})'/></dd>\r\n              </dl>\r\n              <dl>\r\n                <dt><span class='required'>*</span>身高：</dt>\r\n                <dd><input name='UserHight' type='text' class='text1 filed'  value='" + HttpUtility.HtmlEncode(model.Ub_Hight) + "' style='width:50px'/></dd>\r\n              </dl>\r\n              <dl>\r\n                <dt>国籍：</dt>\r\n                <dd><input name='Countrylevel' type='text' class='text1 filed'  value='" + HttpUtility.HtmlEncode(model.Ub_Contry) + "'/></dd>\r\n              </dl>\r\n              <dl>\r\n                <dt><span class='required'>*</span>婚姻状况：</dt>\r\n                <dd><select name='Marriage'>" + bindList(dtMarryState, "id", "MarryState", model.Ub_MarryState.ToString()) + "</select></dd>\r\n              </dl>\r\n              <dl>\r\n                <dt><span class='required'>*</span>证件类型：</dt>\r\n                <dd><select name='IdcardType'>" + bindList(dtCertificate, "cer_ID", "cer_Name", model.Cer_ID.ToString()) + "</select></dd>\r\n              </dl>\r\n              <dl>\r\n                <dt>证件号码：</dt>\r\n                <dd><input name='IdcardCode' class='text1 filed'  type='text' value='" + HttpUtility.HtmlEncode(model.Ub_Certificate) + "'/></dd>\r\n              </dl>\r\n              <dl>\r\n                <dt><span class='required'>*</span>户籍所在地：</dt>\r\n                <dd><div><select id='accountAreaS' name='accountAreaS'>" + hkArea[0] + "</select>\r\n                   <select id='accountAreaC' name='accountAreaC'>" + hkArea[1] + "</select>\r\n                   <select id='accountAreaX' name='accountAreaX'>" + hkArea[2] + "</select></div></dd>\r\n              </dl>\r\n              <dl>\r\n                <dt><span class='required'>*</span>当前所在地：</dt>\r\n                <dd><div><select id='currentAreaS' name='currentAreaS'>" + jzArea[0] + "</select>\r\n                        <select id='currentAreaC' name='currentAreaC'>" + jzArea[1] + "</select>\r\n                        <select id='currentAreaX' name='currentAreaX'>" + jzArea[2] + "</select></div></dd>\r\n              </dl>\r\n              <dl>\r\n                <dt><span class='required'>*</span>政治面貌：</dt>\r\n                <dd><select name='PoliticalFace'>" + bindList(dtPolitical, "pol_ID", "pol_Name", model.Pol_ID.ToString()) + "</select></dd>\r\n              </dl>\r\n              <dl>\r\n                <dt><span class='required'>*</span>教育程度：</dt>\r\n                <dd><select name='Education'>" + bindList(dtQualification, "qua_ID", "qua_Name", model.Qua_ID.ToString()) + "</select></dd>\r\n              </dl>\r\n               <dl>\r\n                <dt>毕业时间：</dt>\r\n                <dd><input name='GraduationTime' class='Wdate text1'  type='text' value='" + gt + "' onFocus='WdatePicker({isShowClear:true,readOnly:true})'/></dd>\r\n              </dl>\r\n              <dl>\r\n                <dt><span class='required'>*</span>手机：</dt>\r\n                <dd><input name='Mobilehones' class='text1 filed'  type='text' value='" + HttpUtility.HtmlEncode(model.Ub_ContactNumber1) + "' style='width:100px;'/></dd>\r\n              </dl>\r\n              <dl>\r\n                <dt>固定电话：</dt>\r\n                <dd><input name='Telephone' class='text1 filed'  type='text' value='" + HttpUtility.HtmlEncode(model.Ub_ContactNumber2) + "' style='width:100px;' /></dd>\r\n              </dl>\r\n              <dl>\r\n                <dt>地址：</dt>\r\n                <dd><input name='AddressInfo'  class='text1 filed' type='text' value='" + HttpUtility.HtmlEncode(model.Ub_Address) + "'/></dd>\r\n              </dl>\r\n              <dl>\r\n                <dt>邮编：</dt>\r\n                <dd><input name='PostCode' class='text1 filed'  type='text' value='" + HttpUtility.HtmlEncode(model.Ub_Postcode) + "'/></dd>\r\n              </dl>";
        }
        /// <summary>
        /// A value of 1 checks the radio with value '1'. Any other value, including 0 or an
        /// unexpected code, checks the radio with value '0', so one of the pair is always
        /// pre-checked.
        /// </summary>
        private string bindSex(int value)
        {
            string str = string.Empty;
            if (value == 1)
            {
                str = "<input name='UserSex' type='radio' value='0'/>男<input name='UserSex'type='radio' value='1' checked='checked'/>女";
            }
            else
            {
                str = "<input name='UserSex' type='radio' value='0' checked='checked'/>男<input name='UserSex'type='radio' value='1'/>女";
            }
            return str;
        }

        /// <summary>
        /// Returns three option lists for cascading selects, in the same order as the codes in
        /// citys. Each list starts with an empty-value placeholder, so a level left unset posts an
        /// empty string. The top level always lists every child of "-1". The lower levels are
        /// filled only when the level above them is set, using one GetCityCTE query that is
        /// filtered in memory by ParentID.
        /// </summary>
        private string[] bindArea(string[] citys)
        {
            string htmlS = "<option value=''>＝请选择＝</option>";
            string htmlC = "<option value=''>＝请选择＝</option>";
            string htmlX = "<option value=''>＝请选择＝</option>";
            System.Data.DataTable dt = zp_Biz.BasicTableBiz.Instance.GetCityChild("-1").Tables[0];
            DataRow dr;
            foreach (DataRow row in dt.Rows)
            {
                dr = row;
                // Comparison is on the text of city_ID, so the codes in citys must be in the same
                // text form for the row to be marked selected.
                if (dr["city_ID"].ToString() == citys[0])
                {
                    htmlS += "<option value='" + dr["city_ID"].ToString() + "' selected='selected'>" + dr["city_Name"].ToString() + "</option>";
                }
                else
                {
                    htmlS += "<option value='" + dr["city_ID"].ToString() + "'>" + dr["city_Name"].ToString() + "</option>";
                }
            }
            // Disposed before dt is reassigned to the GetCityCTE result below.
            dt.Dispose();
            if (!string.IsNullOrEmpty(citys[0]))
            {
                dt = zp_Biz.BasicTableBiz.Instance.GetCityCTE(citys[0]).Tables[0];
                // For example, with citys = {"5","12",""}, htmlS marks 5 as selected and this loop
                // lists rows whose ParentID is 5, marking 12. The third loop then lists rows whose
                // ParentID is 12, with none selected. The filter expression is built from the code
                // text, so the code must be valid in a DataTable expression.
                foreach (DataRow dataRow in dt.Select("ParentID=" + citys[0]))
                {
                    dr = dataRow;
                    if (dr["city_ID"].ToString() == citys[1])
                    {
                        htmlC += "<option value='" + dr["city_ID"].ToString() + "' selected='selected'>" + dr["city_Name"].ToString() + "</option>";
                    }
                    else
                    {
                        htmlC += "<option value='" + dr["city_ID"].ToString() + "'>" + dr["city_Name"].ToString() + "</option>";
                    }
                }
                // The third level depends on the second. Without a second-level code, htmlX keeps
                // only its placeholder even if citys[2] is set.
                if (!string.IsNullOrEmpty(citys[1]))
                {
                    foreach (DataRow dataRow in dt.Select("ParentID=" + citys[1]))
                    {
                        dr = dataRow;
                        if (dr["city_ID"].ToString() == citys[2])
                        {
                            htmlX += "<option value='" + dr["city_ID"].ToString() + "' selected='selected'>" + dr["city_Name"].ToString() + "</option>";
                        }
                        else
                        {
                            htmlX += "<option value='" + dr["city_ID"].ToString() + "'>" + dr["city_Name"].ToString() + "</option>";
                        }
                    }
                }
                // Only the CTE table is disposed here; when citys[0] is empty, the top-level table
                // was already disposed above.
                dt.Dispose();
            }
            // Index 0 holds the top level, 1 the second and 2 the third, matching the S, C and X
            // selects in Page_Load.
            return new string[] { htmlS, htmlC, htmlX };
        }

        /// <summary>
        /// Emits one option per row and marks a row selected when the text of its id column equals
        /// strCheck exactly. There is no placeholder, so when no row matches, the browser shows the
        /// first option as selected. An empty table yields an empty string and an empty select.
        /// </summary>
        private string bindList(System.Data.DataTable dt, string id, string name, string strCheck)
        {
            string str = string.Empty;
            foreach(DataRow dr in dt.Rows)
            {
                if(string.Equals(dr[id].ToString(), strCheck))
                {
                    str += "<option selected='selected' value='" + dr[id].ToString() + "'>" + dr[name].ToString() + "</option>";

                }
                else
                {
                    str += "<option value='" +dr[id].ToString() + "'>" + dr[name].ToString() + "</option>";
                }
            }
            return str;
        }

    }
}
