/*
 * Shows a fixed message chosen by the numeric "id" query value. A missing id is treated as 3. A
 * non-numeric id redirects back to this page with id=3. Numbers outside 1 to 8 leave the message
 * element as the markup has it. Ids 7 and 8 show the same text.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
namespace Job
{
    public class Error : System.Web.UI.Page
    {
        protected HtmlForm form1;
        protected WebTop Head11;
        protected HtmlGenericControl LitError;
        protected WebFoot Buttom1;

        private String id = "";

        /// <summary>
        /// The value is compared as a string, so GetID's normalising step decides which branch
        /// matches.
        /// </summary>
        protected void Page_Load (object sender, EventArgs e)
        {
               GetID ();
               if (id.Equals("1"))
               {
                   LitError.InnerHtml = "没有您要查找的简历！";
               }
               else if (id.Equals("2"))
               {
                   LitError.InnerHtml = "没有您要查找的企业！";
               }
               else if(id.Equals("3"))
               {
                   LitError.InnerHtml = "error!";
               }
               else if(id.Equals("4"))
               {
                   LitError.InnerHtml = "该分类尚无职位，请使用职位搜索功能。";
               }
               else if(id.Equals("5"))
               {
                   LitError.InnerHtml = "没有找到符合条件的简历。";
               }
               else if (id.Equals("6"))
               {
                   LitError.InnerHtml = "没有找到符合条件的职位。";
               }
               else if (id.Equals("7"))
               {
                   LitError.InnerHtml = "没有找到符合条件的面试邀请。";
               }
               else if (id.Equals("8"))
               {
                   LitError.InnerHtml = "没有找到符合条件的面试邀请。";
               }
        }

        private void GetID ()
        {
            try
            {
             
                if (Request.QueryString["id"] != null)
                {
                    id = Request.QueryString["id"].ToString();
                    // Parsing and reprinting normalises the value, so "05" becomes "5" and selects
                    // the fifth message.
                    id = Convert.ToInt32(id).ToString();
                }
                else
                {
                    id = "3";
                }
            }
            catch (System.Exception)
            {
                // The redirect comes from the catch block, so a value that fails to parse, such as
                // "abc", ends up as id=3.
                Response.Redirect ("Error.aspx?id=3");
            }
           
        }
    }
}
