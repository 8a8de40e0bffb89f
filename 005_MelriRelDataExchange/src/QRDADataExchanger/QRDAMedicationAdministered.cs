/*
 * Emits "Medication, Administered" entries from the patient's current, non-deleted immunizations,
 * coded by CVX. When the first value-set match has no OID, a second lookup is tried through the
 * immunization's linked procedure CPT code before a fixed fallback OID is used. `QRDABase` drives
 * the conversion.
 */
using System.Collections.Generic;
using System.Linq;
using QRDAGenerator;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;

namespace MelriRel.DataExchange.QRDADataExchanger
{
	public class QRDAMedicationAdministered : QRDABase<PatientImmunization, MedicationAdministered>
	{
		public QRDAMedicationAdministered(Patient patient, string strMeasureTitle, DataContextWrapper dc)
			: base(patient, strMeasureTitle, dc) { }

		protected override string EntryTitle
		{
			get
			{
				return "Medication, Administered:";
			}
		}

		protected override string GetEntryCode(PatientImmunization entity)
		{
			return entity.CVXCode;
		}
		protected override QRDACodeSystemType GetEntryCodeSystem(PatientImmunization entity)
		{
			return QRDACodeSystemType.CVX_CODE;
		}

		public override void GenerateQRDA(QRDA c)
		{
			var coll = GetMedicationAdministeredDatabase();
			c.medicationAdministeredObjColl.AddRange(GenerateQRDACommentList(coll));
		}

		private List<PatientImmunization> GetMedicationAdministeredDatabase()
		{
			return _patient.PatientImmunizations.Where(p => p.IsCurrent && !p.IsDeleted).ToList();
		}

		/// <summary>
		/// Unlike the medication sections, a missing `InjectionDateTo` leaves the high time empty
		/// instead of copying the low time.
		/// </summary>
		protected override MedicationAdministered GenerateQRDACommentObject(PatientImmunization item, Valueset currentValue, string strCode, string strID)
		{
			var entryQRDA = new MedicationAdministered();
			entryQRDA.text = GetText(EntryTitle, item.ImmunizationName);
			entryQRDA.id = strID;
			entryQRDA.code = strCode;
			entryQRDA.codeSystem = GetCodeSystemOID(QRDACodeSystemType.CVX_CODE);
			entryQRDA.effectiveTimeLow = item.InjectionDate.HasValue ? item.InjectionDate.Value.ToString(DateTimeFormat) : "";
			entryQRDA.effectiveTimeHigh = item.InjectionDateTo.HasValue ? item.InjectionDateTo.Value.ToString(DateTimeFormat) : "";


			entryQRDA.statusCode = "completed";
			if (!string.IsNullOrEmpty(currentValue.ValueSetOID))
			{
				entryQRDA.text = currentValue.QualityDataElement;
				entryQRDA.valueSet = currentValue.ValueSetOID;
			}
			else
			{
				// A second lookup by CPT code, under the same entry title, is tried only when a
				// procedure code is linked. If it returns nothing, the original `currentValue` is
				// kept.
				if (item.ProcedureCode != null)
					currentValue = (from c in GetValueSet(item.ProcedureCode.CPTCode, EntryTitle, item) select c).FirstOrDefault() ?? currentValue;
				// The text changes only when the resolved value set names a quality data element.
				// The OID falls back to the fixed value only when neither lookup supplied one.
				if (!string.IsNullOrEmpty(currentValue.QualityDataElement))
				{
					entryQRDA.text = currentValue.QualityDataElement;
				}
				entryQRDA.valueSet = !string.IsNullOrEmpty(currentValue.ValueSetOID) ? currentValue.ValueSetOID : "2.16.840.1.113883.3.526.3.1288";
			}

			return entryQRDA;
		}
	}
}
