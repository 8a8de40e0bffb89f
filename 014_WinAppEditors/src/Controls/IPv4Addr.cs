using System;
using System.Linq;

namespace WinApp.Editors.Controls
{
    // An IPv4 address; the IP mask edits it as the four parts of a DateTime (day, hour, minute, second).
    public class IPv4Addr
    {
        public IPv4Addr(string address)
        {
            var parts = (address ?? string.Empty).Split('.');
            if (parts.Length != 4)
                throw new FormatException("An IPv4 address has four parts: " + address);
            Parts = parts.Select(p => byte.Parse(p.Trim())).ToArray();
        }

        public byte[] Parts { get; }

        public override string ToString()
        {
            return string.Join(".", Parts);
        }

        // The parts as days, hours, minutes and seconds added to DateTime zero.
        public static DateTime ToDateTime(IPv4Addr addr)
        {
            return new DateTime(0).AddDays(addr.Parts[0]).AddHours(addr.Parts[1]).AddMinutes(addr.Parts[2]).AddSeconds(addr.Parts[3]);
        }
    }
}
