namespace Job.Personal
{
    public partial class Personal_Management
    {
        protected global::Job.Personal.UserControl.Top Top1;
        protected global::Job.Personal.UserControl.Index_Account Account1;
        protected global::Job.Personal.UserControl.Index_Resume Resume1;
        protected global::Job.Personal.UserControl.Index_Newest Newest1;
        protected global::Job.Personal.UserControl.Bottom Bottom1;
    }
}
