/*
 * Carries a grid column and its new checked flag as event data, and separately pairs a checked
 * flag with an ObjectState for holding a column's state.
 */
using System;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Columns;

namespace WinApp.Editors.DXUtil
{
  
    public class ColumnCheckedChangedEventArgs : EventArgs
    {
        
        public bool Checked { get; private set; }
        public GridColumn Column { get; private set; }
        public ColumnCheckedChangedEventArgs(GridColumn col, bool @checked) 
        {
            Column = col;
            Checked = @checked;
        }
    }

    public class ColumnStateRepository
    {
        public bool Checked { get; set; }
        public ObjectState State { get; set; }
    }
}
