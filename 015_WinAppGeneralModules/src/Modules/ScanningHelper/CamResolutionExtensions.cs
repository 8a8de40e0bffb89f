/*
 * Extension helpers for the SDK's CamResolution: a test for emptiness and a conversion to a
 * System.Drawing.Size.
 */
using System.Drawing;
using Dynamsoft.Common;

namespace WinApp.GeneralModules.Modules.ScanningHelper
{
    public static class CamResolutionExtensions
    {
        public static bool IsEmpty(this CamResolution resolution)
        {
            // Empty only when both sides are zero; 0x480 counts as not empty.
            return resolution.Width == 0 && resolution.Height == 0;
        }

        public static Size Size(this CamResolution resolution)
        {
            return new Size(resolution.Width, resolution.Height);
        }
    }
}
