/*
 * Takes the date-time mask parse of a pattern and swaps its day, 12-hour, minute and second
 * elements for IPAddressMaskFormatElement instances.
 */
using System.Globalization;
using DevExpress.Data.Mask;

namespace WinApp.Editors.Controls
{
    public class IPAddressMaskFormatInfo : DateTimeMaskFormatInfo
    {
        public IPAddressMaskFormatInfo(string mask, DateTimeFormatInfo dateTimeFormatInfo) : base(mask, dateTimeFormatInfo)
        {
            // Replaces elements in place by index, so the order and count of elements stay as the
            // base parse produced them. Each element type gets its own letter and number, in d, h,
            // m, s order from 1 to 4.
            for (var i = 0; i < Count; i++)
            {
                if (innerList[i] is DateTimeMaskFormatElement_d)
                    innerList[i] = new IPAddressMaskFormatElement("d", dateTimeFormatInfo, 1);
                if (innerList[i] is DateTimeMaskFormatElement_h12)
                    innerList[i] = new IPAddressMaskFormatElement("h", dateTimeFormatInfo, 2);
                if (innerList[i] is DateTimeMaskFormatElement_Min)
                    innerList[i] = new IPAddressMaskFormatElement("m", dateTimeFormatInfo, 3);
                if (innerList[i] is DateTimeMaskFormatElement_s)
                    innerList[i] = new IPAddressMaskFormatElement("s", dateTimeFormatInfo, 4);
            }
        }
    }
}
