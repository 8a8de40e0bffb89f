/*
 * Moves a rich-edit position word by word, and treats each of a fixed set of control characters
 * (form feed, vertical tab, paragraph mark, tab and others) as a stop of its own. Both directions
 * step with a DXCharactersDocumentModelIterator, which exposes single-character moves. They group
 * characters with the base class's IsWordsDelimiter, IsNotNonWordsSymbols and IsSpace checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DevExpress.XtraRichEdit.Model;

namespace WinApp.Editors.DXUtil {
    public class DXBaseWordsDocumentModelIterator : WordsDocumentModelIterator {
        private static readonly List<char> SpecialSymbols = CreateSpecialSymbolsList();

        public DXBaseWordsDocumentModelIterator(PieceTable pieceTable)
            : base(pieceTable) {
        }

        protected static List<char> CreateSpacesList() {
            return new List<char> { ' ', '\u00a0', '\u2002', '\u2003', '\u2005' };
        }

        protected static List<char> CreateSpecialSymbolsList() {
            return new List<char> { '\f', '\v', '\x0E', '\x1D', '\r', '\t' };
        }

        /// <summary>
        /// Appends every symbol followed by one space, so the result has a trailing space: { 'a',
        /// 'b' } gives "a b ", and an empty list gives an empty string.
        /// </summary>
        public static string ConcatWithSpace(List<char> symbols) {
            StringBuilder sb = new StringBuilder();
            foreach (char item in symbols) {
                sb.Append(item);
                sb.Append(' ');
            }
            return sb.ToString();
        }

        /// <summary>
        /// A special symbol at pos is passed over alone. Otherwise the code skips a run of
        /// delimiters or a run of word characters, whichever kind pos starts on, and then any
        /// spaces after it.
        /// </summary>
        protected override void MoveForwardCore(DocumentModelPosition pos) {
            DXCharactersDocumentModelIterator characterIterator = new DXCharactersDocumentModelIterator(PieceTable);
            if (SpecialSymbols.Contains(GetCharacter(pos))) {
                characterIterator.MoveForwardWrapper(pos);
                return;
            }
            if (IsWordsDelimiter(GetCharacter(pos)))
                SkipForward(characterIterator, pos, this.IsWordsDelimiter);
            else
                SkipForward(characterIterator, pos, this.IsNotNonWordsSymbols);
            SkipForward(characterIterator, pos, this.IsSpace);
        }

        /// <summary>
        /// Steps back one character first, so a special symbol just before pos is the whole move.
        /// It then skips spaces and one run of delimiters or word characters. The final forward
        /// step puts pos on the first character of that run. It is left out only at the document
        /// start when that character still matches, because nothing lies before it.
        /// </summary>
        protected override void MoveBackCore(DocumentModelPosition pos) {
            DXCharactersDocumentModelIterator characterIterator = new DXCharactersDocumentModelIterator(PieceTable);
            characterIterator.MoveBackWrapper(pos);
            if (SpecialSymbols.Contains(GetCharacter(pos)))
                return;
            SkipBackward(characterIterator, pos, this.IsSpace);
            if (SpecialSymbols.Contains(GetCharacter(pos))) {
                if (!IsStartOfDocument(pos))
                    characterIterator.MoveForwardWrapper(pos);
                return;
            }
            if (IsWordsDelimiter(GetCharacter(pos))) {
                SkipBackward(characterIterator, pos, this.IsWordsDelimiter);
                if (!IsStartOfDocument(pos) || !IsWordsDelimiter(GetCharacter(pos)))
                    characterIterator.MoveForwardWrapper(pos);
                return;
            }
            SkipBackward(characterIterator, pos, this.IsNotNonWordsSymbols);
            if (!IsStartOfDocument(pos) || !IsNotNonWordsSymbols(GetCharacter(pos)))
                characterIterator.MoveForwardWrapper(pos);
        }
    }
}
