/*
 * Emits "Medication, Dispensed" entries for the patient's dispensed, non-deleted type-7
 * medications. They are read from the `vPatientMedicationList` view through `PatientMedicationMgr`
 * rather than from the patient entity, and coded by RxNorm. Entries carry the status "dispensed"
 * instead of "completed". `QRDABase` drives the conversion through the overrides here.
 */
using System.Collections.Generic;
using System.Linq;
using QRDAGenerator;
using MelriRel.BussinessManager;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;

namespace MelriRel.DataExchange.QRDADataExchanger
{
	public class QRDAMedicationDispensed : QRDABase<vPatientMedicationList, MedicationDispensed>
	{
		public QRDAMedicationDispensed(Patient patient, string strMeasureTitle, DataContextWrapper dc)
			: base(patient, strMeasureTitle, dc) { }

		protected override string EntryTitle
		{
			get
			{
				return "Medication, Dispensed:";
			}
		}

		/// <summary>
		/// The view row's ID is used to reload the medication record; the RxNorm value comes from
		/// that record, and a missing record or RxNorm gives null.
		/// </summary>
		protected override string GetEntryCode(vPatientMedicationList entity)
		{
			var objMedication = PatientMedicationMgr.GetSingle(_dc, entity.ID);
			if (objMedication == null) return null;
			if (objMedication.MedicationRxNorm == null) return null;
			return objMedication.MedicationRxNorm.Value.ToString();
		}
		protected override QRDACodeSystemType GetEntryCodeSystem(vPatientMedicationList entity)
		{
			return QRDACodeSystemType.RxNorm;
		}

		public override void GenerateQRDA(QRDA c)
		{
			// Materialised with `ToList` because the base conversion takes a list.
			var coll = GetMedicationsDispensedDatabase().ToList();
			c.medicationDispensedObjColl.AddRange(GenerateQRDACommentList(coll));
		}

		private IEnumerable<vPatientMedicationList> GetMedicationsDispensedDatabase()
		{
			// Queries by patient ID through the manager, not through `_dc`. The filter is the
			// dispensed counterpart of the active section's filter.
			return PatientMedicationMgr.GetvPatientMedicationList(_patient.ID).Where(p => p.IsDispensed && !p.IsDeleted && p.TypeID == 7);
		}

		/// <summary>
		/// The effective interval follows the same rule as the active section: the stop date, if
		/// present, overrides the high time that was copied from the start. With a matched OID, the
		/// quality data element name replaces the composed text; otherwise a fixed fallback OID is
		/// used.
		/// </summary>
		protected override MedicationDispensed GenerateQRDACommentObject(vPatientMedicationList item, Valueset currentValue, string strCode, string strID)
		{
			var entryQRDA = new MedicationDispensed();
			entryQRDA.code = strCode;
			entryQRDA.codeSystem = GetCodeSystemOID(QRDACodeSystemType.RxNorm);
			entryQRDA.text = GetText(EntryTitle, item.MedicationText);
			entryQRDA.id = strID;
			entryQRDA.effectiveTimeLow = item.StartDate.HasValue ? item.StartDate.Value.ToString(DateTimeFormat) : "";
			entryQRDA.effectiveTimeHigh = entryQRDA.effectiveTimeLow;
			if (item.StopDate.HasValue)
			{
				entryQRDA.effectiveTimeHigh = item.StopDate.Value.ToString(DateTimeFormat);
			}

			entryQRDA.statusCode = "dispensed";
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
