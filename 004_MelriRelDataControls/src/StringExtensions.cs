using WinApp.DataHelpers;

namespace MelriRel.DataControls
{
    public static class StringExtensions
    {
        // The text without any white space, so names compare regardless of spacing.
        public static string RemoveWhiteSpace(string value) { return value.RemoveWhiteSpace(); }
    }
}
