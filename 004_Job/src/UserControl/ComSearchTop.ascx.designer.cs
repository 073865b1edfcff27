namespace Job.UserControl {
    
    
    public partial class ComSearchTop {
    }
}
