/*
 * Builds one note-code executor for each note code that NoteCodeMgr returns for the data context,
 * all bound to the same patient.
 */
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess;
using MelriRel.BussinessManager.Configuration;

namespace MelriRel.BussinessManager.PatientNotes.FieldCommandExecutors
{
	internal sealed class NoteCodeCommandExecutorBuilder : FieldCommandExecutorBuilder
	{
		public NoteCodeCommandExecutorBuilder(PatientFieldData patientFieldData, IDataContextWrapper dc, int patientID)
			: base(patientFieldData, dc, patientID)
		{
		}

		protected override FieldCommandExecutorCollection CreateFieldCommandExecutors()
		{
			var objects = new FieldCommandExecutorCollection(_patientFieldData);
			foreach (NoteCodeWithoutExpression noteCode in NoteCodeMgr.GetList(Dc))
			{
				// The list keeps the order in which the note codes were returned; an empty list
				// gives an empty collection.
				FieldCommandExecutor executor = new NoteCodeCommandExecutor(Dc, PatientID, noteCode);
				objects.Add(executor);
			}
			return objects;
		}
	}
}
