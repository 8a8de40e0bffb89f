/*
 * A fixed banner with left, logo and right pictures and no behaviour.
 */
namespace PracticeDatabaseManage.UserControls
{
    public partial class ELRATIAPictureControl : System.Windows.Forms.UserControl
    {
        public ELRATIAPictureControl()
        {
            InitializeComponent();
        }
    }
}
