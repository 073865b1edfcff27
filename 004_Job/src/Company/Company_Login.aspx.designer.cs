namespace Job.Company
{
    public partial class Company_Login
    {
        protected global::Job.Company.UserControl.Bottom buttonn;
    }
}
