// Data access contract of the practice database; each area adds its table sets in its own partial file.
// It extends 015's IGMDataContextWrapper (callers cast to it): 015's tables and entities (Multimedia, Schedule, CustomFieldData, ...) are not redefined here.
using System;
using WinApp.GeneralModules.DataAccess;

namespace MelriRel.DataAccess
{
    public partial interface IDataContextWrapper : IGMDataContextWrapper
    {
        MelriRelDataContext DataContext { get; }

        int spAuditPatientNote(Guid? session, int? auditRecordID);
    }

    public interface IDataContextWrapperFactory
    {
        IDataContextWrapper Create();

        IDataContextWrapper Create(bool isAudit);

        IDataContextWrapper Create(string connectionString, bool isAudit = false);
    }
}
