/*
 * Receives a company logo upload on a plain request and answers with a small JSON-shaped text body
 * holding a status word and the saved path. The status is "error" for a failed login check, a
 * missing or empty file, or a disallowed extension. It is "errorlen" for files over 300000 bytes
 * and "ok" after saving. The file goes into a year-and-day folder under the PhotoPath2 setting
 * with a GUID name, and the user's photo record is inserted or updated to point at it.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.IO;
using Job.Common;
using System.Web.UI.HtmlControls;
using System.Configuration;
using zp_Dao;
using zp_Model;
using zp_Biz;

namespace Job.Company
{
    public class ComLogoUpLoad : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

            string picurl = "";

            if (!IsPostBack)
            {
                //上传
                string msg = UploadFileVali(out picurl);
                // Output already buffered for the page is cleared, so the body carries only the
                // status text.
                Response.Clear();
                Response.ContentType = "text/plain";
                //字符串中拼接成json
                Response.Write("{\"message\":\"" + msg + "\",\"pic\":\"" + picurl + "\"}");
                // Ending here stops any further page output after the status text.
                Response.End();
            }
        }

        private string UploadFileVali(out string picurl)
        {
            picurl = "";

            // A true result leads to "error" here, and the same result sends visitors to the login
            // page elsewhere.
            if (ValidatorPage.ValidateCompanyCook("UserID"))
            {
                return "error";
            }
            else
            {
                //upfile1处理接受文件
                HttpPostedFile file = Request.Files[0];
                if (file == null) return "error";
                // The extension check comes before the size check, so an oversized file of a
                // disallowed type reports "error" rather than "errorlen".
                if (file.ContentLength == 0) return "error";

                //允许上传的图片格式
                FileExtension[] allowedExtensions = new FileExtension[] { FileExtension.GIF, FileExtension.JPG, FileExtension.PNG };
                if (!FileValidation.IsAllowedExtension(file, allowedExtensions))
                {
                    return "error";
                }
                 
                if (file.ContentLength > 300000)
                {
                    return "errorlen";
                }

                string virtualPath = ConfigurationManager.AppSettings["PhotoPath2"].ToString();
                // The folder uses the last digit of the year and the day of the year. For example,
                // day 37 of a year ending in 4 gives PhotoPath2 + "/4/37".
                virtualPath = virtualPath + "/" + System.Convert.ToString(System.DateTime.Today.Year % 10) + "/" + System.DateTime.Today.DayOfYear.ToString();

                string path = Common.FileValidation.GetMapPath(virtualPath);
                path = path.Replace('/', '\\');
                if (!System.IO.Directory.Exists(path))
                {
                    // 判断保存文件的文件夹是否存在 如果不存在 则创建该文件夹
                    string[] yunxingpath = path.Split('\\');
                    string tmepath = "";
                    // Each segment is appended and created if missing. "D:\site\photo\4\37" is
                    // built up as "D:", then "D:\site", and so on, down to the last folder.
                    foreach (string temp in yunxingpath)
                    {
                        tmepath += temp;
                        if (tmepath != "" && !System.IO.Directory.Exists(tmepath)) // 根目录的路径以分隔符开头，第一段为空
                        {
                            System.IO.Directory.CreateDirectory(tmepath);
                        }
                        tmepath = tmepath + "\\";
                    }
                }


                //get UniqueID
                string name = Guid.NewGuid().ToString() + Path.GetExtension(file.FileName);

                //upload
                virtualPath = virtualPath + "/" + name;
                // A new GUID plus the client's extension makes the stored name unique.
                file.SaveAs(Common.FileValidation.GetMapPath(virtualPath));

                //保存入数据库
                zp_Biz.zp_PhotoBiz Mybiz = new zp_PhotoBiz();
                // A returned P_ID of 0 means the user has no photo record yet, so the record is
                // inserted rather than updated.
                zp_Model.zp_Photo Mymodel = Mybiz.GetPhoto(SoftClass.Instance.GetByKey("UserID"));
                Mymodel.P_UserPhotoPath = virtualPath;

                //用户ID
                Mymodel.User_ID = Convert.ToInt32(SoftClass.Instance.GetByKey("UserID"));

                if (Mymodel.P_ID == 0)
                {
                    Mybiz.Insert_Photo(Mymodel);
                }

                else
                {

                    Mybiz.Update_Photo(Mymodel);
                }
                //返回也面路径为key值
                picurl = virtualPath;

                // picurl carries the virtual path, not the physical one, back into the response.
                return "ok";
            }
        }
    }
}
