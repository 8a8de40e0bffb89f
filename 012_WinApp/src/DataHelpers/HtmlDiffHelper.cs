using System.Text.RegularExpressions;

namespace WinApp.DataHelpers
{
    public static class HtmlDiffHelper
    {
        private static readonly Regex OpeningTagRegex = new Regex(@"^\s*<[^/>][^>]*>\s*$", RegexOptions.Compiled);
        private static readonly Regex ClosingTagRegex = new Regex(@"^\s*</[^>]+>\s*$", RegexOptions.Compiled);

        public static bool IsOpeningTag(string word) => word != null && OpeningTagRegex.IsMatch(word);

        public static bool IsClosingTag(string word) => word != null && ClosingTagRegex.IsMatch(word);
    }
}
