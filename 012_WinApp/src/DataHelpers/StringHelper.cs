using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using WinApp.PluralizationServices;
using System.Net.Json;

namespace WinApp.DataHelpers
{
    public static class StringHelper
	{
        public static bool IsBlank(string value)
        {
            return string.IsNullOrWhiteSpace(value);
        }

        public static string GetNewVersion(string version)
        {
          String[] versionParts = version.Split('.');
          if (versionParts.Length > 3)
          {
            version = versionParts[0] + "." + versionParts[1] + "." + versionParts[2];
          }
          return version;
        }

        public static bool IsAnyBlank(List<string> liString)
        {
            return liString.Any(IsBlank);
        }

        public static string GetString(object obj)
        {
            if (obj == null || obj == DBNull.Value)
            {
                return string.Empty;
            }
            return obj.ToString();
        }

        /// <summary>
        /// Builds a comma-separated list in place: appending "b" to "a" gives "a, b", while the
        /// first item is added with no separator.
        /// </summary>
        public static void AppendString(ref string str, string stringToAppend)
        {
            if(str == null)
            {
                str = string.Empty;
            }

            if (str == string.Empty)
            {
                str += stringToAppend;
                return;
            }
            str += ", " + stringToAppend;
        }

        /// <summary>
        /// It's similar to Compare method, but we trimed both string before comparing
        /// </summary>
        /// <param name="str1"></param>
        /// <param name="str2"></param>
        /// <returns></returns>
        public static bool IsSame(string str1, string str2)
        {
            // Without the null-equals-empty overload, a null on either side is never the same,
            // even when both are null.
            if (str1 == null || str2 == null)
            {
                return false;
            }

            return string.Compare(str1.Trim(), str2.Trim(), StringComparison.CurrentCultureIgnoreCase) == 0;
        }
        
