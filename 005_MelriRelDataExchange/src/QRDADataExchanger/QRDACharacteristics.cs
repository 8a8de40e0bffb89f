/*
 * Exports the patient's smoking-status records as QRDA patient-characteristic entries, always
 * looked up under SNOMEDCT. GenerateQRDA loads the list by patient ID and appends the built
 * entries to the QRDA's patient characteristic collection.
 */
using System.Linq;
using QRDAGenerator;
using MelriRel.BussinessManager.ListData;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;

namespace MelriRel.DataExchange.QRDADataExchanger
{
    public class QRDACharacteristics : QRDABase<PatientSmokingList, PatientCharacteristic>
    {
        public QRDACharacteristics(Patient patient, string strMeasureTitle, DataContextWrapper dc)
            : base(patient, strMeasureTitle, dc)
        {
        }

        protected override string EntryTitle
        {
            get { return "Patient Characteristic:"; }
        }

        protected override QRDACodeSystemType GetEntryCodeSystem(PatientSmokingList entity)
        {
            return QRDACodeSystemType.SNOMEDCT;
        }

        protected override string GetEntryCode(PatientSmokingList entity)
        {
            // The code comes from the ConstantList status whose ID matches the record's StatusID.
            // Status ID 7 is given the fixed code below instead of its listed one.
            var smokingStatus = ConstantList.SmokingStatusTypes.FirstOrDefault(p => p.ID == entity.StatusID);

            if (smokingStatus.ID == 7)
            {
                return "160603005";
            }

            return smokingStatus.Code;
        }

        public override void GenerateQRDA(QRDA qrda)
        {
            var smokingList = PatientSmokingList.GetList(_patient.ID).ToList();
            qrda.patientCharacteristicColl.AddRange(this.GenerateQRDACommentList(smokingList));
        }

        protected override PatientCharacteristic GenerateQRDACommentObject(PatientSmokingList item, Valueset currentValueSet, string strCode, string strID)
        {
            // Text falls back to the entry title plus the record's Status when the value set has
            // no quality data element, as happens with the empty Valueset used when nothing
            // matched.
            var characteristic = new PatientCharacteristic()
            {
                text = !string.IsNullOrEmpty(currentValueSet.QualityDataElement) ? currentValueSet.QualityDataElement : this.GetText(this.EntryTitle, item.Status),
                id = strID,
                snomedCode = strCode
            };

            // Missing start or end dates become empty strings rather than null.
            characteristic.effectiveTimeLow = item.StartDate.HasValue ? item.StartDate.Value.ToString(DateTimeFormat) : string.Empty;
            characteristic.effectiveTimeHigh = item.EndDate.HasValue ? item.EndDate.Value.ToString(DateTimeFormat) : string.Empty;
            characteristic.statusCode = "completed";
            // For an entry built from the empty Valueset, this is whatever a new Valueset holds.
            characteristic.valueSet = currentValueSet.ValueSetOID;

            return characteristic;
        }
    }
}
