// Wraps a MelriRelDataContext for callers; table sets are added per area in partial files.
using System;
using WinApp.GeneralModules.DataAccess;

namespace MelriRel.DataAccess
{
    public partial class DataContextWrapper : GMDataContextWrapper, IDataContextWrapper
    {
        /// <summary>
        /// Uses the configured connection string with auditing off, through MelriRelDataContext's
        /// own defaults.
        /// </summary>
        public DataContextWrapper()
            : this(new MelriRelDataContext())
        {
        }

        public DataContextWrapper(bool isAudit)
            : this(new MelriRelDataContext(isAudit))
        {
        }

        /// <summary>
        /// Every constructor ends here, handing the context to the base, which keeps it in _dc.
        /// </summary>
        public DataContextWrapper(MelriRelDataContext dc)
            : base(dc)
        {
        }

        /// <summary>
        /// The cast holds because each constructor above passes a MelriRelDataContext.
        /// </summary>
        public MelriRelDataContext DataContext => (MelriRelDataContext)_dc;

        public int spAuditPatientNote(Guid? session, int? auditRecordID)
        {
            return DataContext.spAuditPatientNote(session, auditRecordID);
        }
    }
}
