/*
 * A dialog that edits a schedule reason's workflow mappings in an editable grid bound straight to
 * that reason's mapping set. DoInit_Common, row validation and the workflow-name lookups all use
 * _dc, which only DoInit_Fields assigns. Each row is checked by the mapping's own UI validation,
 * and the workflow column shows names derived from the row's WorkflowIDs. Workflows are picked
 * through a multi-select dialog or cleared with the close button, and removing a row detaches its
 * mapping from the reason.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.Modules.WorkflowManagement;
using WinApp.Objects;

namespace WinApp.GeneralModules.Modules.ScheduleManagement
{
    public sealed partial class ScheduleReasonWorkflowMappingDialog : Editors.Forms.OKCancelDialog
    {
        private IGMDataContextWrapper _dc;
        /// <summary>
        /// This is the reason's own entity set, not a copy, so grid edits change the reason's
        /// mappings directly.
        /// </summary>
        private readonly System.Data.Linq.EntitySet<ScheduleReasonWorkflowMapping> _mappings;

        #region Constructors

        public ScheduleReasonWorkflowMappingDialog(ScheduleReason reason)
        { 
            InitializeComponent();
            this._mappings = reason.ScheduleReasonWorkflowMappings;
            // Overrides the designer settings, which leave the view read-only and not editable.
            grvMain.SetEditable(true);
            OKCancelPanel.ApplyButtonVisible = false;
            OKCancelPanel.ApplyNewButtonVisible = false;
        }

        #endregion

        #region Custom Properties

        public IList<ScheduleReasonWorkflowMapping> Mappings
        {
            // The as cast gives null whenever the grid's source is not a list of mappings.
            get { return grvMain.DataSource as IList<ScheduleReasonWorkflowMapping>; }
        }

        #endregion

        #region Overriden Properties

        protected override bool IgnoreCheckingChangedOnClosing
        {
            get { return true; }
        }

        #endregion

        #region Overriden Methods

        /// <summary>
        /// Left empty, so this dialog applies no permission checks.
        /// </summary>
        protected override void Permission() { }

        protected override void DoInit_Fields()
        {
            _dc = new GMDataContextWrapper(new GMDataContext(false));
        }

        protected override void DoInit_Common()
        {
            IList<IDName> lstStatus = ScheduleStatusDAO.GetList(_dc).ToList().Select(x => new IDName(x.ID, x.Name)).ToList();
            riScheduleStatus.BindReDDL(lstStatus, "ID", "Name");
        }

        protected override void DoLoadData()
        {
            grdMain.DataSource = _mappings;

            base.DoLoadData();
        }

        #endregion
        
        #region Event Handlers

        private void grv_InvalidRowException(object sender, InvalidRowExceptionEventArgs e)
        {
            // NoAction suppresses the grid's default error prompt; the column error set in
            // ValidateRow is what the user sees.
            e.ExceptionMode = DevExpress.XtraEditors.Controls.ExceptionMode.NoAction;
        }

        private void grvMain_ValidateRow(object sender, ValidateRowEventArgs e)
        {
            var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            var mapping = view.GetRow(e.RowHandle) as ScheduleReasonWorkflowMapping;

            // Clears errors from an earlier failed attempt so a row that now passes shows none.
            view.ClearColumnErrors();

            try
            {
                // Any validation failure lands on the status column, whichever field caused it,
                // and keeps the row from being committed.
                mapping.ValidateOnUI(_dc).ThrowException();
            }
            catch (Exception ex)
            {
                view.SetColumnError(colScheduleStatus, ex.Message);
                e.Valid = false;
            }
        }

        private void grdMain_EmbeddedNavigatorButtonClick(object sender, DevExpress.XtraEditors.NavigatorButtonClickEventArgs e)
        {
            // The new-item row is skipped because it is not yet a mapping in the set.
            if (e.Button == grdMain.EmbeddedNavigator.Buttons.Remove && !grvMain.IsNewItemRow(grvMain.FocusedRowHandle))
            {
                var mapping = grvMain.GetRow(grvMain.FocusedRowHandle) as ScheduleReasonWorkflowMapping;

                // Nulling ScheduleReason detaches the mapping from the reason; the grid's own
                // remove still runs since the event is not marked handled.
                if (mapping != null)
                    mapping.ScheduleReason = null;
            }
        }

        private void riWorkflow_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var mapping = grvMain.GetRow(grvMain.FocusedRowHandle) as ScheduleReasonWorkflowMapping;

            if (mapping != null)
            {
                // Ellipsis is the kind of the first, default button the designer adds to
                // riWorkflow.
                if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis)
                {
                    var dlg = new MultiSelectWorkflowListDialog(mapping.WorkflowIDs);
                    if (dlg.ShowDialog(this) == DialogResult.OK)
                    {
                        mapping.WorkflowIDs = dlg.SelectedWorkflowIDs;

                        //hard-coded to trigger change in row
                        grvMain.SetRowCellValue(grvMain.FocusedRowHandle, colWorkflowName, WorkflowDAO.GetJoinedNames(_dc, mapping.WorkflowIDs));
                    }
                }
                else if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Close)
                {
                    // Clearing stores an empty string rather than null.
                    mapping.WorkflowIDs = string.Empty;

                    //hard-coded to trigger change in row
                    grvMain.SetRowCellValue(grvMain.FocusedRowHandle, colWorkflowName, string.Empty);
                }
            }
        }

        /// <summary>
        /// Only reads are served, so values written to this column are dropped and the names are
        /// always recomputed from WorkflowIDs, with a WorkflowDAO lookup on each read.
        /// </summary>
        private void grvMain_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (e.Column == colWorkflowName)
            {
                if (e.IsGetData)
                {
                    var mapping = e.Row as ScheduleReasonWorkflowMapping;
                    if (mapping != null)
                        e.Value = WorkflowDAO.GetJoinedNames(_dc, mapping.WorkflowIDs);
                }
            }
        }

        #endregion
    }
}
