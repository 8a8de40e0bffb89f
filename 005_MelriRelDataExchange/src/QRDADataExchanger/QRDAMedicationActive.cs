/*
 * Emits "Medication, Active" entries for the patient's non-deleted, non-dispensed medications of
 * type 7. Each is coded by the RxNorm value of its medication record. The same type-7 medications
 * marked dispensed go instead to `QRDAMedicationDispensed`, so one medication falls into only one
 * of the two sections. `QRDABase` drives the conversion through the overrides here.
 */
using System.Collections.Generic;
using System.Linq;
using QRDAGenerator;
using MelriRel.BussinessManager;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataExchange.QRDADataExchanger;

namespace MelriRel.DataExchange.QRDADataExchanger
{
	public class QRDAMedicationActive : QRDABase<PatientMedication, MedicationActive>
	{
		public QRDAMedicationActive(Patient patient, string strMeasureTitle, DataContextWrapper dc)
			: base(patient, strMeasureTitle, dc) { }

		protected override string EntryTitle
		{
			get
			{
				return "Medication, Active:";
			}
		}
		/// <summary>
		/// Reloads the medication through `PatientMedicationMgr.GetSingle` by ID to read
		/// `MedicationRxNorm`. A missing record or a missing RxNorm value yields a null code.
		/// </summary>
		protected override string GetEntryCode(PatientMedication entity)
		{
			var objMedication = PatientMedicationMgr.GetSingle(_dc, entity.ID);
			if (objMedication == null) return null;
			if (objMedication.MedicationRxNorm == null) return null;
			return objMedication.MedicationRxNorm.Value.ToString();
		}

		protected override QRDACodeSystemType GetEntryCodeSystem(PatientMedication entity)
		{
			return QRDACodeSystemType.RxNorm;
		}

		public override void GenerateQRDA(QRDA c)
		{
			var coll = GetMedicationsActiveDatabase();
			c.medicationActiveObjColl.AddRange(GenerateQRDACommentList(coll));
		}

		private List<PatientMedication> GetMedicationsActiveDatabase()
		{
			// Filters the patient's in-memory medication collection; type 7 and `IsDispensed` are
			// the only distinctions from the dispensed section's query.
			return _patient.PatientMedications.Where(p => p.TypeID == 7 && !p.IsDeleted && !p.IsDispensed).ToList();
		}

		/// <summary>
		/// Without a stop date the interval collapses to the start instant. Without a start date as
		/// well, both times are empty. With an OID, the quality data element name replaces the
		/// composed text; otherwise a fixed fallback OID is used.
		/// </summary>
		protected override MedicationActive GenerateQRDACommentObject(PatientMedication item, Valueset currentValue, string strCode, string strID)
		{
			var entryQRDA = new MedicationActive();
			entryQRDA.code = strCode;
			entryQRDA.text = GetText(EntryTitle, item.MedicationText);
			entryQRDA.id = strID;
			// The code system is always RxNorm here, matching `GetEntryCodeSystem`.
			entryQRDA.codeSystem = GetCodeSystemOID(QRDACodeSystemType.RxNorm);
			entryQRDA.effectiveTimeLow = item.StartDate.HasValue ? item.StartDate.Value.ToString(DateTimeFormat) : "";
			entryQRDA.effectiveTimeHigh = entryQRDA.effectiveTimeLow;
			if (item.StopDate.HasValue)
			{
				entryQRDA.effectiveTimeHigh = item.StopDate.Value.ToString(DateTimeFormat);
			}

			entryQRDA.statusCode = "completed";
			if (!string.IsNullOrEmpty(currentValue.ValueSetOID))
			{
				entryQRDA.text = currentValue.QualityDataElement;
				entryQRDA.valueSet = currentValue.ValueSetOID;
			}
			else
			{
				entryQRDA.valueSet = "2.16.840.1.113883.3.526.3.1288";
			}
			return entryQRDA;
		}
	}
}
