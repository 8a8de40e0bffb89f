/*
 * Carries a validation result for a database of a given backup type; handlers change Result, which
 * stays Valid unless one does.
 */
using System;
using DevExpress.XtraEditors.Repository;
using WinApp.Enums;

namespace WinApp.Editors.Controls
{
    public class ValidateDatabaseArgs : EventArgs
    {
        private DatabaseBackupTypes _databseBackupType;

        public ValidateDatabaseArgs(DatabaseBackupTypes databseBackupType)
        {
            this._databseBackupType = databseBackupType;
            // Valid is the default, so validation passes unless a handler sets another result.
            Result = ValidateDatabaseResultType.Valid;
        }

        public ValidateDatabaseResultType Result { get; set; }
    }
}