        /// <summary>
        /// It's similar to Compare method, but we trimed both string before comparing
        /// </summary>
        /// <param name="str1"></param>
        /// <param name="str2"></param>
        /// <param name="isEqualNullEmpty">If true, then let Null = Empty when comparing </param>
        /// <returns></returns>
        public static bool IsSame(string str1, string str2, bool isEqualNullEmpty)
        {
            if (isEqualNullEmpty)
            {
                str1 = str1 ?? string.Empty;
                str2 = str2 ?? string.Empty;
            }

            return IsSame(str1, str2);
        }
        /// <summary>
        /// Remove punctuation from the string
        /// </summary>
        public static string RemovePunctuation(string str)
        {
            if (string.IsNullOrEmpty(str))
            {
                return str;
            }

            var sb = new StringBuilder();
            foreach (var c in str)
            {
                if (!char.IsPunctuation(c))
                {
                    sb.Append(c);
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Break word by capital letter. Example: FirstName => First Name; ClientId => Client Id. 
        /// </summary>
        /// <returns></returns>
        public static string BreakWordByCapitalLetter(string text)
        {
            if (text == null)
            {
                return null;
            }

            if (IsBlank(text))
            {
                return string.Empty;
            }

            var newText = new StringBuilder(text.Length * 2);
            newText.Append(text[0]);
            for (var i = 1; i < text.Length; i++)
            {
                // A space goes only before an upper-case letter that follows a lower-case or other
                // non-space, non-upper character, so runs of capitals such as "ID" stay together:
                // "ClientID" gives "Client ID".
                if (char.IsUpper(text[i]) && text[i - 1] != ' ' && !char.IsUpper(text[i - 1]))
                {
                    newText.Append(' ');
                }
                newText.Append(text[i]);
            }

            return newText.ToString();
        }

        /// <summary>
        /// It is better to use this method rather than Compare/CompareTo if you are comparing two strings.
        /// This method will not throw exception if str1 is null and will not consider null equal empty.
        /// If you prefer case-insensitive, please use EqualsTrimedIgnoreCase().
        /// </summary>
        public static bool EqualsToString(object str1, object str2)
        {
            // Reference equality first, so two nulls or the same instance are equal without
            // calling ToString.
            if (str1 == str2)
            {
                return true;
            }

            if (str1 == null && str2 != null)
            {
                return false;
            }

            if (str1 != null && str2 == null)
            {
                return false;
            }

            //None of string is null
            return string.Equals(str1?.ToString(), str2?.ToString());
        }

        /// <summary>
        /// It is better to use this method rather than Compare/CompareTo if you are comparing two strings.
        /// This method will not throw exception if str1 is null and will not consider null equal empty. 
        /// </summary>
        public static bool EqualsTrimedIgnoreCase(string str1, string str2)
        {
            return string.Equals(str1?.Trim(), str2?.Trim(), StringComparison.CurrentCultureIgnoreCase);
        }

        public static bool EqualsIgnoreCase(string str1, string str2)
        {
            return string.Equals(str1, str2, StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// Parse string into enum
        /// Return whether the name of a constant in a specified enumeration. 
        /// If the name of a constant in a specified enumeration has the same value as str, 
        /// enum value will be set to the value of that constant and we will return true;
        /// Otherwise, we will return false.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="nameStr">The string value of name of the enum.</param>
        /// <param name="ignoreCase">Ignore case</param>
        /// <param name="value">the value of that constant</param>
        /// <returns></returns>
        public static bool TryParseToEnum<T>(string nameStr, bool ignoreCase, out T value) where T: struct
        {
            if (!typeof(T).IsEnum)
            {
                throw new ArgumentException("Type parameter must be an enum");
            }
            value = default(T);
            if (string.IsNullOrEmpty(nameStr))
                return false;

            var names = Enum.GetNames(typeof(T));
            var comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            foreach (var t in names)
            {
                // Matching by name only, with surrounding spaces trimmed, so numeric text such as
                // "1" never matches, unlike Enum.TryParse.
                if (!string.Equals(t, nameStr.Trim(), comparison))
                    continue;
                value = (T)Enum.Parse(typeof(T), t);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Parse a string into java-style unicode
        /// </summary>
        public static string ConvertToUnicode(string str)
        {
            if (str == null)
            {
                return null;
            }

            var sb = new StringBuilder();
            foreach (var c in str)
            {
                sb.Append(@"\u");
                sb.Append(Convert.ToInt32(c).ToString("X").PadLeft(4, '0'));
            }
            return sb.ToString();
        }

        /// <summary>
        /// Cutting string for example first 20 character
        /// </summary>
        /// <param name="str"></param>
        /// <param name="maxLength"></param>
        /// <param name="trimBeforeSubstring">If true, trim string before cutting; else trim after cutting </param>
        /// <returns></returns>
        public static string CutString(string str, int maxLength, bool trimBeforeSubstring)
        {
            if (string.IsNullOrEmpty(str))
            {
                return str;
            }

            // Trimming first lets trailing text fill the freed space: "  abc" cut to 3 gives "abc"
            // here but "  a" otherwise, and the second path never trims.
            if (trimBeforeSubstring)
            {
                var result = str.Trim();
                if (result.Length > maxLength)
                {
                    return result.Substring(0, maxLength);
                }
                return result;
            }

            if (str.Length > maxLength)
            {
                return str.Substring(0, maxLength);
            }
            return str;
        }

        public static string RemoveNonDigital(string value)
        {
            if (value == null) { return null;}
            var rgx = new Regex("[^0-9]");
            return rgx.Replace(value, string.Empty);
        }
        public static string RemoveNonAlphaNumeric(string value)
        {
            if (value == null) { return null; }
            var sb = new StringBuilder();
            foreach (var c in value)
            {
                if (char.IsLetterOrDigit(c))
                {
                    sb.Append(c);
                }
            }
            return sb.ToString();
        }

        public static string CombineWithPluralization(decimal? value, string unit)
        {
            if (value == null)
            {
                return string.Empty;
            }
            return CombineWithPluralization(value.Value, unit);
        }

        public static string CombineWithPluralization(decimal value, string unit)
        {
            var sb = new StringBuilder();
            // Only exactly 1 takes the singular; 0, 1.5 and negatives all get the plural unit. A
            // new English service is created on every call.
            if (value == 1)
            {
                sb.Append(value);
                if (unit != null)
                {
                    sb.Append(" ");
                    sb.Append(PluralizationService.CreateEnglishService().Singularize(unit));
                }
            }
            else
            {
                sb.Append(value);
                if (unit != null)
                {
                    sb.Append(" ");
                    sb.Append(PluralizationService.CreateEnglishService().Pluralize(unit));
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Add space for upper letter. For example, LetterName will become Letter Name.
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string AddSpaceForUpperLetter(string name)
        {
            // Unlike BreakWordByCapitalLetter, every capital gets a space, so "ID" becomes "I D".
            // A null name throws.
            name = string.Concat(name.Select(x => char.IsUpper(x) ? " " + x : x.ToString())).TrimStart(' ');
            return name;
        }

        public static string RemoveTrim(string str)
        {
            if (string.IsNullOrEmpty(str))
                return str;
            str = str.Trim();
            return str;
        }

        public static string RemoveIllegFileNameChars(string str)
        {
            if (string.IsNullOrEmpty(str))
                return "";
            var temp = str;
            // Entries are removed in list order, so "@@" and "--" go only as pairs; single '@' and
            // '-' stay. The empty entry from the trailing split is skipped, because Replace throws
            // on an empty search string.
            var Chars = "@@,+,',--,%,^,&,?,*,|,(,),<,>,[,],{,},/,\\,;,:,\",\"\"".Split(',');
            for (int i = 0; i < Chars.Length; i++)
                if (Chars[i].Length > 0)
                    temp = temp.Replace(Chars[i], "");

            return temp;
        }

        #region Uri


        public static bool IsValidHttpUri(string uri)
        {
            Uri validatedUri;

            // Requires an absolute URI; relative paths and other schemes such as ftp or file give
            // false.
            var isKindOfUri = Uri.TryCreate(uri, UriKind.Absolute, out validatedUri);
            return (isKindOfUri && (validatedUri.Scheme == Uri.UriSchemeHttp || validatedUri.Scheme == Uri.UriSchemeHttps));
        }

        public static bool IsValidHttpsUri(string uri)
        {
            Uri validatedUri;

            var isKindOfUri = Uri.TryCreate(uri, UriKind.Absolute, out validatedUri);
            return (isKindOfUri && validatedUri.Scheme == Uri.UriSchemeHttps);
        }
        #endregion Uri


        #region Phone number

        /// <summary>
        /// Return phone number in format (###) ###-####
        /// </summary>
        public static string FormatPhoneNumber(string phoneNumber)
        {
            return FormatPhoneNumber(phoneNumber, "");
        }

        /// <summary>
        /// Return phone number in specific format
        /// Example: 
        /// FormatPhoneNumber(phoneNumber, "(###) ###-####");
        /// Return the digits of phoneNumber in that format
        /// </summary>
        public static string FormatPhoneNumber(string phoneNumber, string phoneFormat)
        {
            // Only the exact empty string selects the default; a null format passes through to
            // ToString.
            if (phoneFormat == "")
            {
                phoneFormat = "(###) ###-####";
            }

            var rgx = new Regex("[^\\d]");
            // All non-digits are stripped before formatting, so "555.123.4567" gives "(555)
            // 123-4567". A null phone number throws here.
            phoneNumber = rgx.Replace(phoneNumber, "");

            if (phoneNumber.Length > 0)
            {
                // Parsing as a number drops leading zeros and throws on more than 18 or 19 digits;
                // digits beyond the format's '#' slots all land in the first group.
                phoneNumber = Convert.ToInt64(phoneNumber).ToString(phoneFormat);
            }
            return phoneNumber;
        }
        #endregion Phone number

        public static string PrettyJson(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
            {
                return string.Empty;
            }

            try
            {
                var parser = new JsonTextParser();
                var obj = parser.Parse(json);
                return obj?.ToString();
            }
            catch
            {
                // Text that fails to parse is returned unchanged rather than raising.
                return json;
            }
        }
    }
}
