using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Job.Common;
using Job.DBUtility;

namespace Job.Tests
{
    /// <summary>The sites that test.sh starts, and what the tests read besides pages.</summary>
    public static class Site
    {
        /// <summary>The copy of the site without Global.asax: tests begin behind the licence check.</summary>
        public static readonly string Url = Env("JOB_OPEN_URL", "http://127.0.0.1:8181");
        /// <summary>The site as start.sh serves it, licence check included.</summary>
        public static readonly string LicensedUrl = Env("JOB_SITE_URL", "http://127.0.0.1:8180");
        public static readonly string SmtpLog = Env("JOB_SMTP_LOG", "../../.run/test/smtp.log");

        /// <summary>
        /// Under Mono, HttpUtility's first use reads its encoder through the web configuration, which replaces this
        /// process's own configuration (and its conStr); a set encoder keeps that from happening.
        /// </summary>
        static Site()
        {
            System.Web.Util.HttpEncoder.Current = System.Web.Util.HttpEncoder.Default;
        }

        private static string Env(string name, string fallback)
        {
            return Environment.GetEnvironmentVariable(name) ?? fallback;
        }

        /// <summary>A fresh name for rows a test makes, so tests don't depend on each other.</summary>
        public static string Unique(string prefix)
        {
            return prefix + Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        /// <summary>The decoded body of the mail to the address, as the mail server printed it (the site sends it asynchronously).</summary>
        public static string Mail(string address)
        {
            for (int i = 0; i < 60; i++)
            {
                string log;
                using (var reader = new StreamReader(new FileStream(Site.SmtpLog, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                    log = reader.ReadToEnd();
                string message = Regex.Split(log, "-+ MESSAGE FOLLOWS -+").FirstOrDefault(m => m.Contains("To: " + address) && m.Contains("END MESSAGE"));
                if (message != null)
                {
                    string[] parts = message.Replace("\r", "").Split(new[] { "\n\n" }, 2, StringSplitOptions.None);
                    string body = Regex.Replace(parts[1], "\n-+ END MESSAGE -+[\\s\\S]*", "");
                    if (parts[0].Contains("Content-Transfer-Encoding: base64"))
                        return Encoding.UTF8.GetString(Convert.FromBase64String(body.Replace("\n", "")));
                    if (parts[0].Contains("quoted-printable"))
                        return Regex.Replace(body.Replace("=\n", ""), "(=[0-9A-Fa-f]{2})+", m => Encoding.UTF8.GetString(
                            m.Value.Split(new[] { '=' }, StringSplitOptions.RemoveEmptyEntries).Select(h => Convert.ToByte(h, 16)).ToArray()));
                    return body;
                }
                Thread.Sleep(500);
            }
            throw new Exception("no mail to " + address + " in " + Site.SmtpLog);
        }

        /// <summary>The count a query answers on the test database.</summary>
        public static int Count(string sql, params SqlParameter[] parameters)
        {
            return Convert.ToInt32(Scalar(sql, parameters));
        }

        /// <summary>The count a query answers, with the value of @id.</summary>
        public static int Count(string sql, object id)
        {
            return Count(sql, new SqlParameter("@id", id));
        }

        /// <summary>The number of rows of "table where ...", with the value of @id.</summary>
        public static int CountRows(string tableWhere, object id)
        {
            return Count("select count(*) from " + tableWhere, id);
        }

        /// <summary>First column of the first row of a query, with the value of @id.</summary>
        public static object Scalar(string sql, object id)
        {
            return Scalar(sql, new SqlParameter("@id", id));
        }

        /// <summary>First column of the first row of a query on the test database, through the project's SqlHelper.</summary>
        public static object Scalar(string sql, params SqlParameter[] parameters)
        {
            return SqlHelper.ExecuteScalar(sql, CommandType.Text, parameters);
        }
    }

    /// <summary>A user's browser: keeps cookies, follows redirects, posts forms and Web Forms postbacks.</summary>
    public class Browser
    {
        private readonly CookieContainer cookies = new CookieContainer();
        private readonly HttpClient client;
        public HttpStatusCode Status { get; private set; }
        public Uri Location { get; private set; }
        public string ContentType { get; private set; }
        public byte[] Bytes { get; private set; }

        public Browser()
        {
            client = new HttpClient(new HttpClientHandler { CookieContainer = cookies, AllowAutoRedirect = true });
            client.Timeout = TimeSpan.FromSeconds(120);
            // As Chromium: the site renders client-side validation only for browsers that run script.
            client.DefaultRequestHeaders.UserAgent.ParseAdd("Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0.0.0 Safari/537.36");
        }

        public string Get(string path)
        {
            return Send(new HttpRequestMessage(HttpMethod.Get, Abs(path)));
        }

        public string Post(string path, IEnumerable<KeyValuePair<string, string>> form)
        {
            return Send(new HttpRequestMessage(HttpMethod.Post, Abs(path)) { Content = new FormUrlEncodedContent(form) });
        }

        public string Post(string path, params string[] nameValues)
        {
            return Post(path, Pairs(nameValues));
        }

        public string PostFile(string path, string field, string fileName, byte[] data, params string[] nameValues)
        {
            var content = new MultipartFormDataContent();
            foreach (var pair in Pairs(nameValues))
            {
                content.Add(new StringContent(pair.Value), pair.Key);
            }
            content.Add(new ByteArrayContent(data), field, fileName);
            return Send(new HttpRequestMessage(HttpMethod.Post, Abs(path)) { Content = content });
        }

        /// <summary>Opens a Web Forms page, fills the named fields and posts it back as the button (or event target) would.</summary>
        public string PostBack(string path, params string[] nameValues)
        {
            string page = Get(path);
            return PostBackFrom(page, nameValues);
        }

        /// <summary>Posts back the form of the page last fetched, keeping its hidden fields and the inputs' values.</summary>
        public string PostBackFrom(string page, params string[] nameValues)
        {
            var form = new Dictionary<string, string>();
            foreach (Match m in Regex.Matches(page, "<input[^>]*>", RegexOptions.IgnoreCase))
            {
                string name = Attr(m.Value, "name"), type = (Attr(m.Value, "type") ?? "text").ToLower();
                if (name == null || type == "submit" || type == "image" || type == "button" || type == "file") continue;
                if ((type == "checkbox" || type == "radio") && !Regex.IsMatch(m.Value, "\\schecked\\b", RegexOptions.IgnoreCase)) continue;
                form[name] = WebUtility.HtmlDecode(Attr(m.Value, "value") ?? (type == "checkbox" ? "on" : ""));
            }
            foreach (Match m in Regex.Matches(page, "<select[^>]*name=\"([^\"]+)\"[^>]*>(.*?)</select>", RegexOptions.IgnoreCase | RegexOptions.Singleline))
            {
                Match option = Regex.Match(m.Groups[2].Value, "<option[^>]*selected[^>]*value=\"([^\"]*)\"|<option[^>]*value=\"([^\"]*)\"[^>]*selected", RegexOptions.IgnoreCase);
                if (!option.Success) option = Regex.Match(m.Groups[2].Value, "<option[^>]*value=\"([^\"]*)\"", RegexOptions.IgnoreCase);
                if (option.Success) form[m.Groups[1].Value] = WebUtility.HtmlDecode(option.Groups[1].Value + option.Groups[2].Value);
            }
            foreach (var pair in Pairs(nameValues))
            {
                form[pair.Key] = pair.Value;
            }
            Match action = Regex.Match(page, "<form[^>]*action=\"([^\"]*)\"", RegexOptions.IgnoreCase);
            Uri target = action.Success ? new Uri(Location, WebUtility.HtmlDecode(action.Groups[1].Value)) : Location;
            return Post(target.ToString(), form);
        }

        /// <summary>The captcha as the image shows it: the code kept in this browser's session.</summary>
        public string CheckCode()
        {
            Get("/CheckCode.aspx");
            return Get("/SessionProbe.ashx");
        }

        /// <summary>A cookie's value as the site's SoftClass.GetByKey reads it.</summary>
        public string Cookie(string name)
        {
            Cookie c = cookies.GetCookies(new Uri(Site.Url))[name];
            return c == null || c.Value == "" ? "" : DESEncrypt.Decrypt(WebUtility.UrlDecode(c.Value));
        }

        private string Send(HttpRequestMessage request)
        {
            HttpResponseMessage response = client.SendAsync(request).Result;
            Status = response.StatusCode;
            Location = response.RequestMessage.RequestUri;
            ContentType = response.Content.Headers.ContentType == null ? "" : response.Content.Headers.ContentType.MediaType;
            Bytes = response.Content.ReadAsByteArrayAsync().Result;
            var charset = response.Content.Headers.ContentType == null ? null : response.Content.Headers.ContentType.CharSet;
            return System.Text.Encoding.GetEncoding(string.IsNullOrEmpty(charset) ? "utf-8" : charset).GetString(Bytes);
        }

        private static string Abs(string path)
        {
            return path.StartsWith("http") ? path : Site.Url + path;
        }

        private static string Attr(string tag, string name)
        {
            Match m = Regex.Match(tag, "\\s" + name + "\\s*=\\s*(\"([^\"]*)\"|'([^']*)')", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups[2].Value + m.Groups[3].Value : null;
        }

        private static IEnumerable<KeyValuePair<string, string>> Pairs(string[] nameValues)
        {
            for (int i = 0; i + 1 < nameValues.Length; i += 2)
            {
                yield return new KeyValuePair<string, string>(nameValues[i], nameValues[i + 1]);
            }
        }
    }
}
