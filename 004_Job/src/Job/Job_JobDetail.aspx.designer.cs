namespace Job.Job
{
    public partial class Job_JobDetail
    {
        protected global::Job.UserControl.ComSearchTop headtop;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl _postion_contact_;
        protected global::System.Web.UI.HtmlControls.HtmlAnchor btnApplication;
        protected WebFoot buttomfoot;
    }
}
