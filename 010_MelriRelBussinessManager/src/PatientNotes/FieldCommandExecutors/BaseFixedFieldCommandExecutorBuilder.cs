/*
 * Builds field command executors for fixed macro shortcuts. GetFixShortcuts keeps only the
 * patient's note macro shortcuts whose type is Fixed. GetFieldCommandExecutors then narrows those
 * to one field group and asks the subclass's CreateFieldCommandExecutor for one executor per
 * shortcut, passing the data context and patient ID held by the base builder. The executors are
 * returned in a collection together with the patient field data.
 */
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.FieldIDs;

namespace MelriRel.BussinessManager.PatientNotes.FieldCommandExecutors
{
    internal abstract class BaseFixedFieldCommandExecutorBuilder : FieldCommandExecutorBuilder
    {
        protected abstract FixedFieldCommandExecutorBase CreateFieldCommandExecutor(FieldID fieldID, IDataContextWrapper dc, int patientID);

        protected BaseFixedFieldCommandExecutorBuilder(PatientFieldData patientFieldData, IDataContextWrapper dc, int patientID) : 
            base(patientFieldData, dc, patientID)
        {
        }

        protected IList<NoteMacroShortcutWrapper> GetFixShortcuts()
        {
            return _patientFieldData.NoteMacroShortcuts.Where(c => c.ShortcutType == NoteMacroShortcutType.Fixed).ToList();
        }

        protected FieldCommandExecutorCollection GetFieldCommandExecutors(FieldGroupID fieldGroupID, IList<NoteMacroShortcutWrapper> fixShortcuts)
        {
            // Groups are matched by their numeric ID, so distinct group objects with equal IDs
            // still match.
            var macros = fixShortcuts.Where(c => c.FieldGroup.ID == fieldGroupID.ID).ToList();
            IList<FieldCommandExecutor> fieldCommandExecutors = new List<FieldCommandExecutor>();
            // Executors keep the order of the matching shortcuts, and a group with no shortcuts
            // yields an empty collection.
            foreach (var macro in macros)
            {
                fieldCommandExecutors.Add(CreateFieldCommandExecutor(macro.FieldID, Dc, PatientID));
            }

            return new FieldCommandExecutorCollection(fieldCommandExecutors, _patientFieldData);
        }
    }
}
