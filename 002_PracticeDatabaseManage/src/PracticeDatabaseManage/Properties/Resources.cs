// The tool's banner images (blank placeholders in Resources.resx until the real ones come).
namespace PracticeDatabaseManage.Properties
{
    internal static class Resources
    {
        private static readonly System.Resources.ResourceManager s_manager = new System.Resources.ResourceManager("PracticeDatabaseManage.Properties.Resources", typeof(Resources).Assembly);

        internal static System.Drawing.Bitmap Create_Practice_Left => (System.Drawing.Bitmap)s_manager.GetObject("Create_Practice_Left");

        internal static System.Drawing.Bitmap Create_Practice_Right => (System.Drawing.Bitmap)s_manager.GetObject("Create_Practice_Right");
    }
}
