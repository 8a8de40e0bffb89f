/*
 * Parses ORU lab result messages into PatientLabResult entities by filling in the hooks of
 * ORUParserBase. Two event handlers run during parsing. One reads the OBX value-type and encoding
 * fields to flag embedded files. The other gives a shared group ID to results nested under a
 * group. Validation resolves parent results and builds validated instances plus a model state.
 * SaveOrUpdateCore persists these under the file's ID, and OnAfterSaveOrUpdate turns them into a
 * None, Complete or Part outcome.
 */
using System;
using System.Linq;
using HL7Lib.Base;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.BussinessManager.HL7;
using MelriRel.DataAccess;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.HL7;
using WinApp.DataHelpers;


namespace MelriRel.HL7Connector.Core
{
    public class ORULabParser : ORUParserBase
    {
        public ORULabParser(IDataContextWrapper dc, IHL7File filePath, HL7Connection connection, IHL7JobLogger logger)
            : base(dc, filePath, connection, logger)
        {
            WritingProperty += Me_WritingProperty;
            GroupParsed += Me_GroupParsed;
        }

        protected override bool IsErrorRecon { get { return false; } }

        /// <summary>
        /// Each parse uses a connection cache keyed by connection ID and IsTextLab, plus the global
        /// cache.
        /// </summary>
        protected override ParsingData CreateParsingData(Patient patient)
        {
            var cache = HL7ConnectionCache.Create(_dc, _connection.ID, IsTextLab);
            return ParsingData.NewPerSegment(HL7GlobalCache.Create(_dc), cache, patient);
        }

        protected override void OnBeforeSaveOrUpdate(BeforeSaveOrUpdateData beforeSaveOrUpdateData)
        {
        }

        protected override SaveOrUpdateValidationResult DoValidation(ParseCoreResult parseCoreResult, Patient patient, HL7Connection connection, MessageTraverse traverse)
        {
            var parentLabResults = parseCoreResult.GetEntities<PatientLabResult>();
            // Medical director updates and instance creation happen before Validate runs.
            // Relations of new parents are cleared only after validation and logging have used
            // them.
            var loincs = parentLabResults.GetParentLabResults(_dc, patient, connection, traverse);
            var labResultsToBeValidated = PatientLabResultAggregation.UpdateMedicalDirectorThenCreateInstances(_dc, traverse, loincs, MustHaveLabNameIfNotPDF());

            ModelStateDictionary ms = PatientLabResultAggregation.Validate(_dc, parentLabResults, MustHaveLabNameIfNotPDF());
            _logger.LogModelState(ms, connection?.Name);

            parentLabResults.ClearRelationIfNew();

            return new LabSaveOrUpdateValidationResult(labResultsToBeValidated, ms);
        }

        protected override BeforeSaveOrUpdateData CreateBeforeSaveOrUpdateData(SaveOrUpdateValidationResult validationResult)
        {
            return new BeforeLabSaveOrUpdateData((LabSaveOrUpdateValidationResult)validationResult);
        }

        protected override void SaveOrUpdateCore(Patient patient, SaveOrUpdateValidationResult validationResult)
        {
            var validated = ((LabSaveOrUpdateValidationResult)validationResult).Validateds;

            PatientLabResultMgr.SaveOrUpdateHL7(_dc, validated, patient?.ID ?? 0, _file.FileID);
        }

        /// <summary>
        /// The order of checks matters. With no fatal errors, nothing validated gives None and all
        /// valid gives Complete. With fatal errors, only all-empty valid results give None. Every
        /// other case is Part, including no fatal errors with some invalid results.
        /// </summary>
        protected override ParseResultType OnAfterSaveOrUpdate(SaveOrUpdateValidationResult validationResult)
        {
            var validated = ((LabSaveOrUpdateValidationResult)validationResult).Validateds;
            var ms = ((LabSaveOrUpdateValidationResult)validationResult).ModelState;
            if (ms.FatalErrorCount == 0 && validated.Count == 0) { return ParseResultType.None; }
            if (ms.FatalErrorCount == 0 && validated.AllValid()) { return ParseResultType.Complete; }
            if (ms.FatalErrorCount > 0 && validated.AllEmptyValidLabResults()) { return ParseResultType.None; }

            return ParseResultType.Part;
        }

        protected override bool SaveToDatabase => true;

        /// <summary>
        /// Overridable switch passed to both instance creation and validation. In this class it
        /// always returns true.
        /// </summary>
        protected virtual bool MustHaveLabNameIfNotPDF()
        {
            return true;
        }


        /// <summary>
        /// Only a group that has direct child entities and also deeper descendants gets a fresh
        /// GUID. That GUID is then shared by every PatientLabResult among the descendants, direct
        /// children included.
        /// </summary>
        private void Me_GroupParsed(object sender, GroupParseredEventArgs e)
        {
            var node = e.GroupNode;
            if (node.ChildEntities.Any() && node.DescendantEntities.Except(node.ChildEntities).Any())
            {
                var guid = Guid.NewGuid();
                foreach (var pLR in node.DescendantEntities.OfType<PatientLabResult>())
                {
                    pLR.GroupID = guid;
                }
            }
        }

        private void Me_WritingProperty(object sender, WritingPropertyEventArgs e)
        {
            if (e.Entity is PatientLabResult pLR)
            {
                // The segment name check is case-insensitive. Other segments and entity types are
                // ignored.
                if (e.Segment?.Name?.ToUpper() == "OBX")
                {
                    UpdateHL7FileNameWhenED(e, pLR);
                }
            }
        }

        private static void UpdateHL7FileNameWhenED(WritingPropertyEventArgs e, PatientLabResult pLR)
        {
            // GetSingleField(2) is read as the value type. A missing field, or one with no
            // components, leaves the result untouched.
            var field_FileName = e.Segment.GetSingleField(2);
            if (field_FileName == null || field_FileName.Components.Count == 0) { return; }
            if ("ED".Equals(field_FileName.Components[0]?.Value?.ToUpper()))
            {
                //Binary data in OBX-5 if OBX-2 (Value Type) is "ED"
                pLR.HasHL7File = true;
                // The first component becomes HL7FileName and the second becomes
                // HL7FileDisplayName, each only if present. For example, a single component sets
                // just the file name.
                var encodingH = e.Segment.GetSingleField(3);
                if (encodingH != null)
                {
                    if (encodingH.Components.Count > 0) pLR.HL7FileName = encodingH.Components?[0]?.Value;
                    if (encodingH.Components.Count > 1) pLR.HL7FileDisplayName = encodingH.Components?[1]?.Value;
                }
            }
        }

    }
}
