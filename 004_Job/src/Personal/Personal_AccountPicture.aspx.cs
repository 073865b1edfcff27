/*
 * Lets a personal user upload a profile photo and choose whether it is open, storing path and flag
 * through zp_PhotoBiz under the "UserID" value from SoftClass.Instance. The first load shows the
 * stored photo or a default image. An upload must pass a two-byte signature check in
 * FileValidation, then the extension and size check in WebValidator. It is then saved under
 * PhotoPath/<year mod 10>/<day of year>/ with a GUID prefix and a filtered name, after which the
 * record is inserted or updated. btnSave_Click1 writes the flag, or the path, to an existing
 * record.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.IO;
using zp_Model;
using zp_Biz;
using Job.Common;

namespace Job.Personal
{
    public partial class Personal_AccountPicture : System.Web.UI.Page
    {
        /// <summary>
        /// Virtual path of the saved file, filled by btupload_Click; because each request gets a
        /// new page instance, it is "" in any request where no upload ran.
        /// </summary>
        private string SavePath = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            // Response.Redirect ends the response here, so a user for whom ValidatePersonalCook
            // returns true never reaches the code below.
            if (ValidatorPage.ValidatePersonalCook("UserID"))
            {
                Response.Redirect("Personal_Login.aspx");
            }
            if (!IsPostBack)
            {
                zp_PhotoBiz PhotoBiz = new zp_PhotoBiz();
                zp_Photo model = new zp_Photo();
                model = PhotoBiz.GetPhoto(SoftClass.Instance.GetByKey("UserID"));
                // P_ID 0 means GetPhoto found no stored photo; otherwise P_UserPhotoPath holds a
                // SavePath built by btupload_Click, and ".." makes it relative to this page's
                // folder.
                if (model.P_ID != 0)//有照片
                {
                    string path = ".." + model.P_UserPhotoPath;
                    img_Photo.ImageUrl = path;
                    // P_IsOpen is stored as 1 for open and 0 for not open.
                    chkIsOpen.Checked = model.P_IsOpen == 1 ? true : false;
                }
                else
                {
                    // btnSave_Click1 compares ImageUrl with this exact string to detect "no photo
                    // yet", so the two literals must stay identical.
                    img_Photo.ImageUrl = "..\\image\\PersonPhoto.gif";
                }
            }

        }
        protected void btupload_Click(object sender, EventArgs e)
        {
            if (!FileUpload_Movie.HasFile)
            {
                Response.Write("<script>alert('请选择图片后才能上传!');window.location='Personal_AccountPicture.aspx';</script>");
                return;
            }
            else
            {
                // The signature check runs first and reads the uploaded bytes; GIF, JPG and PNG
                // are the only FileExtension values accepted here.
                FileExtension[] fe ={FileExtension.GIF,FileExtension.JPG,FileExtension.PNG };
                if (!FileValidation.IsAllowedExtension(FileUpload_Movie, fe))
                {
                    Response.Write("<script>alert('上传图片不是正常的图片');window.location='Personal_AccountPicture.aspx';</script>");
                    return;
                }
                // WebValidator has already registered its own alert when it returns non-zero, so
                // this method only needs to stop.
                if (WebValidator(FileUpload_Movie, "gif|png|jpg") != 0)
                {
                    return;
                }
                SavePath = System.Configuration.ConfigurationManager.AppSettings["PhotoPath"].ToString();
                // For example, on day 45 of a year ending in 7 the folder is PhotoPath + "/7/45";
                // with only the last digit of the year, folder names repeat every ten years.
                SavePath = SavePath + "/" + System.Convert.ToString(System.DateTime.Today.Year % 10) + "/" + System.DateTime.Today.DayOfYear.ToString();
                string LocalPath = GetMapPath(SavePath);
                // Backslashes let the split below walk the physical path one folder at a time.
                LocalPath = LocalPath.Replace('/', '\\');
                if (!Directory.Exists(LocalPath))
                {
                    // Each missing level is created in turn from the drive root; the first piece
                    // is the drive, e.g. "C:", or empty for a path from the root "/".
                    string[] DictArr = LocalPath.Split(new char[] { '\\' });
                    string path = "";
                    foreach (string str in DictArr)
                    {
                        path += str;
                        if (path != "" && !Directory.Exists(path))
                        {
                            Directory.CreateDirectory(path);
                        }
                        path += "\\";
                    }
                }
                string filename = FileUpload_Movie.FileName;
                // FormatAZ09 keeps only letters A-Z, a-z, digits and '.', so "my photo(1).jpg"
                // becomes "myphoto1.jpg"; a name with none of these becomes "", leaving just the
                // GUID.
                filename = FormatAZ09(filename);
                // A GUID prefix keeps each saved name unique in the folder, so SaveAs does not
                // overwrite another upload.
                SavePath = SavePath + "/" + Guid.NewGuid().ToString("N") + filename;
                try
                {
                    // SavePath stays a virtual path for the database and for Page_Load's ".."
                    // prefix; GetMapPath converts it to a physical path only for writing the file.
                    FileUpload_Movie.SaveAs(GetMapPath(SavePath));
                    zp_PhotoBiz PhotoBiz = new zp_PhotoBiz();
                    // The record is read again so an existing row keeps its P_ID and is updated
                    // rather than inserted a second time.
                    zp_Photo model = PhotoBiz.GetPhoto(SoftClass.Instance.GetByKey("UserID"));
                    model.P_UserPhotoPath = SavePath;
                    model.User_ID = Convert.ToInt32(SoftClass.Instance.GetByKey("UserID"));
                    model.P_IsOpen = chkIsOpen.Checked ? 1 : 0;
                    // A P_ID of 0 means the user has no row yet, so a new one is inserted.
                    if (model.P_ID == 0)
                    {
                        if (PhotoBiz.Insert_Photo(model))
                        {
                            ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('上传照片成功！');document.location.href='Personal_AccountPicture.aspx';</script>");
                        }
                        else
                        {
                            ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('上传照片失败！');</script>");
                        }
                    }
                    else
                    {
                        if (PhotoBiz.Update_Photo(model))
                        {
                            ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('上传照片成功！');document.location.href='Personal_AccountPicture.aspx';</script>");
                        }
                        else
                        {
                            ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('上传照片失败！');</script>");
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The new exception carries only the original message, not its type or stack
                    // trace.
                    throw new Exception(ex.Message);
                }
            }
        }

        /// <summary>
        /// 验证文件类型
        /// </summary>
        /// <param name="Video"></param>
        /// <param name="type"></param>
        private int WebValidator(FileUpload Video, string type)
        {
            string FileType = type;
            string strPath = Video.PostedFile.FileName;
            // Keeps the part after the last backslash, so a name sent with a Windows client path
            // works; e.g. "C:\pics\Me.JPG" gives "Me.JPG" and then extension "jpg".
            string strfileName = strPath.Substring(strPath.LastIndexOf("\\") + 1);
            // With no dot, LastIndexOf gives -1, so the whole name becomes the "extension" and
            // fails the list match.
            string strFile = strfileName.Substring(strfileName.LastIndexOf(".") + 1).ToLower();
            bool IsExit = false;
            string[] elemts = FileType.Split('|');
            foreach (string ele in elemts)
            {
                if (strFile == ele)
                {
                    IsExit = true;
                    break;
                }
            }
            //判断格式
            if (!IsExit)
            {
                ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('只能上传支持的格式');</script>");
                return 1;
            }
            //判断文件大小不能超过 300K
            if (Video.PostedFile.ContentLength > 300 * 1000)
            {
                ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('上传失败！文件不能超过300K ');</script>");
                return 1;
            }
            // Returns 0 when valid; 1 means rejected, with an alert already registered on the
            // page.
            return 0;
        }

        /// <summary>
        /// 得到服务端物理路径
        /// </summary>
        public static string GetMapPath(string s)
        {
            // Null or "" returns "" without mapping.
            if (s == null || s == "") return "";
            s = s.Trim();
            s = s.Replace('\\', '/');
            // A leading "/" gets "~" in front, and "~x" becomes "~/x"; a path starting with
            // neither is mapped relative to the current request's folder by Server.MapPath.
            if (s[0] != '~')
            {
                if (s[0] == '/')
                    s = "~" + s;
            }
            else
            {
                if (s.Length > 1)
                {
                    if (s[1] != '/')
                        s = s.Insert(1, "/");
                }
            }
            // A trailing slash is dropped; e.g. "\Upload\7\" ends up as "~/Upload/7" before
            // MapPath.
            if (s[s.Length - 1] == '/') s = s.Substring(0, s.Length - 1);
            s = System.Web.HttpContext.Current.Server.MapPath(s);
            return s;
        }

        /// <summary>
        /// Returns Length random decimal digits as a string; a Length of zero or less returns "".
        /// </summary>
        public static string Number(int Length)
        {
            return Number(Length, false);
        }
        public static string Number(int Length, bool Sleep)
        {
            // Each call seeds a new Random from the clock, so calls made close together can return
            // equal strings; Sleep adds a 3 ms pause before seeding.
            if (Sleep) System.Threading.Thread.Sleep(3);
            string result = "";
            System.Random random = new Random();
            for (int i = 0; i < Length; i++)
            {
                result += random.Next(10).ToString();
            }
            return result;
        }

        public static string FormatAZ09(string s)
        {
            if (s == null || s == "") return "";

            s = s.Trim();

            // The bounds are character codes: 65-90 for 'A'-'Z', 97-122 for 'a'-'z' and 48-57 for
            // '0'-'9'.
            int sAver = 65;
            int sEver = 90;
            int sawer = 97;
            int sawez = 122;
            int s0aver = 48;
            int s0aver2 = 57;
            string sr = "";
            for (int i = 0; i < s.Length; i++)
            {
                int sd = s[i];

                // Every other character, including spaces, slashes and non-ASCII letters, is
                // dropped; '.' is kept so the extension survives.
                if ((sd >= sawer && sd <= sawez) || (sd >= sAver && sd <= sEver) || (sd >= s0aver && sd <= s0aver2) || s[i] == '.')
                {
                    sr += s[i];
                }
            }
            return sr;
        }

        protected void btnSave_Click1(object sender, EventArgs e)
        {
            zp_PhotoBiz PhotoBiz = new zp_PhotoBiz();
            zp_Photo model = PhotoBiz.GetPhoto(SoftClass.Instance.GetByKey("UserID"));
            model.User_ID = Convert.ToInt32(SoftClass.Instance.GetByKey("UserID"));
            model.P_IsOpen = chkIsOpen.Checked ? 1 : 0;
            // The default-image URL set in Page_Load means no photo exists yet, so there is
            // nothing to save.
            if (img_Photo.ImageUrl=="..\\image\\PersonPhoto.gif")
            {
                labMeg.Text ="请上传您的照片";
                return;
            }
            // A chosen file routes to Update_Photo with SavePath, which only btupload_Click fills
            // within the same request, so the empty check below decides between the alert and the
            // update; with no file chosen, only the open flag is written through
            // Update_PhotoIsOpen.
            if (!string.IsNullOrEmpty(FileUpload_Movie.FileName) )
            {
                model.P_UserPhotoPath = SavePath;
                if (model.P_UserPhotoPath == "")
                {
                    ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('请上传照片！');</script>");
                }
                else
                {
                    if (PhotoBiz.Update_Photo(model))
                    {
                        ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('保存成功！');document.location.href='Personal_AccountPicture.aspx';</script>");
                    }
                    else
                    {
                        ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('保存失败！');</script>");
                    }
                }
            }
            else
                if (PhotoBiz.Update_PhotoIsOpen(model))
                {
                    ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('保存成功！');</script>");
                }
                else
                {
                    ClientScript.RegisterStartupScript(this.GetType(), "", "<script>alert('保存失败！');</script>");
                }
        }


        public class FileValidation
        {
            public static bool IsAllowedExtension(FileUpload fu, FileExtension[] fileEx)
            {
                // Reads the whole upload into memory and joins its first two bytes as decimal
                // text; e.g. bytes 255 and 216 give "255216", equal to FileExtension.JPG.
                int fileLen = fu.PostedFile.ContentLength;
                byte[] imgArray = new byte[fileLen];
                fu.PostedFile.InputStream.Read(imgArray, 0, fileLen);
                MemoryStream ms = new MemoryStream(imgArray);
                BinaryReader br = new BinaryReader(ms);
                string fileclass = "";
                byte buffer;
                try
                {
                    // If the file has fewer than two bytes, ReadByte throws and the empty catch
                    // keeps whatever was read, so fileclass may hold one number or none.
                    fileclass = br.ReadByte().ToString();
                    buffer = br.ReadByte();
                    fileclass += buffer.ToString();
                }
                catch
                {
                }
                br.Close();
                ms.Close();
                foreach (FileExtension fe in fileEx)
                {
                    // fileclass holds only digits, so it is parsed and compared numerically with
                    // each allowed value; order in fileEx does not matter.
                    if (Int32.Parse(fileclass) == (int)fe)
                        return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Each value is a file type's first two bytes written as decimal numbers one after the
        /// other, the same form IsAllowedExtension builds.
        /// </summary>
        public enum FileExtension
        {
            JPG = 255216,
            GIF = 7173,
            PNG = 13780,
            SWF = 6787,
            RAR = 8297,
            ZIP = 8075,
            _7Z = 55122
        }

    }
}
