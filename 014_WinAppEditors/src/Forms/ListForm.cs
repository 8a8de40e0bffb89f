/*
 * Every toolbar action goes through Allowed, which shows a warning and stops unless the permission
 * check is off or App.CheckAccess grants the operation. Subclasses supply the rows and detail
 * forms through virtual members that by default return null or false, so a list that overrides
 * none of them shows no rows, opens no form and deletes nothing. Each detail form it shows rebinds
 * the grid from GridDataSource when that form closes, not when it saves. ApplicationHelper returns
 * the open lists of one exact type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraEditors;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using WinApp.Editors.Controls;
using WinApp.Editors.DXUtil.Extensions;

namespace WinApp.Editors.Forms
{
    // A list screen: a toolbar (new, open, copy, delete, refresh, audit print), an optional filter panel and a grid of entities
    // that detail forms refresh after they save; each action checks its operation's permission unless ToCheckPermission is off.
    public class ListForm : BaseForm
    {
        protected BaseGrid grdMain;
        protected DevExpress.XtraGrid.Views.BandedGrid.BandedGridView grvMain;
        protected DevExpress.XtraEditors.PanelControl pnlBottom;
        protected Panel SpecificFilter;
        private readonly FlowLayoutPanel _toolbar;
        private readonly Button _btnCopy;

        public ListForm()
        {
            grdMain = new BaseGrid { Dock = DockStyle.Fill, Name = "grdMain" };
            grvMain = new DevExpress.XtraGrid.Views.BandedGrid.BandedGridView(grdMain) { Name = "grvMain" };
            grdMain.MainView = grvMain;
            pnlBottom = new DevExpress.XtraEditors.PanelControl { Dock = DockStyle.Bottom, Height = 4, Name = "pnlBottom" };
            // Shown from the start: forms that override DoInit_Common without calling it still show their filter.
            SpecificFilter = new Panel { Dock = DockStyle.Top, Height = 60, Visible = HasSpecificFilter, Name = "SpecificFilter" };
            _toolbar = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32, Name = "pnlToolbar" };
            _btnCopy = AddButton("Copy", CopySelected);
            // Refresh rebinds straight from GridDataSource, with no retrieve check as in
            // DoLoadData. Audit Print passes the focused ID as text, or null when no row has an
            // int ID.
            _toolbar.Controls.AddRange(new Control[] { AddButton("New", New), AddButton("Open", OpenSelected), _btnCopy, AddButton("Delete", DeleteSelected),
                AddButton("Refresh", () => grdMain.DataSource = GridDataSource), AddButton("Audit Print", () => IAuditPrint(SelectedID?.ToString())) });
            Controls.Add(grdMain);
            Controls.Add(pnlBottom);
            Controls.Add(SpecificFilter);
            // WinForms docks controls in reverse order of adding, so the toolbar takes the top
            // edge first, the filter panel sits below it, pnlBottom takes the bottom and the grid
            // fills what is left.
            Controls.Add(_toolbar);
            grvMain.DoubleClick += (s, e) => OpenSelected();
        }

        private Button AddButton(string text, Action action)
        {
            var b = new Button { Text = text, AutoSize = true };
            b.Click += (s, e) => action();
            return b;
        }

        // Hides the copy action.
        public bool NoCopy { get { return !_btnCopy.Visible; } set { _btnCopy.Visible = !value; } }

        /// <summary>
        /// Null by default, so the grid stays empty until a subclass provides rows. It is read
        /// again on every bind.
        /// </summary>
        protected virtual object GridDataSource => null;
        protected virtual bool HasSpecificFilter => false;
        protected virtual bool CloseAfterOpeningDetailForm => false;
        protected virtual bool ToCheckPermission => true;
        protected virtual CheckAccessHelper.Operation Operation_Retrieve => default(CheckAccessHelper.Operation);
        protected virtual CheckAccessHelper.Operation Operation_Create => default(CheckAccessHelper.Operation);
        protected virtual CheckAccessHelper.Operation Operation_Update => default(CheckAccessHelper.Operation);
        protected virtual CheckAccessHelper.Operation Operation_Delete => default(CheckAccessHelper.Operation);
        protected virtual Form DoGetNewDetailForm() { return null; }
        protected virtual Form DoGetInstancedDetailFormWithIntPrimaryKey(int id) { return null; }
        protected virtual object DoCopy(int id, out AbstractDataContextWrapper dc) { dc = null; return null; }
        protected virtual Form DoGetCopyDetailForm(AbstractDataContextWrapper dc, object entity) { return null; }
        protected virtual bool DoDeleteEntityWithIntPrimaryKey(int id) { return false; }
        protected virtual void IAuditPrint(string id) { }

        protected override void DoInit_Common()
        {
            base.DoInit_Common();
            Text = FormName;
        }

        protected override void DoLoadData()
        {
            base.DoLoadData();
            // Without retrieve permission the warning is shown and the grid is left unbound.
            if (Allowed(Operation_Retrieve)) grdMain.DataSource = GridDataSource;
        }

        private bool Allowed(CheckAccessHelper.Operation operation)
        {
            // With ToCheckPermission off, App.CheckAccess is not called at all.
            if (!ToCheckPermission || App.CheckAccess(operation)) return true;
            XtraMessageBox.Show(this, "You have no permission for this operation.", FormName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        // Reloads the grid from GridDataSource.
        protected void BindGrid() { grdMain.DataSource = GridDataSource; }

        /// <summary>
        /// Reads an ID property of the focused row through TypeDescriptor. With no focused row, the
        /// lookup runs on a plain object, finds no ID and gives null. An ID that is not an int also
        /// gives null.
        /// </summary>
        protected int? SelectedID => TypeDescriptor.GetProperties(grvMain.GetFocusedRow() ?? new object())["ID"]?.GetValue(grvMain.GetFocusedRow()) as int?;

        private void ShowDetail(Form form)
        {
            if (form == null) return;
            // The IsDisposed check covers a list that closed first, for example through
            // CloseAfterOpeningDetailForm.
            form.FormClosed += (s, e) => { if (!IsDisposed) grdMain.DataSource = GridDataSource; };
            // When the list closes after opening a form, the form is owned by the list's owner
            // instead, so it does not close along with the list.
            form.Show(CloseAfterOpeningDetailForm ? Owner : this);
            if (CloseAfterOpeningDetailForm) Close();
        }

        public void New() { if (Allowed(Operation_Create)) ShowDetail(DoGetNewDetailForm()); }

        public void OpenSelected()
        {
            var id = SelectedID;
            if (id.HasValue && Allowed(Operation_Update)) ShowDetail(DoGetInstancedDetailFormWithIntPrimaryKey(id.Value));
        }

        public void CopySelected()
        {
            var id = SelectedID;
            if (!id.HasValue || !Allowed(Operation_Create)) return;
            // DoCopy returns both the copy and the data context it came from, and the copy form
            // receives both. A null copy opens nothing.
            var entity = DoCopy(id.Value, out var dc);
            if (entity != null) ShowDetail(DoGetCopyDetailForm(dc, entity));
        }

        public void DeleteSelected()
        {
            var id = SelectedID;
            if (!id.HasValue || !Allowed(Operation_Delete)) return;
            // Permission is checked before the confirmation, so a user without rights is never
            // asked.
            if (XtraMessageBox.Show(this, "Delete the selected record?", FormName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
            // The grid is rebound only when the subclass reports that the delete succeeded.
            if (DoDeleteEntityWithIntPrimaryKey(id.Value)) grdMain.DataSource = GridDataSource;
        }

        // Rebinds the list's grid and focuses the row of the given ID.
        public virtual void BindGridAndFocusRowByID(int id)
        {
            // This is the first BaseGrid found depth first in the control tree. grdMain was added
            // first, so it is found unless the control order changes.
            var grid = this.Descendants<BaseGrid>().FirstOrDefault();
            if (grid == null)
                return;
            grid.DataSource = GridDataSource;
            (grid.MainView as GridView)?.FocusRowByID(id);
        }
    }

    public static class ApplicationHelper
    {
        // The open list forms of exactly the given type.
        public static List<ListForm> GetListForms(Type listFormType)
        {
            // The match is on the exact type, so subclasses of the given type are not returned.
            return Application.OpenForms.OfType<ListForm>().Where(f => f.GetType() == listFormType).ToList();
        }
    }
}
