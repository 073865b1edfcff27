namespace Job.Company
{
    public partial class Company_AccountPassword
    {
        protected global::Job.Company.UserControl.Top Head;
        protected global::Job.Company.UserControl.Bottom btom;
    }
}
