// US phone numbers shown as (999) 999-9999; anything that is not ten digits is returned as typed.
using System.Linq;

namespace WinApp.DataHelpers
{
    public static class PhoneNumberFormatter
    {
        public static string Format(string phone)
        {
            if (string.IsNullOrEmpty(phone)) return phone;
            var d = new string(phone.Where(char.IsDigit).ToArray());
            if (d.Length == 11 && d[0] == '1') d = d.Substring(1);
            return d.Length == 10 ? string.Format("({0}) {1}-{2}", d.Substring(0, 3), d.Substring(3, 3), d.Substring(6)) : phone;
        }

        // The value as the phone editor's mask "(999) 000-0000" shows it.
        public static string FormatWithEditMask(string phone) { return Format(phone); }
    }
}
