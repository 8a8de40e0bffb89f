/*
 * Reads a DFT message into superbills for each patient matched to it. For every matched patient,
 * the parser checks whether any message segment carries a field that the connection maps to a
 * superbill diagnosis or procedure field. If one does, it either saves a superbill through
 * SuperBillMgr or, when findMatched is set, links the superbill to the patient and keeps it in
 * SuperBillMains. Parse always passes false for findMatched and reports the message as complete.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using HL7Lib.Base;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.BussinessManager.HL7;
using MelriRel.BussinessManager.Tools;
using MelriRel.DataAccess;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.FieldIDs;
using MelriRel.DataAccess.HL7;

namespace MelriRel.HL7Connector.Core
{
    public class DFTParser : ParserBase
    {
        /// <summary>
        /// Filled only when ParserCoreDFTAdd runs with findMatched true; callers see it read-only
        /// through SuperBillMains.
        /// </summary>
        private readonly List<SuperBillMain> _superBills = new List<SuperBillMain>();
        public ReadOnlyCollection<SuperBillMain> SuperBillMains { get { return _superBills.AsReadOnly(); } }

        public DFTParser(IDataContextWrapper dc, IHL7File filePath, HL7Connection connection, IHL7JobLogger logger)
            : base(dc, filePath, connection, logger)
        {
        }

        protected override ParseResult Parse(MatchedPatient matchedPatient, MessageTraverse traverse)
        {
            return ParserDFT(matchedPatient, traverse, false);
        }

        private ParseResult ParserDFT(MatchedPatient matchedEntityID, MessageTraverse traverse, bool findMatched)
        {
            return ParserCoreDFTAdd(matchedEntityID, traverse, findMatched);
        }

        private ParseResult ParserCoreDFTAdd(MatchedPatient matchedEntityID, MessageTraverse traverse, bool findMatched)
        {
            // Patients are handled one at a time, and an ID whose patient cannot be loaded is
            // skipped without changing the result.
            foreach (int patientID in matchedEntityID.PatientIDs)
            {
                Patient patient = PatientMgr.GetSingle(_dc, patientID, false);
                if (patient == null)
                    continue;
                SuperBillMain superBillMain = new SuperBillMain();
                bool hasValue = false;
                SuperBillDiagnosisCodeCollection superBillDiagnosisCodeCollection = new SuperBillDiagnosisCodeCollection();
                // Both checks scan the whole message against the connection's segment setup, so
                // they give the same outcome for every patient of this message.
                bool bSuperBillDiagnosisCount = DoParserDetailEntity(_connection.Segments.ToList(), patient, () => new SuperBillDiagnosisCode(), FieldGroupID.SuperBillDiagnosisCode);

                SuperBillProcedureCodeCollection superBillProcedureCodeCollection = new SuperBillProcedureCodeCollection();
                bool bSuperBillProcedureCount = DoParserDetailEntity(_connection.Segments.ToList(), patient, () => new SuperBillProcedureCode(), FieldGroupID.SuperBillProcedureCode);

                if (hasValue || bSuperBillProcedureCount || bSuperBillDiagnosisCount)
                {
                    if (findMatched)
                    {
                        superBillMain.Patient = patient;
                        _superBills.Add(superBillMain);
                        foreach (SuperBillProcedureCode superBillProcedureCode in superBillProcedureCodeCollection)
                            superBillProcedureCode.SuperBillMain = superBillMain;
                        foreach (SuperBillDiagnosisCode superBillDiagnosisCode in superBillDiagnosisCodeCollection)
                            superBillDiagnosisCode.SuperBillMain = superBillMain;
                    }
                    else
                    {
                        SuperBillSelectionCollection superBillSelectionCollection = new SuperBillSelectionCollection();
                        // The selection collection goes in empty; the manager receives the
                        // diagnosis and procedure collections by reference along with the patient
                        // ID.
                        SuperBillMgr.Instance.SaveOrUpdate(_dc, ref superBillDiagnosisCodeCollection, ref superBillProcedureCodeCollection, ref superBillSelectionCollection, superBillMain, patient.ID);
                    }
                }
            }
            // Complete is returned even when no patient loaded or nothing was saved.
            return new ParseResult(matchedEntityID, traverse, ParseResultType.Complete);
        }

        /// <summary>
        /// Returns true when at least one non-null segment of the message matches a configured
        /// connection segment and holds a mapped field of the given group. For example, a segment
        /// named FT1 that is configured with a field mapped into the procedure group makes the
        /// procedure check true.
        /// </summary>
        private bool DoParserDetailEntity<T>(IList<HL7ConnectionSegment> hl7ConnectionSegments, Patient patient, Func<T> createEntity, FieldGroupID fieldGroupID)
        {
            bool hasValue = false;
            bool bCount = false;
            int fieldCount = 0;
            foreach (Segment segment in _message.Segments)
            {
                fieldCount++;
                if (segment != null && HasSuperBillDetailEntityField(hl7ConnectionSegments, segment, fieldGroupID))
                {
                    // This repeats the name lookup from HasSuperBillDetailEntityField, which has
                    // already found a match for this segment.
                    HL7ConnectionSegment hl7ConnectionSegment = hl7ConnectionSegments.FirstOrDefault(x => x.Code.Equals(segment.Name, StringComparison.CurrentCultureIgnoreCase));
                    hasValue = hl7ConnectionSegment != null;
                    if (hl7ConnectionSegment != null)
                        bCount = hasValue | bCount;
                }
            }
            return bCount;
        }

        private bool HasSuperBillDetailEntityField(IList<HL7ConnectionSegment> hl7ConnectionSegments, Segment segment, FieldGroupID fieldGroupID)
        {
            // Segment names match connection codes regardless of case under the current culture,
            // so a message segment "ft1" finds the code "FT1".
            HL7ConnectionSegment hl7ConnectionSegment = hl7ConnectionSegments.FirstOrDefault(x => x.Code.Equals(segment.Name, StringComparison.CurrentCultureIgnoreCase));
            if (hl7ConnectionSegment == null)
                return false;

            IList<HL7SegmentSequenceMapping> hl7SegmentSequenceMappings = hl7ConnectionSegment.SequenceMappings.OrderBy(x => x.Sequence).ToList();
            foreach (Field hl7Field in segment.Fields)
            {
                // A field without an index cannot be tied to a mapping, so it is passed over.
                if (hl7Field.Index == null)
                    continue;
                if (!ExistSequenceMapping(hl7SegmentSequenceMappings, (int)hl7Field.Index))
                    continue;

                // When several mappings share this field index, the first one in sequence order is
                // used.
                HL7SegmentSequenceMapping hl7SegmentSequenceMapping =
                    hl7SegmentSequenceMappings.FirstOrDefault(x => x.FieldIndex == hl7Field.Index);
                if (hl7SegmentSequenceMapping == null)
                    continue;

                // The mapping's internal field ID is treated as a ConcatenateFieldID, and a null
                // result skips the field.
                var concatenateFieldID = (ConcatenateFieldID)hl7SegmentSequenceMapping.InternalFieldID;
                if (concatenateFieldID == null)
                    continue;

                // A field counts only if the HL7 field list has an entry in the requested group
                // with the same ID; the first such field ends the search.
                if (FieldID.GetLytecHL7FieldIDs().Any(x => x.Group == fieldGroupID && x.ID == concatenateFieldID.FieldID.ID))
                    return true;
            }
            return false;
        }
    }
}
