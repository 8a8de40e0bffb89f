using DevExpress.XtraRichEdit.Model;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using WinApp.Editors.DXUtil;

namespace MelriRel.BussinessManager.PatientNotes
{
    public class MacroWordsDocumentModelIterator : DXBaseWordsDocumentModelIterator
    {
        /// <summary>
        /// Built once at type initialization and shared by all instances; lookups are linear
        /// searches over the list.
        /// </summary>
        public static readonly ReadOnlyCollection<char> _wordDelimiters = CreateWordDelimiters();
        private static readonly ReadOnlyCollection<char> _nonWordSymbols = CreateNonWordSymbols();

        public MacroWordsDocumentModelIterator(PieceTable pieceTable)
            : base(pieceTable)
        {
        }

        protected override bool IsWordsDelimiter(char ch)
        {
            return _wordDelimiters.Contains(ch);
        }

        /// <summary>
        /// True for any character outside the special-symbol and delimiter set.
        /// </summary>
        protected override bool IsNotNonWordsSymbols(char ch)
        {
            return !_nonWordSymbols.Contains(ch);
        }

        /// <summary>
        /// Calls CreateWordDelimiters directly rather than reading _wordDelimiters, so its result
        /// does not depend on static field initialization order.
        /// </summary>
        private static ReadOnlyCollection<char> CreateNonWordSymbols()
        {
            List<char> chars = new List<char>();
            chars.AddRange(CreateSpecialSymbolsList());
            chars.AddRange(CreateWordDelimiters());
            return chars.AsReadOnly();
        }

        private static ReadOnlyCollection<char> CreateWordDelimiters()
        {
            List<char> chars = new List<char>();
            chars.AddRange(CreateSpacesList());
            chars.Add('%');
            chars.Add('(');
            chars.Add(')');
            chars.Add('-');
            chars.Add('_');
            chars.Add('[');
            chars.Add(']');
            chars.Add('{');
            chars.Add('}');
            chars.Add('™');
            chars.Add('©');
            chars.Add('®');
            chars.Add('…');
            // Several quote characters are added twice; since only Contains is checked, repeats do
            // not change which characters split words.
            chars.Add('“');
            chars.Add('‘');
            chars.Add('”');
            chars.Add('“');
            chars.Add('‘');
            chars.Add('”');
            chars.Add('’');
            return chars.AsReadOnly();
        }
    }
}
