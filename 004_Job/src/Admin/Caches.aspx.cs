/*
 * Admin page that clears cached data: after an admin check on the requested URL, it marks its own
 * response as already expired and uncacheable. It then walks the ASP.NET application cache
 * removing each enumerated key, and hands every file in the application's CacheFile folder to
 * SoftClass.Instance.ResFile before writing a success message.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;
using Job.Admin;
using Job.Common;
namespace Job.Admin
{
    /// <summary>
    /// 清除缓存
    /// </summary>
    public partial class Caches : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // The admin check runs before any cache or file work; RawUrl is passed with its query
            // string.
            ValidatorPage.CheakAdmin(Request.RawUrl);
            //允许输出缓存 
            Response.Buffer = true;
            //设置客户端缓冲区的有效时间
            Response.ExpiresAbsolute = System.DateTime.Now.AddSeconds(-1);
            //设置客户端缓冲区的有效时间为零 
            Response.Expires = 0;
            //指定浏览器无缓冲 
            Response.CacheControl = "no-cache";
            //强制所有的内容都过期
            Response.AddHeader("Pragma", "No-Cache");

            System.Collections.IDictionaryEnumerator CacheEnum = HttpContext.Current.Cache.GetEnumerator();
            while (CacheEnum.MoveNext())
            {
                HttpContext.Current.Cache.Remove(CacheEnum.Key.ToString());
            }

            // PhysicalApplicationPath already ends with a separator, so a root of C:\site\ gives
            // C:\site\CacheFile\.
            String dir = HttpContext.Current.Request.PhysicalApplicationPath + "CacheFile\\";
            if (System.IO.Directory.Exists(dir))
            {
                // GetFiles returns only files directly in the folder, so files in subfolders are
                // not passed on.
                String[] fs = System.IO.Directory.GetFiles(dir);
                foreach (String f in fs)
                {
                    SoftClass.Instance.ResFile(f);
                }
            }
            Response.Write("更新成功!");

        }
    }
}
