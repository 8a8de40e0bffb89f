/*
 * Entry points for uploading patients. UploadOnUI and UploadInService both push never-uploaded
 * patients by copying their IDs into a server-side session and sending them ten at a time. The
 * service path then sends changed patients through RcopiaChangedPatientSender, which pages its own
 * session two at a time via BatchTemplate. Single patients are sent directly by
 * TryUploadNewPatient, or in background tasks by the create, update and delete hooks.
 */
namespace MelriRel.DataExchange.DrFirstDataExchanger
{
    using DataAccess;
    using DataAccess.Accessor.DrFirstTool;
    using DataAccess.Entities;
    using DataAccess.Enums;
    using WinApp;
    using WinApp.DataAccess.Connection;
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using DataAccess.DrFirstTool;
    using WinApp.UICommon;
    using WinApp.DataHelpers;
    using System.Collections.Generic;
    using DataAccess.Accessor.Dictionaries;
    using System.Linq;
    using WinApp.Events;

    public static class PatientSenderHelper
    {
        #region Methods

        public static void UploadOnUI(Action<string> uploading, Action uploaded)
        {
            Guard.ArgumentNotNull(uploading, nameof(uploading));
            Guard.ArgumentNotNull(uploaded, nameof(uploaded));

            bool hasInvalidPatient = false;
            bool hasSend = false;
            string connectionString = ConfigHelper.ConnString;
            try
            {
                uploading?.Invoke("Sending patients....");
                hasSend = UploadNeverUploadedPatients(connectionString, ExceptionHelper.HandleCatched, out hasInvalidPatient);
            }
            finally
            {
                // These run even on an exception. In that case hasSend stays false, while
                // hasInvalidPatient keeps whatever the failed run had set, because out writes
                // reach the local directly.
                uploaded?.Invoke();
                DrFirstEventBus.Instance.Publish(BatchUploadCompletedEvent.CreateInstance(hasInvalidPatient, hasSend));
            }
        }

        public static bool TryUploadNewPatient(int patientID)
        {
            // Returns false without sending when the patient already has an entity mapping.
            // Otherwise it returns true only if the response lists exactly one valid entity ID.
            return !RcopiaEntityDAO.Any(L.Get<IDataContextWrapperFactory>().Create(true), DrFirstEntityType.Patient, patientID)
                && PatientSender.Send(ConfigHelper.ConnString, patientID.YieldList(), ExceptionHelper.HandleCatched).ResponseEntities.ValidEntityIDs.Count == 1;
        }

        public static void UploadCreated(string connectionString, Patient patient)
        {
            // Fire-and-forget, and the three hooks are identical. The caller does not wait, and an
            // exception is logged through HandleCatched, then rethrown inside the task rather than
            // to the caller.
            Task.Run(() => PatientSender.Send(connectionString, patient.ID.YieldList(), ExceptionHelper.HandleCatched));
        }

        public static void UploadUpdated(string connectionString, Patient patient)
        {
            Task.Run(() =>    PatientSender.Send(connectionString, patient.ID.YieldList(), ExceptionHelper.HandleCatched));
        }

        public static void UploadDeleted(string connectionString, Patient patient)
        {
            Task.Run(() => PatientSender.Send(connectionString, patient.ID.YieldList(), ExceptionHelper.HandleCatched));
        }

        /// <summary>
        /// The flag is tested and set under this lock, so a concurrent UploadInService call returns
        /// at once instead of waiting or running twice.
        /// </summary>
        private readonly static object s_lockUploadingInService = new object();
        private static bool s_isUploadingInService = false;

        public static void UploadInService(string connectionString, Action<Exception> logError = null)
        {
            lock (s_lockUploadingInService)
            {
                if (s_isUploadingInService)
                    return;
                s_isUploadingInService = true;
            }
            try
            {
                bool hasInvalidPatient;
                // Never-uploaded patients go first, then changed ones; the invalid-patient flag is
                // not used here.
                UploadNeverUploadedPatients(connectionString, logError, out hasInvalidPatient);
                new RcopiaChangedPatientSender(logError).Send(connectionString);
            }
            catch (Exception ex)
            {
                logError?.Invoke(ex);
                throw;
            }
            finally
            {
                // Cleared in finally so that a failed run does not block later ones.
                s_isUploadingInService = false;
            }
        }

        private class RcopiaChangedPatientSender : BatchTemplate<RcopiaChangedEntitySession>
        {
            /// <summary>
            /// Number of changed-entity session rows per page.
            /// </summary>
            private const int batchSize = 2;
            private readonly Action<Exception> _logError;

            public RcopiaChangedPatientSender(Action<Exception> logError)
            {
                _logError = logError;
            }

            protected override Guid CreateSession(string connectionString)
            {
                return L.Get<IRcopiaChangedEntityDAO>().CopyIDToSession(connectionString);
            }

            protected override void DeleteSession(string connectionString, Guid sessionID)
            {
                RcopiaChangedEntityDAO.DeleteSession(connectionString, sessionID);
            }

            protected override IList<RcopiaChangedEntitySession> GetBatch(IDataContextWrapper dc, Guid sessionID, int batchIndex)
            {
                return RcopiaChangedEntityDAO.GetSessions(dc, DrFirstEntityType.Patient, sessionID, batchIndex, batchSize);
            }

            protected override void HandleBatch(IDataContextWrapper dc, string connectionString, RcopiaChangedEntitySession session)
            {
                // Each changed entity is sent on its own, and IDs of 0 or less are skipped.
                var patientID = RcopiaChangedEntityDAO.GetPatientID(dc, session.RcopiaChangedEntityID);
                if (patientID > 0)
                    PatientSender.Send(connectionString, patientID.YieldList(), _logError);
            }
        }

        /// <summary>
        /// Inlines the same paging pattern as BatchTemplate.Send. hasSend becomes true once any
        /// batch returns a valid entity ID and then stays true. hasInvalidPatient ORs each batch's
        /// ExistsInvalidRequestDrEntities. For example, batches with 0 and then 3 valid IDs return
        /// true.
        /// </summary>
        private static bool UploadNeverUploadedPatients(string connectionString, Action<Exception> logError, out bool hasInvalidPatient)
        {
            int batchIndex = 1;
            var sessionID = Guid.Empty;
            var dao = L.Get<IRcopiaEntityDAO>();
            bool hasSend = false;
            hasInvalidPatient = false;
            try
            {
                sessionID = dao.CopyNeverUploadedPatientIDToSession(connectionString);
                while (true)
                {
                    using (var dc = L.Get<IDataContextWrapperFactory>().Create(connectionString, false))
                    {
                        const int batchSize = 10;
                        var sessions = RcopiaEntityDAO.GetSessions(dc, sessionID, batchIndex, batchSize);
                        if (sessions.Count == 0)
                            break;

                        batchIndex++;
                        var patientIds = sessions.Select(x => x.PatientID).ToList();
                        var result = PatientSender.Send(connectionString, patientIds, logError);
                        hasSend = hasSend || result.ResponseEntities.ValidEntityIDs.Count > 0;
                        hasInvalidPatient = hasInvalidPatient || result.ExistsInvalidRequestDrEntities;
                        // The fixed half-second pause happens inside the using block, so the
                        // paging context stays open during it.
                        Thread.Sleep(500);
                    }
                }
            }
            finally
            {
                // Runs even on failure; sessionID is Guid.Empty if the copy step threw.
                dao.DeleteNeverUploadedPatientSession(connectionString, sessionID);
            }
            return hasSend;
        }
        #endregion Methods
    }
}
