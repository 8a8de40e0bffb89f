// LINQ to SQL context of the practice database: 015's GMDataContext (audited through Doddle) with MelriRel's tables.
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Reflection;
using WinApp.GeneralModules.DataAccess;
using WinApp.DataAccess.Connection;

namespace MelriRel.DataAccess
{
    [Database(Name = "BraririaDev")]
    public partial class MelriRelDataContext : GMDataContext
    {
        // One mapping source for every context, so the mapping model is built once (see TableHelper).
        public static readonly MappingSource SharedMappingSource = new AttributeMappingSource();

        public MelriRelDataContext()
            : this(ConfigHelper.ConnString, false)
        {
        }

        public MelriRelDataContext(bool isAudit)
            : this(ConfigHelper.ConnString, isAudit)
        {
        }

        public MelriRelDataContext(string connectionString, bool isAudit)
            : base(connectionString, SharedMappingSource)
        {
            IsToAudit = isAudit;
        }

        // Inside a TransactionScope the connection stays open until the transaction ends: Mono's SqlClient cannot
        // commit a transaction whose connection was closed and reopened within it.
        public override void SubmitChanges(ConflictMode failureMode)
        {
            var ambient = System.Transactions.Transaction.Current;
            if (ambient != null && Connection.State == System.Data.ConnectionState.Closed)
            {
                Connection.Open();
                ambient.TransactionCompleted += (s, e) => Connection.Close();
            }
            base.SubmitChanges(failureMode);
        }

        // Links the audit record of a note save to the note's editing session.
        [Function(Name = "dbo.spAuditPatientNote")]
        public int spAuditPatientNote([Parameter(Name = "Session", DbType = "UniqueIdentifier")] Guid? session, [Parameter(Name = "AuditRecordID", DbType = "Int")] int? auditRecordID)
        {
            IExecuteResult result = ExecuteMethodCall(this, (MethodInfo)MethodBase.GetCurrentMethod(), session, auditRecordID);
            return (int)result.ReturnValue;
        }
    }
}
