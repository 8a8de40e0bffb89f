/*
 * Wraps one word from an HTML diff and classifies it once, when constructed, as an opening tag, a
 * closing tag or plain text.
 */
namespace WinApp.DataHelpers
{
    public class DiffWord
    {
        public string Word { get; private set; }
        public bool IsClosingTag { get; private set; }
        public bool IsOpeningTag { get; private set; }
        /// <summary>
        /// Both flags are set only in the constructor, so this never changes.
        /// </summary>
        public bool IsTag
        {
            get
            {
                return IsOpeningTag || IsClosingTag;
            }
        }

        public DiffWord(string word)
        {
            Word = word;
            IsClosingTag = HtmlDiffHelper.IsClosingTag(word);
            IsOpeningTag = HtmlDiffHelper.IsOpeningTag(word);
        }
    }
}
