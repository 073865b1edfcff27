/*
 * Shared web helpers, reached through one lazily created instance, for hashing, client address
 * lookup, cookies, text trimming, age arithmetic, file handling and HTML email. The cookie methods
 * form a pair: SetByKey optionally DES-encrypts a value, URL-encodes it and writes the cookie to
 * both the response and the current request collection. GetByKey reverses the steps by
 * URL-decoding and then decrypting, so a value set earlier in the same request is read back
 * directly. All cookie and IP helpers depend on HttpContext.Current and so need a live web
 * request.
 */
using System;
using System.Collections.Generic;
using System.Web.Security;
using System.Web;
using zp_Model;
namespace Job.Common
{
    public class SoftClass
    {

        private static SoftClass instance;

        private SoftClass()
        {
        }

        public static SoftClass Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SoftClass();
                }
                return instance;
            }
        }

        public string MD5(string toCryString)
        {
            // The MD5 digest comes back as hexadecimal text and is upper-cased, so it always reads
            // as 32 uppercase hex characters.
            return (FormsAuthentication.HashPasswordForStoringInConfigFile(toCryString, "MD5").ToUpper());
        }

        public string GetClientIP()
        {
            // Lookup order is forwarded-for header, then REMOTE_ADDR, then UserHostAddress. Each
            // fallback is tried only when the previous value is null or empty, and the forwarded
            // header is returned exactly as sent.
            string ip = HttpContext.Current.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
            if (ip == null || ip == string.Empty)
            {
                ip = HttpContext.Current.Request.ServerVariables["REMOTE_ADDR"];
            }

            if (ip == null || ip == string.Empty)
            {
                ip = HttpContext.Current.Request.UserHostAddress;
            }
            return ip;
        }

        public string GetByKey(string CookiesName)
        {
            return GetByKey(CookiesName, true);
        }

        /// <summary>
        /// When b is true the stored text is treated as DES-encrypted and decrypted after
        /// URL-decoding. A missing cookie, an empty value or any exception, including a failed
        /// decryption, all yield an empty string.
        /// </summary>
        public string GetByKey(string CookiesName, bool b)
        {
            try
            {
                String ReStr = "";
                if (HttpContext.Current.Request.Cookies[CookiesName] != null)
                {
                    ReStr = HttpUtility.UrlDecode(HttpContext.Current.Request.Cookies[CookiesName].Value);
                }
                if (String.IsNullOrEmpty(ReStr)) return "";
                return b ? DESEncrypt.Decrypt(ReStr) : ReStr;
            }
            catch
            {
                return "";
            }
        }

        public void RemoveByKey(String CookiesName)
        {
            HttpCookie aCookie = HttpContext.Current.Request.Cookies[CookiesName];
            if (aCookie == null)
            {
                aCookie = new HttpCookie(CookiesName);
            }
            aCookie.Value = null;

            // Setting the expiry one day in the past makes the browser drop the cookie once this
            // response arrives.
            aCookie.Expires = DateTime.Now.AddDays(-1);

            HttpContext.Current.Response.AppendCookie(aCookie);
        }

        public void SetByKey(string CookiesName, string Value, bool b)
        {
            HttpCookie aCookie = HttpContext.Current.Request.Cookies[CookiesName];
            if (aCookie == null)
            {
                aCookie = new HttpCookie(CookiesName);
            }
            aCookie.Value = HttpUtility.UrlEncode(b ? DESEncrypt.Encrypt(Value) : Value);

            HttpContext.Current.Response.AppendCookie(aCookie);
            // Replacing the request copy as well lets a later GetByKey in the same request see the
            // new value.
            HttpContext.Current.Request.Cookies.Set(aCookie);
        }
        public void SetByKey(string CookiesName, string Value)
        {
            SetByKey(CookiesName, Value, true);
        }
        public void SetByKey(string CookiesName, string Value, double ExpiresTime)
        {
            SetByKey(CookiesName, Value, ExpiresTime, true);
        }
        public void SetByKey(string CookiesName, string Value, double ExpiresTime, bool b)
        {
            HttpCookie aCookie = HttpContext.Current.Request.Cookies[CookiesName];
            if (aCookie == null)
            {
                aCookie = new HttpCookie(CookiesName);
            }
            aCookie.Value = HttpUtility.UrlEncode(b ? DESEncrypt.Encrypt(Value) : Value);

            // ExpiresTime is in hours and may be fractional, so 0.5 expires thirty minutes from
            // now; the overloads without it set no expiry.
            aCookie.Expires = DateTime.Now.AddHours(ExpiresTime);

            HttpContext.Current.Response.AppendCookie(aCookie);
            HttpContext.Current.Request.Cookies.Set(aCookie);
        }


        /// <summary>
        /// Keeps at most len characters; s must not be null.
        /// </summary>
        public string SubString(string s, int len)
        {
            if (s.Length > len)
            {
                return s.Substring(0, len);
            }
            else
                return s;
        }

        public string getAge(string bornDate)
        {
            DateTime bydt = DateTime.Parse(bornDate);  //格式为2010-6-10 10:10:10
            DateTime nowDate = DateTime.Now;

            int nowYear = nowDate.Year;
            int bornYear = bydt.Year;
            int nowMonth = nowDate.Month;
            int bornMonth = bydt.Month;
            int nowDay = nowDate.Day;
            int bornDay = bydt.Day;

            //总天数
            int nowZDay = (nowYear - 1900) * 365 + nowMonth * 30 + nowDay;
            // Each date becomes an approximate day count at 365 days per year and 30 per month.
            // For a birth exactly 24 years back, same month, one day later in the month, the year
            // terms differ by 8760 and the day terms by -1, giving 8759.
            int bornZDay = (bornYear - 1900) * 365 + bornMonth * 30 + bornDay;

            int Zday = nowZDay - bornZDay;
            // Zday / 365 is integer division done before the double conversion, so 8759 becomes 23
            // and Floor changes nothing.
            int nowage = (int)Math.Floor(Convert.ToDouble(Zday / 365));//已经过了多少年了。
            return nowage.ToString();
        }
        public void ResFile(string filepath)
        {
            try
            {
                // Clearing attributes first lets a read-only file be overwritten; its content
                // becomes the current time text, and any exception is swallowed.
                System.IO.File.SetAttributes(filepath, System.IO.FileAttributes.Normal);
                System.IO.File.WriteAllText(filepath, DateTime.Now.ToString());
            }
            catch (Exception epx)
            {
            }
        }
        /// <summary>
        /// 删除文件
        /// </summary>
        /// <param name="filepath"></param>
        public void DeleteFile(string filepath)
        {
            try
            {
                // Normal attributes allow a read-only file to be deleted; any error is swallowed,
                // so the call returns quietly either way.
                System.IO.File.SetAttributes(filepath, System.IO.FileAttributes.Normal);
                System.IO.File.Delete(filepath);
            }
            catch(Exception epx)
            {
            }
        }
        public int GetAge(string s)
        {
            string bornDate = s;
            DateTime born = DateTime.Parse(bornDate);
            int bornYear = born.Year;
            int nowYear = DateTime.Now.Year;
            int age=nowYear - bornYear;
            // One year is taken off while this year's birthday is still ahead, so a birth in month
            // 12 gives 29 in month 6 of the thirtieth year after.
            if (born.Date.AddYears(age) > DateTime.Now.Date) age--;
            return age;
        }

        //发送邮箱===================================
        public void SendEmail(string sendUser, string sendPass, string host, string title, string content,List<string> list,string disName)
        {
            System.Net.Mail.MailMessage mail = new System.Net.Mail.MailMessage();
            //设置发件人信息

            mail.From = new System.Net.Mail.MailAddress(sendUser, disName);
            //设置收件人信息
            foreach (string getReceive in list)
            {
                // Every string in list becomes a recipient, and a malformed address throws here
                // before anything is sent.
                mail.To.Add(new System.Net.Mail.MailAddress(getReceive));
            }
            //设置邮件主题
            mail.Subject = title;
            //设置邮件内容
            mail.Body = content;
            mail.IsBodyHtml = true;
            mail.Priority = System.Net.Mail.MailPriority.Normal; // 优先级
            System.Net.Mail.SmtpClient client = new System.Net.Mail.SmtpClient();

            client.UseDefaultCredentials = false;
            client.Credentials = new System.Net.NetworkCredential(sendUser, sendPass);
            client.Host = host;//设置发送邮箱的SMTP服务器 

            client.SendCompleted += new System.Net.Mail.SendCompletedEventHandler(SendCompletedCallback);
            string userState = "邮件";
            // SendAsync returns at once; the outcome arrives later in SendCompletedCallback, which
            // receives userState unchanged.
            client.SendAsync(mail, userState);

        }
        /// <summary>
        /// e.Error is non-null when the asynchronous send failed; both branches take no action.
        /// </summary>
        private static void SendCompletedCallback(object sender, System.ComponentModel.AsyncCompletedEventArgs e)
        {
            if (e.Error != null)
            {
            }
            else
            {
            }
        }
    }
}
