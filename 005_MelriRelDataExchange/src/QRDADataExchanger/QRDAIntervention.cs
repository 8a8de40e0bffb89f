/*
 * Emits "Intervention, Performed" entries for the patient's clinical assessments whose type is the
 * string "2". Each entry is coded in SNOMED CT and attached to the document's intervention
 * collection. The shared `QRDABase` supplies the list conversion, with this class providing the
 * code, code system and entry construction.
 */
using System.Collections.Generic;
using System.Linq;
using QRDAGenerator;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataExchange.QRDADataExchanger;

namespace MelriRel.DataExchange.QRDADataExchanger
{
	public class QRDAIntervention : QRDABase<PatientClinicalAssessment, Intervention>
	{
		public QRDAIntervention(Patient patient, string strMeasureTitle, DataContextWrapper dc)
			: base(patient, strMeasureTitle, dc) { }

		protected override string EntryTitle
		{
			get
			{
				return "Intervention, Performed:";
			}
		}

		protected override string GetEntryCode(PatientClinicalAssessment entity)
		{
			return entity.SNOMED;
		}
		protected override QRDACodeSystemType GetEntryCodeSystem(PatientClinicalAssessment entity)
		{
			return QRDACodeSystemType.SNOMED_CT_CODE;
		}

		public override void GenerateQRDA(QRDA c)
		{
			// `ClinicalAssessmentType` is a string column, so the filter compares against "2" and
			// not a number.
			var coll = _patient.PatientClinicalAssessments
				.Where(p => p.ClinicalAssessmentType == 2.ToString()).ToList();
			c.interventionColl.AddRange(GenerateQRDACommentList(coll));
		}

		/// <summary>
		/// Starts the text from title plus description. When a value set with an OID was matched,
		/// that value set's quality data element name replaces the text. Without an OID, a fixed
		/// fallback value-set OID is used and the composed text stays. Missing dates become empty
		/// strings independently for low and high.
		/// </summary>
		protected override Intervention GenerateQRDACommentObject(PatientClinicalAssessment item, Valueset currentValue, string strCode, string strID)
		{
			var entryQRDA = new Intervention();
			entryQRDA.text = GetText(EntryTitle, item.Description);
			entryQRDA.id = strID;
			entryQRDA.snomedCode = strCode;
			entryQRDA.effectiveTimeLow = item.ClinicalAssessmentDate.HasValue ? item.ClinicalAssessmentDate.Value.ToString(DateTimeFormat) : "";
			entryQRDA.effectiveTimeHigh = item.ClinicalAssessmentDateTo.HasValue ? item.ClinicalAssessmentDateTo.Value.ToString(DateTimeFormat) : "";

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
