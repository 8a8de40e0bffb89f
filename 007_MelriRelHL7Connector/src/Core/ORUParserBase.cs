// Common run of the ORU parsers: per matched patient parse, validate, save, then rate the result.
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.BussinessManager.HL7;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.HL7;

namespace MelriRel.HL7Connector.Core
{
    /// <summary>
    /// Subclasses supply each step, and Parse calls them in a fixed order for every matched
    /// patient: CreateParsingData, ParseCore, DoValidation, CreateBeforeSaveOrUpdateData with
    /// OnBeforeSaveOrUpdate, then SaveOrUpdateCore when allowed, and OnAfterSaveOrUpdate last.
    /// </summary>
    public abstract class ORUParserBase : ParserBase
    {
        protected ORUParserBase(IDataContextWrapper dc, IHL7File hl7File, HL7Connection connection, IHL7JobLogger logger)
            : base(dc, hl7File, connection, logger)
        {
        }

        protected abstract ParsingData CreateParsingData(Patient patient);

        protected abstract SaveOrUpdateValidationResult DoValidation(ParseCoreResult parseCoreResult, Patient patient, HL7Connection connection, MessageTraverse traverse);

        protected abstract BeforeSaveOrUpdateData CreateBeforeSaveOrUpdateData(SaveOrUpdateValidationResult validationResult);

        protected abstract void OnBeforeSaveOrUpdate(BeforeSaveOrUpdateData beforeSaveOrUpdateData);

        protected abstract void SaveOrUpdateCore(Patient patient, SaveOrUpdateValidationResult validationResult);

        protected abstract ParseResultType OnAfterSaveOrUpdate(SaveOrUpdateValidationResult validationResult);

        /// <summary>
        /// False parses and validates only (error reconciliation preview).
        /// </summary>
        protected abstract bool SaveToDatabase { get; }

        /// <summary>
        /// Complete only when every matched patient's results were complete; Part when any patient
        /// got some; None when nothing was written.
        /// </summary>
        protected override ParseResult Parse(MatchedPatient matchedPatient, MessageTraverse traverse)
        {
            // Stays null until a patient is actually handled, so a match whose IDs all fail to
            // load ends as None.
            ParseResultType? type = null;
            foreach (var id in matchedPatient.PatientIDs)
            {
                var patient = PatientMgr.GetSingle(_dc, id, false);
                // A patient ID that no longer loads is skipped and does not affect the combined
                // result.
                if (patient == null)
                    continue;

                var parseCoreResult = ParseCore(CreateParsingData(patient), traverse);
                var validationResult = DoValidation(parseCoreResult, patient, _connection, traverse);
                OnBeforeSaveOrUpdate(CreateBeforeSaveOrUpdateData(validationResult));
                // OnBeforeSaveOrUpdate has already run at this point even when nothing is written,
                // and OnAfterSaveOrUpdate below still runs, so a preview or an empty validation
                // still rates its result.
                if (SaveToDatabase && !validationResult.EmptyValidates)
                    SaveOrUpdateCore(patient, validationResult);

                var patientType = OnAfterSaveOrUpdate(validationResult);
                // The first patient's rating is taken as is; any later rating that differs turns
                // the total into Part, which then stays Part. For example, Complete then Complete
                // gives Complete, and Complete then None gives Part.
                type = type == null || type == patientType ? patientType : ParseResultType.Part;
            }

            return new ParseResult(matchedPatient, traverse, type ?? ParseResultType.None);
        }
    }
}
