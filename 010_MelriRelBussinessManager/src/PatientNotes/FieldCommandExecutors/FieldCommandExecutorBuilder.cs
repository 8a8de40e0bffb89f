/*
 * Base for builders that produce field command executors from patient field data. It stores the
 * data, data context and patient ID for subclasses. AddCommandExecutors appends whatever the
 * subclass's CreateFieldCommandExecutors returns to a collection supplied by the caller.
 */
namespace MelriRel.BussinessManager.PatientNotes.FieldCommandExecutors
{
    using MelriRel.DataAccess;

    internal abstract class FieldCommandExecutorBuilder
    {
        protected readonly PatientFieldData _patientFieldData;
        protected IDataContextWrapper Dc { get; private set; }

        protected int PatientID { get; private set; }

        protected abstract FieldCommandExecutorCollection CreateFieldCommandExecutors();

        protected FieldCommandExecutorBuilder(PatientFieldData patientFieldData,IDataContextWrapper dc, int patientID)
        {
            _patientFieldData = patientFieldData;
            Dc = dc;
            PatientID = patientID;
        }

        public void AddCommandExecutors(FieldCommandExecutorCollection fields)
        {
            fields.AddRange(CreateFieldCommandExecutors());
        }
    }
}
