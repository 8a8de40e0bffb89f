/*
 * Turns an admission or update message into patient records. Parse picks a branch from the matched
 * patient's Function. AddPatients fills a fresh Patient through ParseCore and adds it once it
 * passes validation. UpdatePatients applies the same message to each matched stored patient and
 * submits each one separately. Both branches share the global and connection caches that Parse
 * creates once per call. When no patient matched, the temporary file is moved to the error
 * location and nothing is written.
 */
using MelriRel.BussinessManager.Configuration;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.DataAccess;
using MelriRel.BussinessManager.HL7;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.HL7;
using WinApp.DataHelpers;

namespace MelriRel.HL7Connector.Core
{
    public class ADTA0408Parser : ParserBase
    {
        public ADTA0408Parser(IDataContextWrapper dc, IHL7File file, HL7Connection connection, IHL7JobLogger logger) : base(dc, file, connection, logger)
        {
        }

        /// <summary>
        /// Set to false, so Parse itself handles Function.None by logging and moving the file to
        /// error.
        /// </summary>
        protected sealed override bool ExitIfNonePatientMatched
        {
            get { return false; }
        }

        protected sealed override ParseResult Parse(MatchedPatient matchedPatient, MessageTraverse traverse)
        {
            // Stays Empty for any Function value other than Add, Update or None.
            ParseResult retResult = ParseResult.Empty;

            var cache = HL7GlobalCache.Create(_dc);
            var connectionCache = HL7ConnectionCache.Create(_dc, _connection.ID, false);

            if (matchedPatient.Function == Function.Add)
            {
                retResult = AddPatients(matchedPatient, cache, connectionCache, traverse);
            }
            else if (matchedPatient.Function == Function.Update)
            {
                retResult = UpdatePatients(matchedPatient, cache, connectionCache, traverse);
            }
            else if (matchedPatient.Function == Function.None)
            {
                _logger?.LogEmptyMatchedPatient(_file.OriginPath, _connection?.Name);
                // Returns None rather than Empty, so the caller still gets the matched patient and
                // traverse.
                _file.MoveTempFileToError(_connection, " No patient is matched.", _logger);

                return new ParseResult(matchedPatient, traverse, ParseResultType.None);
            }

            return retResult;
        }

        private ParseResult AddPatients(MatchedPatient matchedPatient, HL7GlobalCache cache, HL7ConnectionCache connectionCache, MessageTraverse traverse)
        {
            Patient newPatient = new Patient();
            // The same new Patient is passed as both parse targets, so ParseCore writes straight
            // onto it.
            var parsingData = ParsingData.Assigned(cache, connectionCache, newPatient, newPatient);
            var parseCoreResult = ParseCore(parsingData, traverse);

            // If nothing was written, the new Patient is dropped without being validated or added.
            if (!parseCoreResult.Written)
            {
                return new ParseResult(matchedPatient, traverse, ParseResultType.None);
            }

            // On any fatal error, the entity-ref associations filled during parsing are cleared
            // and nothing is added or submitted.
            var result = newPatient.Validate_WillNotGenerateCodeIfEmpty(_dc);
            if (result.FatalErrorCount > 0)
            {
                _logger?.LogModelState(result, _connection?.Name);
                ClearRelationIfNew(newPatient);
                return new ParseResult(matchedPatient, traverse, ParseResultType.None);
            }

            PatientMgr.Add(_dc, newPatient, false, UserGroupMgr.GetAdminRoles(_dc));
            _dc.SubmitChanges();
            return new ParseResult(matchedPatient, traverse, ParseResultType.Complete);
        }

        private ParseResult UpdatePatients(MatchedPatient matchedPatient, HL7GlobalCache cache, HL7ConnectionCache connectionCache, MessageTraverse traverse)
        {
            var changed = false;

            // Each matched ID is handled on its own. IDs with no stored patient, and patients the
            // message wrote nothing to, are skipped.
            foreach (var id in matchedPatient.PatientIDs)
            {
                var patient = PatientMgr.GetSingle(_dc, id, false);
                if (patient == null)
                {
                    continue;
                }

                var parsingData = ParsingData.Assigned(cache, connectionCache, patient, patient);
                var parseCoreResult = ParseCore(parsingData, traverse);

                if (!parseCoreResult.Written)
                {
                    continue;
                }

                // Because of the continue above, Written is true here, so changed becomes true
                // once any patient was written.
                changed = changed || parseCoreResult.Written;
                var result = patient.Validate(_dc);
                // The first fatal error reloads that patient's stored values, discarding the
                // parsed changes, and returns None. Patients earlier in the loop stay submitted:
                // with IDs [1, 2], if 1 is valid and 2 fails, 1 is already saved and the result is
                // None.
                if (result.FatalErrorCount > 0)
                {
                    _logger?.LogModelState(result, _connection?.Name);
                    _dc.Refresh(System.Data.Linq.RefreshMode.OverwriteCurrentValues, patient);
                    return new ParseResult(matchedPatient, traverse, ParseResultType.None);
                }

                PatientMgr.Instance.UpdateWithoutCustomFieldData(_dc, patient, false, WinApp.Enums.ValidationMessageType.Medium, UserGroupMgr.GetAdminRoles(_dc));
                // Submitted per patient rather than once after the loop.
                _dc.SubmitChanges();
            }

            // Complete if at least one patient was written. If every ID was missing or unwritten,
            // the result is None.
            return new ParseResult(matchedPatient, traverse, changed ? ParseResultType.Complete : ParseResultType.None);
        }

        private void ClearRelationIfNew(Patient patient)
        {
            DynamicPropertyHelper.ClearEntityRefAssociation(patient);
        }
    }
}
