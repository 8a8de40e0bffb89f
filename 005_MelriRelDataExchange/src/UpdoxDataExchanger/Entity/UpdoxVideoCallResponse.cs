/*
 * Video call reply whose details, when present, build a PatientTeleHealth record.
 */
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;

namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    public class UpdoxVideoCallResponse : UpdoxResponse
    {
        public UpdoxVideoCallDetailResponse details { get; set; }

        public PatientTeleHealth CreatePatientTeleHealth(IDataContextWrapper dc, string updoxCallID, out int patientID)
        {
            // The out value must be set before the null-conditional call; when details is null the
            // result is null and patientID stays 0.
            patientID = 0;
            return details?.CreatePatientTeleHealth(dc, updoxCallID, out patientID);
        }
    }
}
