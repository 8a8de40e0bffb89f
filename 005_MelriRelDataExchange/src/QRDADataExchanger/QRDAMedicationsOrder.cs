/*
 * Builds QRDA medication-order entries for one patient. GenerateQRDA reads the patient's
 * medication list and keeps rows whose prescription status is "sent,signed" in any case, with
 * TypeID 6, that are not deleted. It passes them to the base GenerateQRDACommentList and appends
 * the results to medicationOrderObjColl. The overrides supply the entry title, an RxNorm code and
 * code system, and GenerateQRDACommentObject builds each MedicationOrder from an entity, value
 * set, code and ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.Accessor.Dictionaries;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.DataAccess;

namespace MelriRel.DataExchange.QRDADataExchanger
{
    public class QRDAMedicationsOrder : QRDABase<vPatientMedicationList, QRDAGenerator.MedicationOrder>
    {
        public QRDAMedicationsOrder(Patient patient, string strMeasureTitle, DataContextWrapper dc) : base(patient, strMeasureTitle, dc)
        { }

        protected override string EntryTitle
        {
            get { return "Medication, Order:"; }
        }

        protected override string GetEntryCode(vPatientMedicationList entity)
        {
            // The RxNorm value sits on the full PatientMedication, so it is reloaded by the view
            // row's ID. A missing record or a null RxNorm gives a null code.
            PatientMedication med = PatientMedicationMgr.GetSingle(_dc, entity.ID);
            if (med == null)
                return null;
            if (!med.MedicationRxNorm.HasValue)
                return null;
            return med.MedicationRxNorm.Value.ToString();
        }

        protected override QRDACodeSystemType GetEntryCodeSystem(vPatientMedicationList entity)
        {
            return QRDACodeSystemType.RxNorm;
        }

        public override void GenerateQRDA(QRDAGenerator.QRDA c)
        {
            List<vPatientMedicationList> patientdrugs = GetMedicationsOrderedDatabase().ToList();
            c.medicationOrderObjColl.AddRange(GenerateQRDACommentList(patientdrugs));
        }

        private IEnumerable<vPatientMedicationList> GetMedicationsOrderedDatabase()
        {
            // The null check runs before ToLower so a missing status is excluded instead of
            // throwing. ToLower makes the match case-insensitive, so "Sent,Signed" also passes.
            return PatientMedicationMgr.GetvPatientMedicationList(_patient.ID).Where(p => p.PrescriptionStatus != null && p.PrescriptionStatus.ToLower() == "sent,signed" && p.TypeID == 6 && p.IsDeleted == false);
        }

        protected override QRDAGenerator.MedicationOrder GenerateQRDACommentObject(vPatientMedicationList entity, Valueset valueset, string strCode, string strID)
        {

            QRDAGenerator.MedicationOrder objFaceToFaceInteractionObject = new QRDAGenerator.MedicationOrder();
            objFaceToFaceInteractionObject.text = GetText(EntryTitle, entity.MedicationText);
            objFaceToFaceInteractionObject.id = strID;
            objFaceToFaceInteractionObject.code = strCode;
            // The code system is always RxNorm, matching GetEntryCodeSystem.
            objFaceToFaceInteractionObject.codeSystem = GetCodeSystemOID(QRDACodeSystemType.RxNorm);
            // A missing start or stop date becomes an empty string rather than null.
            objFaceToFaceInteractionObject.effectiveTimeLow = entity.StartDate.HasValue ? entity.StartDate.Value.ToString(DateTimeFormat) : "";
            objFaceToFaceInteractionObject.effectiveTimeHigh = entity.StopDate.HasValue ? entity.StopDate.Value.ToString(DateTimeFormat) : "";
            objFaceToFaceInteractionObject.statusCode = "ordered";
            // When a value set with an OID was found, its quality data element replaces the text
            // built from MedicationText. Otherwise a fixed value-set OID is written and the
            // medication text is kept.
            if (!string.IsNullOrEmpty(valueset.ValueSetOID))
            {
                objFaceToFaceInteractionObject.text = valueset.QualityDataElement;
                objFaceToFaceInteractionObject.valueSet = valueset.ValueSetOID;
            }
            else
            {
                objFaceToFaceInteractionObject.valueSet = "2.16.840.1.113883.3.526.3.1190";
            }
            return objFaceToFaceInteractionObject;
        }
    }
}
