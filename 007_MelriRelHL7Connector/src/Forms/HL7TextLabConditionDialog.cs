// Edits the OBR-4 values that make an ORU message of the connection a text lab.
using System.Data.Linq;
using System.Linq;
using System.Windows.Forms;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using WinApp.Editors;
using WinApp.Editors.Controls;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.Editors.Forms;

namespace MelriRel.HL7Connector.Forms
{
    /// <summary>
    /// A grid of the connection's OBR-4 values, limited to conditions without a FileID; the
    /// connection itself is submitted by the caller.
    /// </summary>
    public class HL7TextLabConditionDialog : OKCancelFixedDialog
    {
        protected readonly IDataContextWrapper _dc;
        protected readonly HL7Connection _connection;
        /// <summary>
        /// This is a separate set built from a list, so rows added or deleted in the grid change
        /// the connection only when DoSave runs.
        /// </summary>
        protected EntitySet<HL7ConnectionTextLabCondition> _conditions;
        protected readonly BaseGrid grdMain = new BaseGrid { Dock = DockStyle.Fill };
        protected readonly BaseGridView grvMain = new BaseGridView();

        public HL7TextLabConditionDialog(IDataContextWrapper dc, HL7Connection connection)
        {
            _dc = dc;
            _connection = connection;
            Text = "Text Lab Conditions (OBR-4)";
            Size = new System.Drawing.Size(480, 360);
            grdMain.MainView = grvMain;
            grvMain.GridControl = grdMain;
            grvMain.Columns.AddVisible("Value", "OBR-4");
            Controls.Add(grdMain);
            grdMain.BringToFront();
        }

        protected override void DoLoadData()
        {
            base.DoLoadData();
            _conditions = _connection.TextLabConditions.Where(x => x.FileID == null).ToList().ToEntitySet();
            grdMain.DataSource = _conditions;
        }

        protected override bool DoValidation(out string errorText)
        {
            // PostEditor commits the cell still being edited, so its value is part of the
            // validation.
            grvMain.PostEditor();
            foreach (var condition in _conditions)
            {
                // Validation stops at the first invalid condition, and that condition's message is
                // shown.
                var ms = condition.Validate(_dc);
                if (!ms.IsValid)
                {
                    errorText = ms.GetErrorMessage();
                    return false;
                }
            }
            return base.DoValidation(out errorText);
        }

        // Conditions added in the grid join the connection, removed ones leave it; the caller submits.
        protected override OperationResult DoSave(object data = null)
        {
            // Every row has a null FileID, and an empty set also yields null, so removals in the
            // next step are limited to conditions without a FileID.
            var fileID = _conditions.Select(x => x.FileID).FirstOrDefault();
            // ToList takes a snapshot first, because removing items while enumerating the same
            // collection would fail.
            foreach (var removed in _connection.TextLabConditions.Where(x => x.FileID == fileID && !_conditions.Contains(x)).ToList())
                _connection.TextLabConditions.Remove(removed);
            // Rows added in the grid have no connection yet, and setting it links them to this
            // connection.
            foreach (var condition in _conditions.Where(x => x.Connection != _connection).ToList())
                condition.Connection = _connection;
            return OperationResult.Success;
        }
    }
}
