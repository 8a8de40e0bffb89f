/*
 * Reuses the time-edit mask properties, but builds an IPAddressMaskManager from them.
 */
using System.Globalization;
using DevExpress.Data.Mask;
using DevExpress.XtraEditors.Mask;

namespace WinApp.Editors.Controls
{
    public class IPAddressEditMaskProperties : TimeEditMaskProperties
    {
        public IPAddressEditMaskProperties() { }

        public virtual MaskManager CreatePatchedMaskManager() 
        {
            // Falls back to the current culture when none is set, and to an empty mask when
            // EditMask is null, so the manager never gets null arguments.
            CultureInfo culture = base.Culture;
            if (culture == null)
                culture = CultureInfo.CurrentCulture;
            var str = this.EditMask;
            if (str == null)
                str = string.Empty;
            return new IPAddressMaskManager(str, false, culture, true);
        }
    }
}
