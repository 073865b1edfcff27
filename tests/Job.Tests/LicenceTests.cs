using Xunit;

namespace Job.Tests
{
    public class LicenceTests
    {
        [Fact]
        public void SiteAsStartedAnswersPagesWithTheLicencePageButServesHandlersAndFiles()
        {
            var browser = new Browser();
            string page = browser.Get(Site.LicensedUrl + "/Index.aspx");
            Assert.EndsWith("/LicenseView.aspx", browser.Location.AbsolutePath);
            Assert.Contains("对不起，您的注册信息已经到期", page);

            Assert.Equal("Duan", browser.Get(Site.LicensedUrl + "/Search.ashx?Name=a"));
            Assert.Contains("<sitemapindex", browser.Get(Site.LicensedUrl + "/baijob/sitemap.xml"));
        }
    }
}
