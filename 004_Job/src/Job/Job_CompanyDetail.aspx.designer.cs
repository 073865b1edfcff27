namespace Job.Job
{
    public partial class Job_CompanyDetail
    {
        protected global::Job.UserControl.ComSearchTop headtop;

        protected WebFoot buttomfoot;
    }
}
