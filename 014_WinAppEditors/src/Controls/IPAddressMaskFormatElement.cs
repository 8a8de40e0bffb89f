using System.Globalization;
using DevExpress.Data.Mask;

namespace WinApp.Editors.Controls
{
    // One of the four numeric parts (0-255) of an IP address in the IP mask.
    public class IPAddressMaskFormatElement : DateTimeMaskFormatElement
    {
        public IPAddressMaskFormatElement(string mask, DateTimeFormatInfo dateTimeFormatInfo, int partIndex)
            : base(mask, dateTimeFormatInfo)
        {
            PartIndex = partIndex;
        }

        public int PartIndex { get; }

        public override int MaxValue => 255;
    }
}
