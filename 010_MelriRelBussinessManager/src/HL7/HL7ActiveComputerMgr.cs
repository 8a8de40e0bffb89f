/*
 * Saves, updates or deletes the HL7 active-computer record through the data accessor, but only
 * after a connection test on the given connection string passes. Reads go straight to the accessor
 * without that test.
 */
using MelriRel.DataAccess.Accessor.HL7;
using WinApp.DataAccess.Connection;

namespace MelriRel.BussinessManager.HL7
{
    public static class HL7ActiveComputerMgr
    {
        public static void SaveOrUpdate(string connectionString, string hl7ConnectorVersion)
        {
            // A failed test ends the call silently, so the caller gets no signal that nothing was
            // written.
            if(!new DbConnectionExt(connectionString).TestConnection(false, 15))
            {
                return;
            }
            HL7ActiveComputerDAO.SaveOrUpdate(connectionString, hl7ConnectorVersion);
        }

        public static void Delete(string connectionString)
        {
            if (!new DbConnectionExt(connectionString).TestConnection(false, 15))
            {
                return;
            }
            HL7ActiveComputerDAO.Delete(connectionString);
        }

        public static DataAccess.HL7ActiveComputer GetSingle(string connectionString)
        {
            return HL7ActiveComputerDAO.GetSingle(connectionString);
        }
    }
}
