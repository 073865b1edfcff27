using Job.Company.UserControl;
namespace Job.Company {
    
    
    public partial class Company_JobManage {

        /// <summary>
        /// Head 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段定义。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::Job.Company.UserControl.Top Head;

        /// <summary>
        /// txtKeys 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段定义。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::System.Web.UI.HtmlControls.HtmlInputText txtKeys;

        /// <summary>
        /// btom 控件。
        /// </summary>
        /// <remarks>
        /// 自动生成的字段定义。
        /// 若要进行修改，请将字段声明从设计器文件移到代码隐藏文件。
        /// </remarks>
        protected global::Job.Company.UserControl.Bottom btom;

    }
}
