// The images of WinApp.GeneralModules, read from Properties/Resources.resx (blank placeholders).
using System.Drawing;
using System.Globalization;
using System.Resources;

namespace WinApp.GeneralModules.Properties
{
    internal static class Resources
    {
        private static ResourceManager _manager;
        internal static ResourceManager ResourceManager => _manager ?? (_manager = new ResourceManager("WinApp.GeneralModules.Properties.Resources", typeof(Resources).Assembly));
        internal static CultureInfo Culture { get; set; }
        internal static Bitmap flag => (Bitmap)ResourceManager.GetObject("flag", Culture);
        internal static Bitmap foward => (Bitmap)ResourceManager.GetObject("foward", Culture);
        internal static Bitmap main_bg => (Bitmap)ResourceManager.GetObject("main_bg", Culture);
        internal static Bitmap picboxAnnotationBar => (Bitmap)ResourceManager.GetObject("picboxAnnotationBar", Culture);
        internal static Bitmap picboxClose_Leave => (Bitmap)ResourceManager.GetObject("picboxClose_Leave", Culture);
        internal static Bitmap picboxCrop_Leave => (Bitmap)ResourceManager.GetObject("picboxCrop_Leave", Culture);
        internal static Bitmap picboxCut_Leave => (Bitmap)ResourceManager.GetObject("picboxCut_Leave", Culture);
        internal static Bitmap picboxDeleteAll_Leave => (Bitmap)ResourceManager.GetObject("picboxDeleteAll_Leave", Culture);
        internal static Bitmap picboxDeleteAnnotationA_Leave => (Bitmap)ResourceManager.GetObject("picboxDeleteAnnotationA_Leave", Culture);
        internal static Bitmap picboxDelete_Leave => (Bitmap)ResourceManager.GetObject("picboxDelete_Leave", Culture);
        internal static Bitmap picboxEllipseA_Leave => (Bitmap)ResourceManager.GetObject("picboxEllipseA_Leave", Culture);
        internal static Bitmap picboxEllipse_Leave => (Bitmap)ResourceManager.GetObject("picboxEllipse_Leave", Culture);
        internal static Bitmap picboxFit_Leave => (Bitmap)ResourceManager.GetObject("picboxFit_Leave", Culture);
        internal static Bitmap picboxFlip_Leave => (Bitmap)ResourceManager.GetObject("picboxFlip_Leave", Culture);
        internal static Bitmap picboxGrab_Disabled => (Bitmap)ResourceManager.GetObject("picboxGrab_Disabled", Culture);
        internal static Bitmap picboxHand_Leave => (Bitmap)ResourceManager.GetObject("picboxHand_Leave", Culture);
        internal static Bitmap picboxLineA_Leave => (Bitmap)ResourceManager.GetObject("picboxLineA_Leave", Culture);
        internal static Bitmap picboxLine_Leave => (Bitmap)ResourceManager.GetObject("picboxLine_Leave", Culture);
        internal static Bitmap picboxMin_Leave => (Bitmap)ResourceManager.GetObject("picboxMin_Leave", Culture);
        internal static Bitmap picboxMirror_Leave => (Bitmap)ResourceManager.GetObject("picboxMirror_Leave", Culture);
        internal static Bitmap picboxOriginalSize_Leave => (Bitmap)ResourceManager.GetObject("picboxOriginalSize_Leave", Culture);
        internal static Bitmap picboxPoint_Leave => (Bitmap)ResourceManager.GetObject("picboxPoint_Leave", Culture);
        internal static Bitmap picboxRectangleA_Leave => (Bitmap)ResourceManager.GetObject("picboxRectangleA_Leave", Culture);
        internal static Bitmap picboxRectangle_Leave => (Bitmap)ResourceManager.GetObject("picboxRectangle_Leave", Culture);
        internal static Bitmap picboxResample_Leave => (Bitmap)ResourceManager.GetObject("picboxResample_Leave", Culture);
        internal static Bitmap picboxRotateLeft_Leave => (Bitmap)ResourceManager.GetObject("picboxRotateLeft_Leave", Culture);
        internal static Bitmap picboxRotateRight_Leave => (Bitmap)ResourceManager.GetObject("picboxRotateRight_Leave", Culture);
        internal static Bitmap picboxSave_Disabled => (Bitmap)ResourceManager.GetObject("picboxSave_Disabled", Culture);
        internal static Bitmap picboxScan_Disabled => (Bitmap)ResourceManager.GetObject("picboxScan_Disabled", Culture);
        internal static Bitmap picboxTextA_Leave => (Bitmap)ResourceManager.GetObject("picboxTextA_Leave", Culture);
        internal static Bitmap picboxText_Leave => (Bitmap)ResourceManager.GetObject("picboxText_Leave", Culture);
        internal static Bitmap picboxZoomIn_Leave => (Bitmap)ResourceManager.GetObject("picboxZoomIn_Leave", Culture);
        internal static Bitmap picboxZoomOut_Leave => (Bitmap)ResourceManager.GetObject("picboxZoomOut_Leave", Culture);
        internal static Bitmap picboxZoom_Leave => (Bitmap)ResourceManager.GetObject("picboxZoom_Leave", Culture);
        internal static Bitmap reply => (Bitmap)ResourceManager.GetObject("reply", Culture);
    }
}
