// The note editor's insertable items: fixed fields ({Age}), scope commands (<InsertVital>...</InsertVital>), note codes.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using MelriRel.DataAccess;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.FieldIDs;

namespace MelriRel.BussinessManager.PatientNotes.FieldCommandExecutors
{
    public class FieldCommandExecutorCollection : List<FieldCommandExecutor>
    {
        public FieldCommandExecutorCollection(PatientFieldData patientFieldData)
        {
            PatientFieldData = patientFieldData;
        }

        public FieldCommandExecutorCollection(IEnumerable<FieldCommandExecutor> executors, PatientFieldData patientFieldData)
            : base(executors)
        {
            PatientFieldData = patientFieldData;
        }

        public PatientFieldData PatientFieldData { get; }

        // The fixed note fields, one executor each, that scope commands list between their markers.
        public static FieldCommandExecutorCollection GetScopeCommandExecutors(int patientID)
        {
            // One read-only shortcut list is built here and shared by every executor, so it is not
            // rebuilt for each field. The data context and PatientFieldData are null for these
            // executors.
            var shortcuts = FieldID.GetNoteFieldIDs().Select(x => new NoteMacroShortcutWrapper(x, NoteMacroShortcutType.Fixed)).ToList().AsReadOnly();
            return new FieldCommandExecutorCollection(shortcuts.Select(x => new FixedFieldCommandExecutor(x.FieldID, shortcuts, null, patientID)), null);
        }
    }

    public abstract class FixedFieldCommandExecutorBase : FieldCommandExecutor
    {
        protected FixedFieldCommandExecutorBase(FieldID fieldID, ReadOnlyCollection<NoteMacroShortcutWrapper> shortcuts, IDataContextWrapper dc, int patientID)
            : base(dc, patientID)
        {
            FieldID = fieldID;
            Shortcuts = shortcuts;
        }

        public FieldID FieldID { get; }

        protected ReadOnlyCollection<NoteMacroShortcutWrapper> Shortcuts { get; }

        public override string Keys => FieldID.FieldName;

        public override FieldGroupID GroupID => FieldID.Group;

        // Writes the field's macro ({Age}) at the caret, after the word before it when deleteWords is set.
        protected static DocumentRange InsertCore(RichEditControl richEdit, IDataContextWrapper dc, FieldID fieldID, bool deleteWords)
        {
            if (deleteWords)
            {
                // The word before the caret is deleted first, so the caret read below already
                // reflects the deletion and the macro takes the word's place.
                new Commands.DeletePreWordCommand(richEdit).Execute();
            }
            var doc = richEdit.Document;
            var range = doc.InsertText(doc.CaretPosition, "{" + fieldID.FieldName + "}");
            // The caret moves past the macro so typing continues after it rather than inside it.
            doc.CaretPosition = range.End;
            return range;
        }
    }

    public class FixedFieldCommandExecutor : FixedFieldCommandExecutorBase
    {
        public FixedFieldCommandExecutor(FieldID fieldID, ReadOnlyCollection<NoteMacroShortcutWrapper> shortcuts, IDataContextWrapper dc, int patientID)
            : base(fieldID, shortcuts, dc, patientID)
        {
        }

        public override DocumentRange Insert(RichEditControl richEdit)
        {
            return InsertCore(richEdit, Dc, FieldID, false);
        }

        public override DocumentRange InsertParaQuickWord(RichEditControl richEdit)
        {
            return InsertCore(richEdit, Dc, FieldID, true);
        }
    }

    internal abstract class CustomFieldCommandExecutorBuilder : FieldCommandExecutorBuilder
    {
        protected CustomFieldCommandExecutorBuilder(PatientFieldData patientFieldData, IDataContextWrapper dc, int patientID)
            : base(patientFieldData, dc, patientID)
        {
        }

        // The custom tab owner type of a field group's custom fields (order custom fields sit on order tabs).
        protected static CustomFieldEntityType GetCustomEntityType(FieldGroupID group)
        {
            // Every group other than OrderCustomField maps to Patient.
            return group.ID == FieldGroupID.OrderCustomField.ID ? CustomFieldEntityType.Order : CustomFieldEntityType.Patient;
        }
    }

    // <InsertX>{Field}...</InsertX>: reads the newest record of the group into the note.
    public class InsertScopeCommandExecutor : ScopeCommandExecutor
    {
        // Marker names of the groups, as the note grammar writes them.
        internal static readonly Dictionary<int, string> MarkerNames = new Dictionary<int, string>
        {
            { FieldGroupID.Vital.ID, "Vital" }, { FieldGroupID.PatientAllergy.ID, "Allergy" }, { FieldGroupID.PatientImmunization.ID, "Immunization" },
            { FieldGroupID.Problem.ID, "Problem" }, { FieldGroupID.PatientMedication.ID, "Medication" }, { FieldGroupID.LabResult.ID, "Lab" },
            { FieldGroupID.Smoking.ID, "Smoking" }, { FieldGroupID.DrugUse.ID, "DrugUse" }, { FieldGroupID.AlcoholUse.ID, "AlcoholUse" },
            { FieldGroupID.Exercise.ID, "Exercise" }, { FieldGroupID.Diet.ID, "Diet" }, { FieldGroupID.PastIllness.ID, "PastIllness" },
            { FieldGroupID.Order.ID, "Order" }, { FieldGroupID.PastSurgery.ID, "PastSurgery" }, { FieldGroupID.TextLab.ID, "TextLab" },
            { FieldGroupID.CC.ID, "CC" }, { FieldGroupID.CCHPI.ID, "HPI" }, { FieldGroupID.SocialHistory.ID, "SocialHistory" },
            { FieldGroupID.FamilyHistory.ID, "FamilyHistory" }, { FieldGroupID.FamilyHistoryCondition.ID, "Condition" }, { FieldGroupID.Practice.ID, "Practice" },
            { FieldGroupID.CarePlan.ID, "CarePlan" }, { FieldGroupID.CarePlanGoal.ID, "Goal" }, { FieldGroupID.CarePlanHealthConcern.ID, "HealthConcern" },
            { FieldGroupID.CarePlanTreatment.ID, "Treatment" }, { FieldGroupID.CarePlanInstruction.ID, "CarePlanInstruction" },
            { FieldGroupID.CarePlanProvider.ID, "CarePlanProvider" }, { FieldGroupID.CarePlanReferral.ID, "CarePlanReferral" },
            { FieldGroupID.ClinicalAssessment.ID, "ClinicalAssessment" }, { FieldGroupID.ClinicalEncounter.ID, "ClinicalEncounter" },
            { FieldGroupID.TeleHealth.ID, "TeleHealth" }, { FieldGroupID.NextPendingSchedule.ID, "NextPendingSchedule" }, { FieldGroupID.Amendment.ID, "Amendment" },
        };

