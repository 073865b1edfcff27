/*
 * Upload checks and path mapping for a web application. IsAllowedExtension classifies an upload by
 * its first two bytes rather than by its file name, comparing them with the FileExtension codes.
 * GetMapPath normalises a virtual path before handing it to Server.MapPath.
 */
using System;
using System.Web;
using System.IO;

namespace Job.Common
{
    /// <summary>
    /// 定义文件扩展名和文件头的10进制对应代码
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

    /// <summary>
    /// 文件上传验证校验类
    /// </summary>
    public class FileValidation
    {
        /// <summary>
        /// 检查上传文件是否符合服务器文件头的类型
        /// </summary>
        /// <param name="fu">要检查的文件</param>
        /// <param name="fileEx">允许的文件类型的一个或多个枚举</param>
        /// <returns></returns>
        public static bool IsAllowedExtension(HttpPostedFile fu, FileExtension[] fileEx)
        {
            int fileLen = fu.ContentLength;
            byte[] imgArray = new byte[fileLen];
            fu.InputStream.Read(imgArray, 0, fileLen);
            MemoryStream ms = new System.IO.MemoryStream(imgArray);
            System.IO.BinaryReader br = new System.IO.BinaryReader(ms);
            string fileclass = "";
            byte buffer;
            try
            {
                buffer = br.ReadByte();
                // The two bytes are joined as decimal text, not combined arithmetically: bytes 12
                // and 34 give "1234", which parses to 1234.
                fileclass = buffer.ToString();
                buffer = br.ReadByte();
                fileclass += buffer.ToString();
            }
            catch (Exception)
            {

            }
            br.Close();
            ms.Close();
            int fileCode;
            // For a file shorter than two bytes, ReadByte throws and the exception is swallowed.
            // An empty file leaves fileclass empty, so parsing fails and the upload is rejected.
            if (!int.TryParse(fileclass, out fileCode)) return false;
            foreach (FileExtension fe in fileEx)
            {
                // Only the header code is compared, so a match with any member of fileEx accepts
                // the file whatever its extension.
                if (fileCode == (int)fe) return true;
            }
            return false;
        }

        /// <summary>
        /// 映射文件路径
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string GetMapPath(string s)
        {
            if (s == null || s == "")
            {
                return "";
            }
            s = s.Trim();
            s = s.Replace('\\', '/');
            // Rewrites "~x" to "~/x" and a rooted "/x" to "~/x"; other relative paths are left for
            // MapPath to resolve against the current request.
            if (s[0] == '~')
            {
                if (s.Length > 1)
                {
                    if (s[1] != '/')
                    {
                        s = s.Insert(1, "/");
                    }
                }
            }
            else
            {
                if (s[0] == '/')
                {
                    s = "~" + s;
                }
            }
            // One trailing slash is dropped after the prefix fix, so "\img\" becomes "~/img" and
            // "/" becomes "~".
            if (s[s.Length - 1] == '/')
            {
                s = s.Substring(0, s.Length - 1);
            }
            s = HttpContext.Current.Server.MapPath(s);
            return s;
        }
    }
}
