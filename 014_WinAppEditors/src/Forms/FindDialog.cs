/*
 * FindDialogConfig holds everything a caller fixes for one search: the rows, optional factories
 * for a refresh and a quick-add form, and a callback run after each bind. FindDialog lays itself
 * out in code around a FindControl and binds the initial rows. Choosing a row stores it as
 * SelectedEntity and closes with DialogResult.OK. Refresh and a successful quick add both rebind
 * through the refresh factory. The show-inactive box reapplies the current filter string.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using WinApp.Editors.Controls;
using WinApp.Objects;

namespace WinApp.Editors.Forms
{
    // What a find dialog lists and offers: its data, the refresh and quick-add buttons, a common list and its caption.
    public class FindDialogConfig
    {
        public FindDialogConfig(object dataSource, bool refreshButtonVisible, bool hideQuickAddButton, FindControlCommonList commonList,
            Func<Form> quickFormFactory, Func<object> refreshDataSource, string formCaption, Action<FindDialog> gridDataSourceChanged)
        {
            DataSource = dataSource;
            RefreshButtonVisible = refreshButtonVisible;
            HideQuickAddButton = hideQuickAddButton;
            CommonList = commonList;
            QuickFormFactory = quickFormFactory;
            RefreshDataSource = refreshDataSource;
            FormCaption = formCaption;
            GridDataSourceChanged = gridDataSourceChanged;
        }

        public object DataSource { get; }
        public bool RefreshButtonVisible { get; }
        public bool HideQuickAddButton { get; }
        public FindControlCommonList CommonList { get; }
        public Func<Form> QuickFormFactory { get; }
        public Func<object> RefreshDataSource { get; }
        public string FormCaption { get; }
        public Action<FindDialog> GridDataSourceChanged { get; }
    }

    // Lets the user pick one entity from a filterable grid; OK or a double-click selects the focused row.
    public class FindDialog : BaseDialog
    {
        private readonly FindDialogConfig _config;
        private readonly FindControl ucFind;
        private readonly Panel pnlButtons;
        private readonly FlowLayoutPanel pnlExtra;
        private readonly CheckEdit chkShowInactive;
        private readonly SimpleButton btnRefresh, btnQuickAdd, btnOK, btnCancel;

        public FindDialog(FindDialogConfig config)
        {
            _config = config;
            // This runs after the base constructor, so it overrides BaseDialog's fixed border and
            // the grid can be resized.
            FormBorderStyle = FormBorderStyle.Sizable;
            Text = string.IsNullOrEmpty(config.FormCaption) ? "Find" : config.FormCaption;
            ClientSize = new Size(560, 420);
            ucFind = new FindControl { Dock = DockStyle.Fill, Name = "ucFind" };
            pnlButtons = new Panel { Dock = DockStyle.Bottom, Height = 56, Name = "pnlButtons" };
            chkShowInactive = new CheckEdit { Name = "chkShowInactive", Text = "Show inactive", Location = new Point(8, 6), Size = new Size(120, 19) };
            // Controls given to AddToButtonPanel stack top to bottom here, between the check box
            // and the buttons.
            pnlExtra = new FlowLayoutPanel { Location = new Point(134, 4), Size = new Size(150, 48), FlowDirection = FlowDirection.TopDown };
            btnRefresh = NewButton("btnRefresh", "Refresh", 0);
            btnQuickAdd = NewButton("btnQuickAdd", "Quick Add", 1);
            btnOK = NewButton("btnOK", "OK", 2);
            btnCancel = NewButton("btnCancel", "Cancel", 3);
            // Cancel closes with DialogResult.Cancel and leaves SelectedEntity null.
            btnCancel.DialogResult = DialogResult.Cancel;
            pnlButtons.Controls.Add(chkShowInactive);
            pnlButtons.Controls.Add(pnlExtra);
            Controls.Add(ucFind);
            Controls.Add(pnlButtons);
            AcceptButton = btnOK;
            CancelButton = btnCancel;

            btnRefresh.Visible = config.RefreshButtonVisible;
            // Quick Add shows only when a form factory exists and the caller did not hide it, so
            // the button can be clicked only with a factory present.
            btnQuickAdd.Visible = !config.HideQuickAddButton && config.QuickFormFactory != null;
            ucFind.ShowInactiveEdit = chkShowInactive;
            chkShowInactive.CheckedChanged += ShowInactive_CheckedChanged;
            ucFind.GridViewDoubleClick += (s, e) => SelectAndClose();
            btnOK.Click += (s, e) => SelectAndClose();
            btnRefresh.Click += (s, e) => PerformRefresh();
            btnQuickAdd.Click += (s, e) => QuickAdd();

            ucFind.SetCommonList(config.CommonList);
            // The common list is set before the first bind, and the bind also runs the config's
            // callback.
            BindDataSource(config.DataSource);
        }

        private SimpleButton NewButton(string name, string text, int index)
        {
            var b = new SimpleButton { Name = name, Text = text, Size = new Size(75, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            // Buttons sit in 81-pixel slots (75 wide plus a 6 gap) measured from the right edge:
            // Cancel (index 3) starts 81 pixels from it and Refresh (index 0) 324. With the height
            // of 56 they sit 27 pixels from the top. The Right and Bottom anchors keep these
            // distances when docking resizes the panel.
            b.Location = new Point(pnlButtons.Width - (4 - index) * 81, pnlButtons.Height - 29);
            pnlButtons.Controls.Add(b);
            return b;
        }

        public FindControl FilterControl => ucFind;

        public CheckEdit ShowInactiveEdit => chkShowInactive;

        /// <summary>
        /// Null until a row is chosen; only SelectAndClose sets it.
        /// </summary>
        [Browsable(false)]
        public IDNameCodeEntity SelectedEntity { get; private set; }

        public string GetFilterString()
        {
            return ucFind.GetFilterString();
        }

        public void AddToButtonPanel(Control control)
        {
            pnlExtra.Controls.Add(control);
        }

        /// <summary>
        /// After this, toggling the check box no longer reapplies the filter.
        /// </summary>
        public void UnsubscribeInactiveCheckedChange()
        {
            chkShowInactive.CheckedChanged -= ShowInactive_CheckedChanged;
        }

        // Reloads the list from the caller's data source.
        public void PerformRefresh()
        {
            // Without a refresh factory this does nothing, so a successful quick add then leaves
            // the list as it was.
            if (_config.RefreshDataSource != null)
                BindDataSource(_config.RefreshDataSource());
        }

        private void BindDataSource(object dataSource)
        {
            ucFind.DataSource = dataSource;
            // The callback runs after every bind, including the one in the constructor, and
            // receives the dialog.
            _config.GridDataSourceChanged?.Invoke(this);
        }

        private void ShowInactive_CheckedChanged(object sender, EventArgs e)
        {
            ucFind.ApplyFilter(ucFind.GetFilterString());
        }

        private void QuickAdd()
        {
            // The quick form is disposed once it closes, and only an OK result reloads the list.
            using (var form = _config.QuickFormFactory())
            {
                if (form.ShowDialog(this) == DialogResult.OK)
                    PerformRefresh();
            }
        }

        private void SelectAndClose()
        {
            var entity = ucFind.GetGridViewFocusedRowData();
            // With no focused row the dialog stays open.
            if (entity == null)
                return;
            SelectedEntity = entity;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
