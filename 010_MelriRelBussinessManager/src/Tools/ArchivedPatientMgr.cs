using System;
using MelriRel.DataAccess.Accessor.Tools;

namespace MelriRel.BussinessManager.Tools
{
    /// <summary>
    /// Thin pass-through to ArchivedPatientDAO.
    /// </summary>
    public static class ArchivedPatientMgr
    {
        /// <summary>
        /// Archiveds the patient.
        /// </summary>
        /// <param name="patientID">The patient identifier.</param>
        /// <param name="patientCodeID">The patient code identifier.</param>
        /// <param name="patientTypeID">The patient type identifier.</param>
        /// <param name="isArchiving">if set to <c>true</c> [is archiving].</param>
        /// <returns>System.Int32.</returns>
        public static int ArchivedPatient(int? patientID, int? patientCodeID, int? patientTypeID, bool isArchiving)
        {
            // Arguments, including nulls and the isArchiving flag, are forwarded unchanged, and
            // the DAO's integer result is returned as is.
            return ArchivedPatientDAO.ArchivedPatient(patientID, patientCodeID, patientTypeID,
                isArchiving);
        }
    }
}
