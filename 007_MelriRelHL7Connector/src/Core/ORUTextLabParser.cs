/*
 * Parses ORU text-lab results into PatientTextLabResult entities and saves them for the patient
 * through PatientTextLabResultMgr, by plugging overrides into ORUParserBase. CreateParsingData
 * makes a new PatientTextLabResult the parse target. DoValidation prepares each parsed result and
 * keeps only valid ones or stored copies of invalid existing rows. SaveOrUpdateCore writes that
 * list and stores the success flag on the validation result, which OnAfterSaveOrUpdate turns into
 * Complete or None. Both casts require the TextLabSaveOrUpdateValidationResult that DoValidation
 * creates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraRichEdit;
using WinApp.DataHelpers;

using MelriRel.BussinessManager.Dictionaries;
using MelriRel.BussinessManager.Guides;
using MelriRel.DataAccess;
using MelriRel.BussinessManager.HL7;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.HL7;

namespace MelriRel.HL7Connector.Core
{
    public class ORUTextLabParser : ORUParserBase
    {
        public ORUTextLabParser(IDataContextWrapper dc, IHL7File filePath, HL7Connection connection, IHL7JobLogger logger) : base(dc, filePath, connection, logger) { }

        protected sealed override bool IsTextLab
        {
            get { return true; }
        }

        protected override bool IsErrorRecon
        {
            get { return false; }
        }
        
        protected override bool SaveToDatabase
        {
            get { return true; }
        }

        protected override ParsingData CreateParsingData(Patient patient)
        {
            // Built with the flag set to true, unlike the ADT parser, which passes false.
            var connectionCache = HL7ConnectionCache.Create(_dc, _connection.ID, true);
            return ParsingData.Assigned(HL7GlobalCache.Create(_dc), connectionCache, patient, new PatientTextLabResult());
        }

        /// <summary>
        /// No extra step runs before saving text-lab results.
        /// </summary>
        protected override void OnBeforeSaveOrUpdate(BeforeSaveOrUpdateData beforeSaveOrUpdateData)
        {
        }

        protected override void SaveOrUpdateCore(Patient patient, SaveOrUpdateValidationResult validationResult)
        {
            // Throws InvalidCastException if given any other validation result type.
            var textLabValidation = (TextLabSaveOrUpdateValidationResult) validationResult;
            var result = PatientTextLabResultMgr.SaveOrUpdateHL7(_dc, textLabValidation.Validateds.ToList(), patient.ID, _file);
            textLabValidation.Saved = result;
        }

        protected override ParseResultType OnAfterSaveOrUpdate(SaveOrUpdateValidationResult validationResult)
        {
            var textLabValidation = (TextLabSaveOrUpdateValidationResult) validationResult;
            var success = textLabValidation.Saved;
            if (!success)
            {
                return ParseResultType.None;
            }

            return ParseResultType.Complete;
        }

        protected override BeforeSaveOrUpdateData CreateBeforeSaveOrUpdateData(SaveOrUpdateValidationResult validationResult)
        {
            return new BeforeTextLabSaveOrUpdateData((TextLabSaveOrUpdateValidationResult)validationResult);
        }

        protected override SaveOrUpdateValidationResult DoValidation(ParseCoreResult parseCoreResult, Patient patient, HL7Connection connection, MessageTraverse traverse)
        {
            IList<PatientTextLabResult> validations = new List<PatientTextLabResult>();
            var textlabResults = parseCoreResult.GetEntities<PatientTextLabResult>().ToList();

            // This first pass prepares every result before any of them is validated in the second
            // pass.
            for (int i = 0; i < textlabResults.Count; i++)
            {
                // Each result gets its own RichEditDocumentServer: the plain DescriptionText is
                // loaded as text and exported as HTML into Description.
                var richEditor = new RichEditDocumentServer();
                richEditor.Text = textlabResults[i].DescriptionText;

                textlabResults[i].Description = richEditor.HtmlText;
                // Overwrites any received date with the local current time.
                textlabResults[i].ReceivedDate = DateTime.Now;

                var categoryID = textlabResults[i].GetTextLabCategoryID(_dc);
                // The category is filled only when an ID is found and none is already set.
                if (categoryID.HasValue && textlabResults[i].TextLabCategory == null)
                {
                    textlabResults[i].TextLabCategory = TextLabCategoryMgr.GetSingle(_dc, categoryID.Value);
                }
            }

            for (int i = 0; i < textlabResults.Count; i++)
            {
                var textlabResult = textlabResults[i];
                // Validated with the allow flag from the virtual method below, which is false
                // here.
                var result = textlabResult.Validate(AllowEmptyDescriptionAndTextCategoryName());

                if (result.IsValid)
                {
                    validations.Add(textlabResult);
                }
                else
                {
                    _logger?.LogModelState(result, connection.Name);

                    // An invalid existing row (ID > 0) is swapped for its stored copy and still
                    // saved. For example, [A new valid, B ID 7 invalid, C new invalid] gives [A,
                    // stored B]; C has its relations cleared and is dropped.
                    if (textlabResult.ID > 0)
                    {
                        textlabResults[i] = PatientTextLabResultMgr.GetSingle(_dc, textlabResult.ID);
                        validations.Add(textlabResults[i]);
                    }
                    else
                    {
                        textlabResult.ClearRelationIfNew();
                    }
                }
            }

            return new TextLabSaveOrUpdateValidationResult(validations);
        }

        /// <summary>
        /// Returns false here, so empty descriptions and text category names fail validation unless
        /// a subclass overrides it.
        /// </summary>
        protected virtual bool AllowEmptyDescriptionAndTextCategoryName()
        {
            return false;
        }
    }
}
