/*
 * Builds the field-executor collection of "new scope" commands for a patient, taking the executors
 * from ScopeCommandExecutor.GetNewScopeCommandExecutors and wrapping them with the shared patient
 * field data.
 */
using MelriRel.DataAccess;
using MelriRel.DataAccess.FieldIDs;
using MelriRel.DataAccess.Entities;
using DevExpress.XtraRichEdit;
using WinApp.Editors.DXUtil.Extensions;
using MelriRel.BussinessManager.PatientNotes.Commands;
using DevExpress.XtraRichEdit.API.Native;
using WinApp.DataHelpers;

namespace MelriRel.BussinessManager.PatientNotes.FieldCommandExecutors
{
	internal class NewScopeCommandExecutorBuilder : FieldCommandExecutorBuilder
	{
		public NewScopeCommandExecutorBuilder(PatientFieldData patientFieldData, IDataContextWrapper dc, int patientID)
			: base(patientFieldData, dc, patientID)
		{
		}

		protected sealed override FieldCommandExecutorCollection CreateFieldCommandExecutors()
		{
			var objects = new FieldCommandExecutorCollection(_patientFieldData);
			// The list already leaves out the TeleHealth and NextPendingSchedule groups.
			foreach (ScopeCommandExecutor executor in ScopeCommandExecutor.GetNewScopeCommandExecutors(Dc, PatientID))
			{
				objects.Add(executor);
			}
			return objects;
		}
	}
}
