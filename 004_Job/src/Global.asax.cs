/*
 * Checks a license in Application_BeginRequest for each request whose path ends in .aspx; the
 * other application and session handlers are empty. Requests for LicenseView.aspx pass unchecked.
 * For any other page, the first *.lic file that GetFiles returns from the site root is read as
 * dash-separated hex bytes, RSA-decrypted with the embedded key and parsed as a date. A missing
 * file, a date already past, or any failure in reading, converting, decrypting or parsing
 * redirects to /LicenseView.aspx.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Text.RegularExpressions;
using System.Security.Cryptography;
using System.Text;
using System.IO;
using System.Security.AccessControl;

namespace Job
{
    public class Global : System.Web.HttpApplication
    {
        
        protected void Application_Start(Object sender, EventArgs e)
        {

        }

        protected void Session_Start(Object sender, EventArgs e)
        {

        }

        protected void Application_BeginRequest(Object sender, EventArgs e)
        {
            HttpContext currentContext = HttpContext.Current;
            string path = currentContext.Request.Path;
            // The pattern needs a slash and an .aspx suffix, matched case-insensitively; e.g.
            // "/Company/Job.ASPX" gives file "Job", while paths with any other extension skip the
            // check entirely.
            Match match = Regex.Match(path, @"^(?<base>.*)\/(?<file>.*)\.(aspx)$", RegexOptions.IgnoreCase);
            if (match.Success)
            {
                // Lower-casing makes the exemption case-insensitive; exempting LicenseView is what
                // stops the redirect target from being redirected again.
                string keyofnamespace = match.Groups["file"].Value.ToLower();
                switch (keyofnamespace)//验证过程
                {
                    case "licenseview":
                        break;
                    default:
                        {
                            string pukey = "LICENSE_RSA_KEY_XML_PLACEHOLDER";
                            string LicenseDiretory = HttpContext.Current.Server.MapPath("/");//路径
                            // Only the site root folder is searched, not subfolders, and only
                            // licenses[0] is read when several files exist.
                            string[] licenses = Directory.GetFiles(LicenseDiretory, "*.lic");//获取许可文件
                            if (licenses.Length == 0)
                            {
                                Response.Redirect("/LicenseView.aspx");
                                return;
                            }
                            try
                            {
                                RSACryptoServiceProvider rsa = new RSACryptoServiceProvider();
                                rsa.FromXmlString(pukey);
                                System.IO.TextReader tr = System.IO.File.OpenText(licenses[0]);
                                string LicenseContent = tr.ReadToEnd();
                                tr.Close();
                                // The content must be hex byte values separated by '-', e.g.
                                // "0A-FF-3C"; Convert.ToByte with base 16 throws on anything else,
                                // which lands in the catch.
                                string[] values = LicenseContent.Split(new char[] { '-' });
                                byte[] data = new byte[values.Length];
                                for (int i = 0; i < values.Length; i++)
                                {
                                    data[i] = Convert.ToByte(values[i], 16);
                                }
                                // Passing true selects OAEP padding, so the file must have been
                                // encrypted that way for this key; the plaintext is then read as
                                // UTF-8 text that DateTime.Parse must accept under the server's
                                // culture.
                                byte[] date = rsa.Decrypt(data, true);
                                DateTime d = DateTime.Parse(new UTF8Encoding().GetString(date));
                                // A decrypted date earlier than the server's current time counts
                                // as expired.
                                if (d < DateTime.Now)
                                {
                                    Response.Redirect("/LicenseView.aspx");
                                    return;
                                }
                            }
                            catch
                            {
                                // Any exception from file reading, hex conversion, decryption or
                                // date parsing is treated the same as a missing license.
                                Response.Redirect("/LicenseView.aspx");
                                return;
                            }
                            break;
                        }
                }
            }
        }

        protected void Application_AuthenticateRequest(Object sender, EventArgs e)
        {

        }
        protected void Application_Error(Object sender, EventArgs e)
        {

        }

        protected void Session_End(Object sender, EventArgs e)
        {

        }

        protected void Application_End(Object sender, EventArgs e)
        {

        }
        
    }
}
