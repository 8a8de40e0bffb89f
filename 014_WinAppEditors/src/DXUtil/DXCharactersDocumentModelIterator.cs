/*
 * Exposes the protected single-character MoveForwardCore and MoveBackCore of
 * CharactersDocumentModelIterator as public methods, so other iterators can step a position one
 * character at a time.
 */
using DevExpress.XtraRichEdit.Model;

namespace WinApp.Editors.DXUtil {
    public class DXCharactersDocumentModelIterator : CharactersDocumentModelIterator {
        public DXCharactersDocumentModelIterator(PieceTable pieceTable)
            : base(pieceTable) {
        }

        public void MoveForwardWrapper(DocumentModelPosition pos) {
            base.MoveForwardCore(pos);
        }

        public void MoveBackWrapper(DocumentModelPosition pos) {
            base.MoveBackCore(pos);
        }
    }
}
