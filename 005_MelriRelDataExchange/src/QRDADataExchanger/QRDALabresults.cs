/*
 * Builds QRDA laboratory result entries from a patient's lab results. GenerateQRDA keeps only
 * results linked to a LabName, passes them to the inherited GenerateQRDACommentList and appends
 * the output to the QRDA object's lab result collection. GetEntryCode reads the LOINC code through
 * LabName, so it depends on that filter. GenerateQRDACommentObject fills the text, dates, status
 * and value set. It then sets a value from the lab's data type when an entry matches the stored
 * result, and copies the lab's unit.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using QRDAGenerator;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Enums;
using BelneTor.CCDA;
using MelriRel.BussinessManager;

namespace MelriRel.DataExchange.QRDADataExchanger
{
    public class QRDALabresults : QRDABase<PatientLabResult, Labresults>
    {
        public QRDALabresults(Patient patient, string strMeasureTitle, DataContextWrapper dc) : base(patient, strMeasureTitle, dc) { }

        protected override string EntryTitle
        {
            get
            {
                return "Laboratory Test, Result:";
            }
        }

        protected override string GetEntryCode(PatientLabResult entity)
        {
            return entity.LabName.LOINC;
        }

        protected override QRDACodeSystemType GetEntryCodeSystem(PatientLabResult entity)
        {
            return QRDACodeSystemType.LOINC;
        }

        public override void GenerateQRDA(QRDAGenerator.QRDA c)
        {
            List<PatientLabResult> outsideEntities = GetLabResult();
            c.labresultsObjColl.AddRange(GenerateQRDACommentList(outsideEntities));
        }

        private List<PatientLabResult> GetLabResult()
        {
            return _patient.PatientLabResults.Where(p => p.LabName != null).ToList();
        }

        private LabDataTypeData GetLabdataType(PatientLabResult item, string itemValue)
        {
            // Looks up the data type entry whose ID, written as text, equals the result's stored
            // Value. For example, a Value of "12" matches the entry with ID 12; when nothing
            // matches, the method returns null.
            return item.LabName.LabDataType.LabDataTypeDatas.FirstOrDefault(q => (q.ID.ToString() == item.Value));
        }

        protected override Labresults GenerateQRDACommentObject(PatientLabResult item, Valueset currentValueSet, string strCode, string strID)
        {
            var qrdaComment = new Labresults();

            qrdaComment.text = !string.IsNullOrEmpty(currentValueSet.QualityDataElement) ? currentValueSet.QualityDataElement : GetText(EntryTitle, item.LabName_Name);

            qrdaComment.id = strID;
            qrdaComment.loincCode = strCode;
            // ReceivedDate is formatted directly, so the start time is always set. A missing
            // EndReceivedDate gives an empty end time.
            qrdaComment.effectiveTimeLow = item.ReceivedDate.ToString(DateTimeFormat);
            qrdaComment.effectiveTimeHigh = item.EndReceivedDate.HasValue ? item.EndReceivedDate.Value.ToString(DateTimeFormat) : "";
            qrdaComment.statusCode = "completed";
            qrdaComment.valueSet = !string.IsNullOrEmpty(currentValueSet.ValueSetOID) ? currentValueSet.ValueSetOID : "2.16.840.1.113883.3.464.1003.198.12.1013";

            if (item.LabName.LabDataType != null)
            {
                var data = GetLabdataType(item, item.Value);
                if (data != null)
                {
                    // The comparison runs on lower-cased text, so "Positive" and "POSITIVE" both
                    // produce the plain string value "positive".
                    if (data.Data.ToLower() == "positive")
                    {
                        qrdaComment.value = "positive";
                        qrdaComment.valuetype = "ST";
                    }
                    else
                    {
                        // Any other matched data gives a coded value whose code is the test's own
                        // code. Its display is QualityDataElement with EntryTitle removed and
                        // trimmed, so "Laboratory Test, Result: X" becomes "X".
                        qrdaComment.valuetype = "CD";
                        qrdaComment.valueCode = strCode;
                        if (!string.IsNullOrEmpty(currentValueSet.QualityDataElement))
                        {
                            qrdaComment.value = currentValueSet.QualityDataElement.Replace(EntryTitle, string.Empty).Trim();
                        }
                    }

                    // The value code system is set to LOINC in both branches, but only when a data
                    // type entry matched.
                    qrdaComment.valueCodeSystem = GetCodeSystemOID(QRDACodeSystemType.LOINC);

                }
            }

            // An empty unit leaves the unit field unset.
            if (!string.IsNullOrEmpty(item.LabName.Unit))
            {
                qrdaComment.unit = item.LabName.Unit;
            }

            return qrdaComment;
        }
    }
}
