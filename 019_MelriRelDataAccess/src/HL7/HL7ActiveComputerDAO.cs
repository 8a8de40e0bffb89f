// Records which computer runs the practice's HL7 connector (one row per computer name).
using System;
using System.Linq;
using WinApp;
using WinApp.UICommon;

namespace MelriRel.DataAccess.Accessor.HL7
{
    /// <summary>
    /// Each method opens and disposes its own context from the given connection string. Rows are
    /// identified by Environment.MachineName, so each call acts on the local computer's row only.
    /// </summary>
    public static class HL7ActiveComputerDAO
    {
        public static void SaveOrUpdate(string connectionString, string hl7ConnectorVersion)
        {
            using (var dc = L.Get<IDataContextWrapperFactory>().Create(connectionString))
            {
                // If several rows carry this machine name, only the first one returned is updated.
                var entity = dc.GetEntities<HL7ActiveComputer>().FirstOrDefault(x => x.ComputerName == Environment.MachineName);
                if (entity == null)
                {
                    entity = new HL7ActiveComputer { ComputerName = Environment.MachineName };
                    dc.InsertOnSubmit(entity);
                }
                entity.HL7ConnectorVersion = hl7ConnectorVersion;
                // Uses local time. GetSingle orders by this column, so the latest call here makes
                // this computer the one GetSingle returns.
                entity.ModifiedDate = DateTime.Now;
                dc.SubmitChanges(false);
            }
        }

        public static void Delete(string connectionString)
        {
            using (var dc = L.Get<IDataContextWrapperFactory>().Create(connectionString))
            {
                // The matches are materialised with ToList before deletes are queued. Every row
                // with this machine name is removed; when there are none, the submit runs with
                // nothing to do.
                foreach (var entity in dc.GetEntities<HL7ActiveComputer>().Where(x => x.ComputerName == Environment.MachineName).ToList())
                {
                    dc.DeleteOnSubmit(entity);
                }
                dc.SubmitChanges(false);
            }
        }

        // The computer that reported last.
        public static HL7ActiveComputer GetSingle(string connectionString)
        {
            using (var dc = L.Get<IDataContextWrapperFactory>().Create(connectionString))
            {
                // The entity outlives the disposed context. It has no associations, so nothing is
                // left to load lazily. Returns null when the table is empty.
                return dc.GetEntities<HL7ActiveComputer>().OrderByDescending(x => x.ModifiedDate).FirstOrDefault();
            }
        }
    }
}
