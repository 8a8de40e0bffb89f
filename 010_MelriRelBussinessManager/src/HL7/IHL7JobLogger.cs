/*
 * Logging contract for an HL7 import job. LogStart and LogEnd bracket a run. Practice connection
 * results, archiving, errors, patient matching, validation state and exceptions each get their own
 * entry, and several entries are tagged with the connection name.
 */
using System;

using MelriRel.DataAccess.Entities;
using WinApp.DataHelpers;

namespace MelriRel.BussinessManager.HL7
{
    public interface IHL7JobLogger
    {
        /// <summary>
        /// Takes the file itself, because no connection is defined whose name could tag the entry.
        /// </summary>
        void LogNoneConnectionDefined(IHL7File hl7FilePath);

        void LogEmptyMatchedPatient(string oldPath, string hl7ConnectionName);

        void LogArchive(string oldPath, string archiveDirectory, string hl7ConnectionName);

        void Log(string text, string hl7ConnectionName);

        void LogError(string oldPath, string errorDirectory, string errorMessage, string hl7ConnectionName);

        void LogMatchedEntities(MatchedPatient matchedEntity, HL7Connection connection, bool returnIfNonePatientMatched);

        void LogModelState(ModelStateDictionary modelState, string hl7ConnectionName);

        void LogIfConnectToPracticeFailed();

        void LogIfConnectToPracticeSuccessful();

        void LogEnd();

        void LogStart();

        void LogException(Exception ex);
    }
}
