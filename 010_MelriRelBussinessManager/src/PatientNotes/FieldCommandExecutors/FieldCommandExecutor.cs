/*
 * Abstract base for commands that insert a field into a DevExpress RichEditControl and return the
 * inserted DocumentRange. It keeps the data context and patient ID given at construction for
 * subclasses. A patient ID of zero or less marks a template, and GroupName defaults to a lookup of
 * GroupID among the note macro groups without user-defined ones.
 */
using System.Linq;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using MelriRel.DataAccess;
using MelriRel.DataAccess.BizEntities;

namespace MelriRel.BussinessManager.PatientNotes.FieldCommandExecutors
{
    using MelriRel.DataAccess.FieldIDs;

    [System.Diagnostics.DebuggerDisplay("Type={GetType().Name}, Keys={Keys}, GroupName={GroupName}")]
    public abstract class FieldCommandExecutor
    {
        public abstract DocumentRange Insert(RichEditControl richEdit);

        public abstract DocumentRange InsertParaQuickWord(RichEditControl richEdit);

        public abstract string Keys { get; }

        public virtual string GroupName { get
            {
                var group = NoteMacroGroup.NoteMacroGroupsWithoutUserDefined.
                    FirstOrDefault(c => c.FieldGroupID == GroupID);
                // With no group whose FieldGroupID matches, the name is an empty string rather
                // than null.
                if (group != null)
                    return group.Name;
                return string.Empty;
            } }

        /// <summary>
        /// Get-only and never assigned here, so it keeps its default value unless a subclass
        /// overrides it.
        /// </summary>
        public virtual FieldGroupID GroupID { get; }

        /// <summary>
        /// For example, a PatientID of 0 or -1 counts as a template, while 42 does not.
        /// </summary>
        public bool IsTemplate => PatientID <= 0;

        protected IDataContextWrapper Dc { get; private set; }

        protected int PatientID { get; private set; }

        protected FieldCommandExecutor(IDataContextWrapper dc, int patientID)
        {
            Dc = dc;
            PatientID = patientID;
        }
    }
}
