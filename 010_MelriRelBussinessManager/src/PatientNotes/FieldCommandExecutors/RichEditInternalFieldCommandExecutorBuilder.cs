/*
 * Builds executors for the embedded system fields, using the base builder's fixed-shortcut lookup
 * for the EmbededSystem group. Each executor shares the note macro shortcuts from the patient
 * field data.
 */
using System.Collections.Generic;
using MelriRel.DataAccess;
using MelriRel.DataAccess.FieldIDs;
using MelriRel.DataAccess.BizEntities;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.DataAccess.Entities;
using WinApp.DataHelpers;
using MelriRel.BussinessManager.Configuration;

namespace MelriRel.BussinessManager.PatientNotes.FieldCommandExecutors
{
	internal class RichEditInternalFieldCommandExecutorBuilder : BaseFixedFieldCommandExecutorBuilder
	{
		public RichEditInternalFieldCommandExecutorBuilder(PatientFieldData patientFieldData, IDataContextWrapper dc, int patientID)
			: base(patientFieldData, dc, patientID)
		{
		}

		protected override FieldCommandExecutorCollection CreateFieldCommandExecutors()
		{
			return GetFieldCommandExecutors(FieldGroupID.EmbededSystem, GetFixShortcuts());
		}

		protected override FixedFieldCommandExecutorBase CreateFieldCommandExecutor(FieldID fieldID, IDataContextWrapper dc, int patientID)
		{
			// AsReadOnly wraps the shared shortcut list rather than copying it, so every executor
			// sees the same list.
			return new RichEditInternalFieldCommandExecutor(fieldID, _patientFieldData.NoteMacroShortcuts.AsReadOnly(), dc, patientID);
		}
	}
}
