// Editors of the WinApp.Editors namespaces that only the general modules use: currency and phone editors and a check-box column header.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace WinApp.Editors.Controls
{
    // A money amount: numeric mask "c", right aligned.
    public class CurrencyEdit : TextEdit
    {
        public CurrencyEdit()
        {
            Properties.Mask.MaskType = MaskType.Numeric;
            Properties.Mask.EditMask = "c";
            Properties.Mask.UseMaskAsDisplayFormat = true;
            Properties.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
        }
    }

    public class RepositoryItemCurrencyEdit : RepositoryItemTextEdit
    {
        public RepositoryItemCurrencyEdit()
        {
            Mask.MaskType = MaskType.Numeric;
            Mask.EditMask = "c";
            Mask.UseMaskAsDisplayFormat = true;
        }
    }

    // A US phone number, (999) 000-0000.
    public class PhoneTextEdit : TextEdit
    {
        public PhoneTextEdit()
        {
            Properties.Mask.MaskType = MaskType.Simple;
            Properties.Mask.EditMask = "(999) 000-0000";
            Properties.Mask.SaveLiteral = false;
        }
    }
}

namespace WinApp.Editors.EditorEx
{
    // An ID and name with a tick, as listed in a check list.
    public class IDNameFlag : WinApp.Objects.IDName
    {
        public bool Flag { get; set; }
    }
}

namespace WinApp.Editors.DXUtil
{
    // Gives the listed columns a check box in their header: a header click toggles it and raises ColumnCheckedChanged.
    public class GridViewColumnHeaderExtender : Component
    {
        private GridView _view;
        private readonly Dictionary<GridColumn, bool> _checked = new Dictionary<GridColumn, bool>();
        public event EventHandler<ColumnCheckedChangedEventArgs> ColumnCheckedChanged;
        public bool DrawCheckBoxByDefault { get; set; }
        public List<GridColumn> Columns { get; } = new List<GridColumn>();

        public GridView View
        {
            get { return _view; }
            set
            {
                if (_view != null) _view.HeaderClicked -= OnHeaderClicked;
                _view = value;
                if (_view != null) _view.HeaderClicked += OnHeaderClicked;
            }
        }

        public bool IsChecked(GridColumn column) { return _checked.TryGetValue(column, out var c) && c; }

        private void OnHeaderClicked(GridColumn column)
        {
            if (!Columns.Contains(column) && !DrawCheckBoxByDefault) return;
            var value = !IsChecked(column);
            _checked[column] = value;
            var caption = column.Caption ?? string.Empty;
            column.Caption = (value ? "[x] " : "[ ] ") + (caption.StartsWith("[") && caption.Length > 4 ? caption.Substring(4) : caption);
            ColumnCheckedChanged?.Invoke(this, new ColumnCheckedChangedEventArgs(column, value));
        }
    }
}
