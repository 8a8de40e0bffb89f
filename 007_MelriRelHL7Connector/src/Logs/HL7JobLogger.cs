/*
 * Records the progress of one import or export job in log files chosen by database and connection.
 * The importing flag, fixed at construction, sets the wording of the start and end messages and
 * decides whether LogCore routes entries to the import log or the export log. The database name
 * comes from the connection string. Most methods build one sentence and pass it to LogCore with
 * either a connection name or an empty string. LoggerConfig then maps these to a per-connection
 * file or a database-wide file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using MelriRel.BussinessManager.HL7;
using MelriRel.DataAccess.Entities;
using WinApp.DataAccess;
using WinApp.DataHelpers;


namespace MelriRel.HL7Connector.Logs {
    public class HL7JobLogger : IHL7JobLogger {
        /// <summary>
        /// Passed by LoggerConfig to the program-data directory helper as the folder that holds
        /// every log file.
        /// </summary>
        public const string HL7Logs = "HL7Logs";
        private readonly bool _importing;
        private readonly string _databaseName = string.Empty;

        public HL7JobLogger(bool importing, string practiceConnectionString) {
            _importing = importing;
            _databaseName = DBHelper.GetDatabaseName(practiceConnectionString);
        }

        /// <summary>
        /// Logged with an empty connection name, so it lands in the database-wide file rather than
        /// a connection's file.
        /// </summary>
        public void LogStart() {
            LogCore("Begin to " + (_importing ? "import into database " : "export database ") + _databaseName, string.Empty);
        }

        /// <summary>
        /// Null is ignored; otherwise the message and the stack trace are written as one multi-line
        /// entry.
        /// </summary>
        public void LogException(Exception ex) {
            if (ex == null) {
                return;
            }
            var sb = new StringBuilder();
            sb.AppendLine(ex.Message);
            sb.AppendLine(ex.StackTrace);
            LogCore(sb.ToString(), string.Empty);
        }

        public void LogEnd() {
            LogCore("Finish " + (_importing ? "importing into database " : "exporting database ") + _databaseName, string.Empty);
        }

        public void LogIfConnectToPracticeFailed() {
            string text = string.Format("Trying to get connections of database {0}, but failed.", _databaseName);
            LogCore(text, string.Empty);
        }

        public void LogArchive(string oldPath, string archiveDirectory, string hl7ConnectionName) {
            string text = string.Format("{0} was imported successfully, it was moved to {1}.", oldPath, archiveDirectory);
            LogCore(text, hl7ConnectionName);
        }

        public void LogEmptyMatchedPatient(string hl7File, string hl7ConnectionName) {
            string text = string.Format("No patient was matched. {0}", Path.GetFileName(hl7File));
            LogCore(text, hl7ConnectionName);
        }

        /// <summary>
        /// Reads Version and EventType from the file's MessageType, so both the file and its
        /// MessageType must be non-null.
        /// </summary>
        public void LogNoneConnectionDefined(IHL7File hl7FilePath) {
            string text = string.Format("No connection was found by Version[{0}] and EventType[{1}] when importing file {2}", hl7FilePath.MessageType.Version, hl7FilePath.MessageType.EventType, hl7FilePath.OriginPath);
            LogCore(text, string.Empty);
        }

        public void Log(string text, string hl7ConnectionName) {
            LogCore(text, hl7ConnectionName);
        }

        public void LogError(string oldPath, string errorDirectory, string errorMessage, string hl7ConnectionName) {
            // The error message is appended after formatting instead of being passed as a
            // placeholder, so string.Format never interprets braces inside it.
            string text = string.Format("{0} was imported failed, it was moved to {1}. Error Message:", oldPath, errorDirectory) + errorMessage;
            LogCore(text, hl7ConnectionName);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public void LogModelState(ModelStateDictionary modelState, string hl7ConnectionName) {
            if (modelState == null) {
                return;
            }
            List<ModelError> cannotIngoredErrors = GetCannotIngoredErrors(modelState);
            if (GetCannotIngoredErrors(modelState).Count == 0) {
                return;
            }
            StringBuilder sb = new StringBuilder();
            foreach (var modelError in cannotIngoredErrors) {
                sb.AppendLine(modelError.Exception.Message);
            }
            Log(sb.ToString(), hl7ConnectionName);
        }

        /// <summary>
        /// Builds one entry from the matched patient and provider names, each in brackets and
        /// comma-joined. For example, patients A and B give "Matched patients are: [A],[B]". The
        /// matched entity must be non-null, while a null connection logs with a null connection
        /// name.
        /// </summary>
        public void LogMatchedEntities(MatchedPatient matchedEntity, HL7Connection connection, bool returnIfNonePatientMatched) {
            StringBuilder sb = new StringBuilder();
            if (!returnIfNonePatientMatched) {
                sb.Append("returnIfNonePatientMatched is false.");
            }

            if (matchedEntity.Patients.Count == 0) {
                sb.Append("No patient is matched.");
            } else {
                sb.Append("Matched patients are: ");
                sb.Append(string.Join(",", matchedEntity.Patients.Select(x => "[" + x.Name + "]").ToArray()));
            }
            if (matchedEntity.Providers.Count == 0) {
                sb.AppendLine("No provider is matched.");
            } else {
                sb.AppendLine("Matched providers are: ");
                sb.Append(string.Join(",", matchedEntity.Providers.Select(x => "[" + x.Name + "]").ToArray()));
            }
            LogCore(sb.ToString(), connection == null ? null : connection.Name);
        }
        public void LogIfConnectToPracticeSuccessful() {
            string text = string.Format("connect to database {0} successfully.", _databaseName);
            LogCore(text, string.Empty);
        }

        /// <summary>
        /// Flattens the errors of every model state entry and keeps those whose CanBeIngored is
        /// false.
        /// </summary>
        private static List<ModelError> GetCannotIngoredErrors(ModelStateDictionary modelState) {
            List<ModelError> cannotIngoredErrors = new List<ModelError>();
            cannotIngoredErrors.AddRange(modelState.Values.SelectMany(x => x.Errors).Where(x => !x.CanBeIngored).ToList());
            return cannotIngoredErrors;
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        private void LogCore(string text, string hl7ConnectionName) {
            if (text == null) {
                return;
            }
            if (_importing) {
                HL7Log4NetHelper.DebugImport(text, _databaseName, hl7ConnectionName);
            } else {
                HL7Log4NetHelper.DebugExport(text, _databaseName, hl7ConnectionName);
            }
        }
    }


}
