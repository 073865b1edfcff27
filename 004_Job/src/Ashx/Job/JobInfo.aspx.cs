/*
 * Ajax endpoint that saves job favorites for the logged-in person, chosen by ver. jFavorites
 * stores one job taken from cuser_ID and rel_ID. jMoreFavorites stores each entry of a JSON list
 * posted in sd. Both write "0" when ValidatePersonalCook("UserID") returns true, which is the same
 * check Personal_Interview uses to send users to the login page, and "ok" after inserting.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Job.Common;
using Newtonsoft.Json;
using zp_Biz;
using zp_Model;

namespace Job.Ashx.Job
{
    public partial class JobInfo : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The user id is read before the switch, so it is read for every ver value, including
            // unknown ones.
            var userid = SoftClass.Instance.GetByKey("UserID").ToString();
            switch (Request["ver"])
            {
                //收藏单个职位
                case "jFavorites":
                    string msgData = "";
                    if (ValidatorPage.ValidatePersonalCook("UserID"))
                    {
                        msgData = "0";
                    }
                    else
                    {
                        zp_JobStow jstow = new zp_JobStow();
                        jstow.User_ID = ConvertHelper.ToInt32(userid);
                        zp_JobStowBiz stow = new zp_JobStowBiz();
                        jstow.Cuser_ID = ConvertHelper.ToInt32(Request["cuser_ID"]);
                        jstow.Rel_ID = ConvertHelper.ToInt32(Request["rel_ID"]);
                        stow.Insert_JobStow(jstow);
                        msgData = "ok";
                    }
                    Response.Write(msgData);
                    break;
                //收藏多个职位
                case "jMoreFavorites":
                    string msgData2 = "";
                    if (ValidatorPage.ValidatePersonalCook("UserID"))
                    {
                        msgData2 = "0";
                    }
                    else
                    {
                        zp_JobStow jstow = new zp_JobStow();
                        // sd must be a JSON array of favorites, such as
                        // [{"Cuser_ID":3,"Rel_ID":12}]. Any User_ID inside it is ignored, because
                        // each insert uses the current user's id instead.
                        var d = JsonConvert.DeserializeObject<List<zp_JobStow>>(Request["sd"]);
                        zp_JobStowBiz stow = new zp_JobStowBiz();

                        
                        foreach (var i in d)
                        {
                            
                            stow.Insert_JobStow(new zp_JobStow()
                            {
                                User_ID = ConvertHelper.ToInt32(userid),
                                Cuser_ID = i.Cuser_ID,
                                Rel_ID = i.Rel_ID
                            });
                        }
                        msgData2 = "ok";
                    }
                    Response.Write(msgData2);
                    break;
                default:

                    break;
            }
        }
    }
}
