// Applies the application's skin (the one DXHelper sets at start-up) to the forms opened before the main window.
namespace WinApp.Editors
{
    public static class SkinHelper
    {
        public static void SetSkin()
        {
            DevExpress.Skins.SkinManager.EnableFormSkins();
            DevExpress.UserSkins.BonusSkins.Register();
            DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle("Black");
        }
    }
}
