// Stands in for DevExpress (DevExpress.XtraEditors.Popup): the popup of a grid look-up, which holds the look-up's grid.
using DevExpress.XtraGrid;

namespace DevExpress.XtraEditors.Popup
{
    public class PopupGridLookUpEditForm : PopupBaseForm
    {
        public PopupGridLookUpEditForm(GridLookUpEdit ownerEdit) : base(ownerEdit)
        {
            Grid = new GridControl { Dock = System.Windows.Forms.DockStyle.Fill };
            Controls.Add(Grid);
        }

        public GridControl Grid { get; }
    }
}
