/*
 * Edits an IP address through the date-time mask machinery: the address is carried as a DateTime
 * value, converted by IPv4Addr.ToDateTime.
 */
using System;
using System.Globalization;
using DevExpress.Data.Mask;

namespace WinApp.Editors.Controls
{
    public class IPAddressMaskManager : DateTimeMaskManagerCore
    {
        public IPAddressMaskManager(string mask, bool isOperatorMask, CultureInfo culture, bool allowNull) : base(mask, isOperatorMask, culture, allowNull)
        {
            // Replaces the format info built by the base constructor, so parsing uses the IP
            // element types.
            fFormatInfo = new IPAddressMaskFormatInfo(mask, fInitialDateTimeFormatInfo);
        }

        public override void SetInitialEditText(string initialEditText)
        {
            KillCurrentElementEditor();
            // The DateTime of zero ticks is the fallback when the text is empty or fails to
            // convert; conversion errors are swallowed and never reach the caller.
            DateTime? value = new DateTime(0);
            if (!string.IsNullOrEmpty(initialEditText))
                try
                {
                    value = IPv4Addr.ToDateTime(new IPv4Addr(initialEditText));
                }
                catch
                {
                    // Do nothing.
                }

            SetInitialEditValue(value);
        }
    }
}