        public InsertScopeCommandExecutor(IDataContextWrapper dc, int patientID, FieldGroupID fieldGroupID, FieldCommandExecutorCollection fields)
            : base(dc, patientID, fieldGroupID, fields)
        {
        }

        protected virtual string Prefix => "Insert";

        /// <summary>
        /// Throws KeyNotFoundException if the group has no marker name. For Vital this gives
        /// "InsertVital", and in NewScopeExecutor "NewVital".
        /// </summary>
        protected string Marker => Prefix + MarkerNames[GroupID.ID];

        public override string Keys => Marker;

        // The group's fields between the markers, then its nested scopes (a family member's conditions).
        protected virtual string FieldText(FieldID fieldID) => "{" + fieldID.FieldName + "}";

        private string Body(FieldGroupID group)
        {
            // Only fixed-field executors of this exact group are listed, joined by single spaces.
            // A group with no fields gives an empty body.
            return string.Join(" ", _fields.OfType<FixedFieldCommandExecutorBase>().Where(x => x.FieldID.Group.ID == group.ID).Select(x => FieldText(x.FieldID)));
        }

        public override string CommandContent
        {
            get
            {
                // Nested groups without a marker name are skipped, whereas the own group would
                // throw. With one nested group the result looks like "<InsertFamilyHistory>{A}
                // {B}\r\n<InsertCondition>{C}</InsertCondition></InsertFamilyHistory>\r\n".
                var nested = string.Concat(_nestedGroups.Where(x => MarkerNames.ContainsKey(x.ID))
                    .Select(x => "\r\n<" + Prefix + MarkerNames[x.ID] + ">" + Body(x) + "</" + Prefix + MarkerNames[x.ID] + ">"));
                return "<" + Marker + ">" + Body(GroupID) + nested + "</" + Marker + ">\r\n";
            }
        }

        /// <summary>
        /// Unlike CommandContent, the body sits on its own line and nested scopes are left out.
        /// </summary>
        public override string WrappedCommandContent => "<" + Marker + ">\r\n" + Body(GroupID) + "\r\n</" + Marker + ">\r\n";
    }

    // <NewX>{ Field : }...</NewX>: the user fills the values and a new record is saved with the note.
    public class NewScopeExecutor : InsertScopeCommandExecutor
    {
        public NewScopeExecutor(IDataContextWrapper dc, int patientID, FieldGroupID fieldGroupID, FieldCommandExecutorCollection fields)
            : base(dc, patientID, fieldGroupID, fields)
        {
        }

        protected override string Prefix => "New";

        /// <summary>
        /// Read-only fields yield an empty string, but Body still joins them, so they leave extra
        /// spaces between the writable fields.
        /// </summary>
        protected override string FieldText(FieldID fieldID) => fieldID.CanWrite ? "{ " + fieldID.FieldName + " : }" : string.Empty;
    }

    // A note code: its keys typed in the note expand to its expression.
    public class NoteCodeCommandExecutor : FieldCommandExecutor
    {
        private readonly NoteCodeWithoutExpression _noteCode;

        public NoteCodeCommandExecutor(IDataContextWrapper dc, int patientID, NoteCodeWithoutExpression noteCode)
            : base(dc, patientID)
        {
            _noteCode = noteCode;
        }

        public override string Keys => _noteCode.Keys;

        public override DocumentRange Insert(RichEditControl richEdit)
        {
            // The code's expression, in force under its keys, is written at the caret (RTF keeps its formatting).
            var expression = Configuration.NoteCodeMgr.GetSingleByKey(_noteCode.Keys)?.Expression ?? string.Empty;
            var doc = richEdit.Document;
            // The RTF check is a case-sensitive prefix test. Anything else is inserted as plain
            // text, RTF control words included.
            var range = expression.StartsWith(@"{\rtf") ? doc.InsertRtfText(doc.CaretPosition, expression) : doc.InsertText(doc.CaretPosition, expression);
            doc.CaretPosition = range.End;
            return range;
        }

        public override DocumentRange InsertParaQuickWord(RichEditControl richEdit)
        {
            // Unlike fixed fields, no preceding word is deleted here, so the typed keys stay in
            // front of the expansion.
            return Insert(richEdit);
        }
    }
}
