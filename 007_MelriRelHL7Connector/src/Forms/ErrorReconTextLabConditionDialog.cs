/*
 * Dialog for editing the text lab conditions of one file during error reconciliation, built on the
 * base HL7 text lab condition grid. The constructor stores the file and its ID. DoLoadData runs
 * the base load, has OBR4 create the conditions for that file, and then binds the grid to only
 * those connection conditions whose FileID matches. Rows added in the grid get the same file ID
 * and connection, so they match that filter.
 */
using System;

using System.Linq;

using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.HL7;

using WinApp.DataHelpers;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.Editors.Forms;

namespace MelriRel.HL7Connector.Forms
{
    public class ErrorReconTextLabConditionDialog : HL7TextLabConditionDialog
    {
        #region Member Variables

        private readonly string _file;
        private readonly Guid _fileID;

        #endregion

        #region Member Properties

        #endregion

        #region Constructors

        public ErrorReconTextLabConditionDialog(IDataContextWrapper dc, HL7Connection connection, string file, Guid fileID)
            : base(dc, connection)
        {
            _file = file;
            _fileID = fileID;

            // New rows need the file ID held by this class, so the handler is attached here.
            grvMain.InitNewRow += grvMain_InitNewRow;
        }

        #endregion

        #region Init

        #endregion

        #region Data Methods

        protected override void DoLoadData()
        {
            base.DoLoadData();

            // Creation must run before the query below so that the conditions generated for this
            // file appear in the filtered list.
            OBR4.CreateErrorReconTextLabConditions(_connection, _file, _fileID);
            // ToList takes the matching conditions before wrapping them for binding, and
            // conditions of other files are left out of the grid.
            _conditions = _connection.TextLabConditions.Where(x => x.FileID == _fileID).ToList().ToEntitySet();
            grdMain.DataSource = _conditions;
        }

        private void grvMain_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            HL7ConnectionTextLabCondition textLabCondition = grvMain.GetRow(e.RowHandle) as HL7ConnectionTextLabCondition;

            // If the row is null or of another type, nothing is set.
            if (textLabCondition != null)
            {
                textLabCondition.FileID = _fileID;
                textLabCondition.Connection = _connection;
            }
        }

        #endregion
    }
}
