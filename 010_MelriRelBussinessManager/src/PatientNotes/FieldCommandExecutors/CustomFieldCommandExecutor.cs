/*
 * Represents a custom tab field as a field command executor. Keys is the custom field's name, and
 * GroupName and GroupID come straight from the field group passed to the constructor. Insert
 * returns null without touching the editor, and InsertParaQuickWord throws NotSupportedException,
 * so callers get no inserted range from this type.
 */
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using System;
using MelriRel.DataAccess;
using MelriRel.DataAccess.FieldIDs;
using WinApp.GeneralModules.DataAccess.BizEntities;

namespace MelriRel.BussinessManager.PatientNotes.FieldCommandExecutors
{
    public class CustomFieldCommandExecutor : FieldCommandExecutor
    {
        private readonly FieldGroupID _fieldGroupID;
        private readonly SlimCustomTabField _customTabField;
        public CustomFieldCommandExecutor(IDataContextWrapper dc, int patientID,
            SlimCustomTabField customTabField, FieldGroupID fieldGroupID) : base(dc, patientID)
        {
            _customTabField = customTabField;
            _fieldGroupID = fieldGroupID;
        }

        public override DocumentRange InsertParaQuickWord(RichEditControl richEdit)
        {
            throw new NotSupportedException();
        }

        public override string Keys => _customTabField.Name;

        /// <summary>
        /// Uses the stored group's name directly instead of the base class's lookup in
        /// NoteMacroGroupsWithoutUserDefined.
        /// </summary>
        public override string GroupName => _fieldGroupID.Name;

        public override DocumentRange Insert(RichEditControl richEdit)
        {
            return null;
        }

        public override FieldGroupID GroupID => _fieldGroupID;
    }
}
