using System;
using System.Data.SqlClient;
using System.Linq;
using Job.Common;
using Job.DBUtility;
using zp_Biz;
using zp_Model;
using Xunit;

namespace Job.Tests
{
    /// <summary>The data layer through the SQL Server stand-in and the schema.</summary>
    public class DataTests
    {
        [Fact]
        public void CompanyRegistrationWritesItsRowsInOneTransactionAndReadsBackInChinese()
        {
            zp_Company company = Make.Company("公司" + Site.Unique(""));
            zp_User user = new zp_UserBiz().User_Login(new zp_User { User_Name = company.Com_Name.Substring(4), User_Pwd = SoftClass.Instance.MD5(Make.Password), User_Type = 1 });
            Assert.Equal(company.User_ID, user.User_ID);
            Assert.StartsWith("测试公司公司", company.Com_Name);
            Assert.Equal(1, Convert.ToInt32(Site.Scalar("select count(*) from zp_RoleIsCount where user_ID=" + company.User_ID)));
            Assert.Equal(1, Convert.ToInt32(Site.Scalar("select count(*) from zp_ComOpen where Com_ID=" + company.Com_ID)));
        }

        [Fact]
        public void PagingProcedureReturnsThePageAndTheCounts()
        {
            zp_Company company = Make.Company();
            for (int i = 1; i <= 3; i++) Make.Job(company, "职位" + i);
            int total, pages;
            var biz = new zp_ReleaseJobBiz();
            var page1 = biz.GetReleaseJob("2", "1", company.User_ID.ToString(), "", out total, out pages);
            var page2 = biz.GetReleaseJob("2", "2", company.User_ID.ToString(), "", out total, out pages);
            Assert.Equal(3, total);
            Assert.Equal(2, pages);
            var names = page1.Tables[0].Rows.Cast<System.Data.DataRow>().Concat(page2.Tables[0].Rows.Cast<System.Data.DataRow>()).Select(r => (string)r["rel_Name"]);
            Assert.Equal(new[] { "职位1", "职位2", "职位3" }, names.OrderBy(n => n));
        }

        [Fact]
        public void FeaturedCompaniesAreTheRecommendedOnesWithTheirJobs()
        {
            zp_Company plain = Make.Company(), featured = Make.Company();
            int job = Make.Job(featured, "推荐职位");
            Make.Job(plain, "普通职位");
            new zp_CompanyBiz().RelTJ(featured.Com_ID.ToString(), "1");
            var rows = new zp_ReleaseJobBiz().GetReleaseJobTopCom("200");
            Assert.Contains(rows, r => r.Com_ID == featured.Com_ID && r.Rel_ID == job && r.Rel_Name == "推荐职位");
            Assert.DoesNotContain(rows, r => r.Com_ID == plain.Com_ID);
        }

        [Fact]
        public void DeletingJobsInATransactionScopeRemovesTheJobAndItsRows()
        {
            zp_Company company = Make.Company();
            int job = Make.Job(company, "待删除");
            new zp_JobStowBiz().Insert_JobStow(new zp_JobStow { User_ID = 1, Cuser_ID = company.User_ID, Rel_ID = job });
            Assert.True(new zp_ReleaseJobBiz().Delete_ReleaseJob(new zp_ReleaseJob { User_ID = company.User_ID }, job.ToString()));
            Assert.Equal(0, Convert.ToInt32(Site.Scalar("select count(*) from zp_ReleaseJob where rel_ID=" + job)));
            Assert.Equal(0, Convert.ToInt32(Site.Scalar("select count(*) from zp_JobStow where rel_ID=" + job)));
        }

        [Fact]
        public void BadStatementRaisesSqlException()
        {
            Assert.Throws<SqlException>(() => SqlHelper.ExecuteSql("select no_such_column from zp_User"));
        }
    }
}
