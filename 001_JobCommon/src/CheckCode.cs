/*
 * Produces a verification image. DrawImage takes a code string from Rand.Number, stores it in the
 * session under the caller's key, and passes it to CreateImages. CreateImages draws each character
 * on a noisy bitmap and writes the result as a JPEG straight into the HTTP response. The
 * two-argument overload does the same against HttpContext.Current, so it needs a live request.
 */
using System;
using System.Linq;
using System.Web;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

namespace Job.Common
{
    /// <summary>
    /// 验证码(数字)类
    /// </summary>
    public class CheckCode
    {
        public static void DrawImage(int Length, HttpContext context, string CheckCodeSessionKey)  //用于生成验证码
        {
            string checkCode = Rand.Number(Length);
            // Stored before drawing, so the session holds exactly the string that is rendered
            // below.
            context.Session.Add(CheckCodeSessionKey, checkCode);  //在Session里存下验证码
            CreateImages(checkCode,context);  //生成验证码图片
        }
        public static void DrawImage(int Length, string CheckCodeSessionKey)  //用于生成验证码
        {
           DrawImage(Length, HttpContext.Current, CheckCodeSessionKey);
        }

        private static void CreateImages(string checkCode, HttpContext context)     //生成验证码背景图片
        {
            // Each character gets a 10-pixel cell plus 4 pixels of margin, so a 4-character code
            // gives a 44×20 bitmap.
            int iwidth = (checkCode.Length * 10) + 4;
            Bitmap image = new System.Drawing.Bitmap(iwidth, 20);
            Graphics g = Graphics.FromImage(image);
            g.Clear(Color.LightCyan);
            Color[] c = { Color.Black, Color.Red, Color.DarkBlue, Color.Green, Color.Orange, Color.Brown, Color.DarkCyan, Color.Purple, Color.SkyBlue };
            string[] font = { "Verdana", "Microsoft Sans Serif", "Comic Sans MS", "Arial", "宋体", "Comic Sans MS" };
            Random rand = new Random();
            //给背景添加随机生成的噪点
            for (int i = 0; i < 150; i++)
            {
                int x = rand.Next(image.Width);
                int y = rand.Next(image.Height);
                g.DrawPie(new Pen(Color.LightGray, 0), x, y, 4, 4, 1, 1);
            }
            //生成随机字符
            for (int i = 0; i < checkCode.Length; i++)
            {
                int cindex = rand.Next(7);
                int findex = rand.Next(6);
                Font f = new System.Drawing.Font(font[findex], 10, System.Drawing.FontStyle.Bold);
                Brush b = new System.Drawing.SolidBrush(c[cindex]);
                int ii = 2;
                // Even font indexes draw one pixel higher than odd ones, which gives a small
                // vertical jitter per font.
                if ((findex % 2)==0)
                {
                    ii = 1;
                }
                g.DrawString(checkCode.Substring(i, 1), f, b, 2f + (i * 10), ii);
            }
            MemoryStream ms = new MemoryStream();
            image.Save(ms, ImageFormat.Jpeg);
            // Clears anything already buffered so the response body holds only the JPEG bytes
            // written below.
            context.Response.ClearContent();
            context.Response.ContentType = "image/Jpeg";
            context.Response.BinaryWrite(ms.ToArray());
            g.Dispose();
            image.Dispose();
        }

    }
}
