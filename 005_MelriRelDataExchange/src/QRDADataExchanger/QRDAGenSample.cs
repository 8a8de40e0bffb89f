using System;
using MelriRel.BussinessManager;
using MelriRel.BussinessManager.Dictionaries;
using QRDAGenerator;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.Interfaces;
namespace MelriRel.DataExchange.QRDADataExchanger
{
	public class QRDAGenSample
	{
		private readonly Patient _patient;
		private readonly Practice _practice;
		private readonly DataContextWrapper _dc;
		private readonly string _strMeasureTitle;
		private readonly DateTime _fromDate;
		private readonly DateTime _toDate;

		/// <summary>
		/// Pattern for every timestamp written into the document: year, month, day, 24-hour hour,
		/// minute and second with no separators, so a time of 2:05:09 PM ends in "140509".
		/// </summary>
		private string _strDateTimeFormation = "yyyyMMddHHmmss";

		/// <summary>
		/// Only stores its arguments and checks none of them. The generation methods dereference
		/// `_patient` throughout, and `GenerateQRDA1` splits `_strMeasureTitle`, so both must be
		/// non-null before generation.
		/// </summary>
		public QRDAGenSample(Patient patient, Practice practice, string strMeasureTitle, DataContextWrapper dc, DateTime fromDate, DateTime toDate)
		{
			_patient = patient;
			_practice = practice;
			_strMeasureTitle = strMeasureTitle;
			_dc = dc;
			_fromDate = fromDate;
			_toDate = toDate;
		}

		/// <summary>
		/// Copies demographics into `patientRoleObj` and sets the document author name. Unknown or
		/// missing values become coded defaults ("U", "ASKU") or literal placeholders, so those
		/// fields are never left empty by this method.
		/// </summary>
		private void GeneratePatientObject(QRDA c)
		{
			c.patientRoleObj.patientGivenName = _patient.FirstName;
			c.patientRoleObj.id = _patient.ID.ToString();
			c.patientRoleObj.patientFamilyName = _patient.LastName;
			// Compares the stored sex name with the `SexEntity` enum member names; any other
			// value, including null, becomes "U".
			c.patientRoleObj.administrativeGenderCode = _patient.SexName == SexEntity.Female.ToString() ? "F" :
														_patient.SexName == SexEntity.Male.ToString() ? "M" : "U";
			var birthDay = _patient.Birthday;
			// The hour is added only when both the date and the hour exist. A birthday with hour
			// 14 formats with "140000" as its time part, and a missing birthday becomes an empty
			// string.
			if (_patient.BirthdayHour != null && birthDay != null) birthDay = birthDay.Value.AddHours(_patient.BirthdayHour.Value);
			c.patientRoleObj.birthTime = birthDay?.ToString(_strDateTimeFormation) ?? string.Empty;
			// Only the first race in the collection is reported; a patient with no race gets
			// "ASKU" as both code and display name.
			if (_patient.RaceCollection.Count == 0)
			{
				c.patientRoleObj.raceCode = "ASKU";
				c.patientRoleObj.raceCodeDisplayName = "ASKU";
			}
			else
			{
				string strCode = string.Empty;
				string strName = _patient.GetRaceName(_dc, _patient.RaceCollection[0]);
				// Maps the race display name to a CDC race code. "Other", "Declined" and
				// "Hispanic/Latino" all share one code, and any unlisted name becomes "ASKU" while
				// keeping its original display name.
				switch (strName)
				{
					case "Caucasian":
					case "White":
						strCode = "2106-3";
						break;
					case "American Indian or Alaska Native":
						strCode = "1002-5";
						break;
					case "Black or African American":
						strCode = "2054-5";
						break;
					case "Asian":
						strCode = "2028-9";
						break;
					case "Native Hawaiian or Other Pacific Islander":
						strCode = "2076-8";
						break;
					case "Other":
					case "Declined":
					case "Hispanic/Latino":
						strCode = "2131-1";
						break;
					case "Declines to Specify":
						strCode = "ASKU";
						break;
					default:
						strCode = "ASKU";
						break;
				}
				c.patientRoleObj.raceCode = strCode;
				c.patientRoleObj.raceCodeDisplayName = strName;
			}
			// No ethnicity recorded (IsHispanic NULL) or an unlisted value counts as Unknown; a type
			// without a CDC code goes out as its null flavor ("UNK", or "ASKU" when declined).
			var hispanicValue = HispanicType.Items.FirstOrDefault(x => x.ID == _patient.IsHispanic) ?? HispanicType.Unknown;
			c.patientRoleObj.ethnicGroupCode = hispanicValue.CDACode ?? hispanicValue.GranularethnicCDACode;
			c.patientRoleObj.ethnicGroupCodeDisplayName = hispanicValue.CDAName;
			c.patientRoleObj.insuranceProvider = "Other";
			// Overwrites the patient ID assigned above, so the emitted id is always a fresh
			// 32-hex-digit GUID rather than the database ID.
			c.patientRoleObj.id = Guid.NewGuid().ToString().Replace("-", "");
			c.authorName = "Auto Generated";
			// Home phone is preferred, then office phone, then the placeholder. The placeholder is
			// not 10 characters long, so `ToPhoneFormation` passes it through unchanged.
			c.patientRoleObj.telecom = ToPhoneFormation(GetHaveValueData(_patient.HomePhone, GetHaveValueData(_patient.OfficePhone, "tel:+0-000-000-0000")), isPatientPhone: true);
			c.patientRoleObj.streetAddressLine = GetHaveValueData(_patient.PersOrg.AddressLine1, "No address");
			c.patientRoleObj.city = GetHaveValueData(_patient.PersOrg.CityName, "No City");
			c.patientRoleObj.state = _patient.PersOrg.GetStateCode();
			c.patientRoleObj.postalCode = _patient.PersOrg.GetZipCode(false);
			c.patientRoleObj.country = "US";
			// An ID with no matching `PreferredLanguages` row yields null. No ID at all means
			// "eng", and "eng" from either path is then rewritten to "en-US".
			if (_patient.PreferredLanguageID.HasValue)
			{
				var languageCommusication = _dc.PreferredLanguages.FirstOrDefault(p => p.ID == _patient.PreferredLanguageID);
				c.patientRoleObj.languageCommunication = (languageCommusication == null) ? null : languageCommusication.ISOCode;
			}
			else
			{
				c.patientRoleObj.languageCommunication = "eng";
			}
			if (c.patientRoleObj.languageCommunication == "eng")
			{
				c.patientRoleObj.languageCommunication = "en-US";
			}
		}

		/// <summary>
		/// Example: title "Medication, Active:" with empty description gives "Medication, Active";
		/// with "Aspirin" it gives "Medication, Active: Aspirin".
		/// </summary>
		private string GetText(string title, string decription)
		{
			if (string.IsNullOrEmpty(decription)) return title.TrimEnd(':');
			return title + " " + decription;
		}

		/// <summary>
		/// Turns each non-deleted vital-sign record into up to three LOINC findings (systolic,
		/// diastolic, BMI), one for each value that is present. They are appended after whatever
		/// `QRDAPhysicalExams` has already added.
		/// </summary>
		private void GeneratePhysicalExamCommObject(QRDA c)
		{
			foreach (var item in _patient.PatientVitals.Where(p => !p.IsDeleted))
			{
				if (item.IsDeleted) continue;
				if (item.MainSystolic != null)
				{
					PhysicalExamFinding objPhysicalExamFinding = GetPhysiscalFinding(item, true);
					c.physicalExamFindingsColl.Add(objPhysicalExamFinding);
				}

				if (item.MainDiastolic != null)
				{
					PhysicalExamFinding objPhysicalExamFinding = GetPhysiscalFinding(item, false);
					c.physicalExamFindingsColl.Add(objPhysicalExamFinding);
				}

				if (item.BMI != null)
				{
					var entryQRDA = new PhysicalExamFinding();
					entryQRDA.text = "Physical Exam, Finding: BMI LOINC Value";
					entryQRDA.id = item.ID.ToString();
					entryQRDA.code = "39156-5";
					entryQRDA.codeSystem = "2.16.840.1.113883.6.1";

					// Low and high are the same instant, marking a single measurement; without a
					// vital date both stay unset.
					if (item.VitalDate.HasValue)
					{
						entryQRDA.effectiveTimeLow = item.VitalDate.Value.ToString(_strDateTimeFormation);
						entryQRDA.effectiveTimeHigh = item.VitalDate.Value.ToString(_strDateTimeFormation);
					}

					entryQRDA.statusCode = "completed";
					entryQRDA.value = item.BMI.ToString();
					entryQRDA.unit = "kg/m2";
					entryQRDA.valueSet = "2.16.840.1.113883.3.600.1.681";

					c.physicalExamFindingsColl.Add(entryQRDA);
				}
			}
		}

		/// <summary>
		/// `isMainSystolic` picks the systolic or the diastolic code, value and value set. Callers
		/// must only pass a vital whose chosen pressure is non-null, because `.Value` throws
		/// otherwise.
		/// </summary>
		private PhysicalExamFinding GetPhysiscalFinding(PatientVital patientVital, bool isMainSystolic)
		{
			var entryQRDA = new PhysicalExamFinding();
			entryQRDA.text = isMainSystolic ? "Physical Exam, Finding: Systolic Blood Pressure" : "Physical Exam, Finding: Diastolic Blood Pressure";
			entryQRDA.id = patientVital.ID.ToString();
			entryQRDA.code = isMainSystolic ? "8480-6" : "8462-4";
			entryQRDA.codeSystem = "2.16.840.1.113883.6.1";

			if (patientVital.VitalDate.HasValue)
			{
				entryQRDA.effectiveTimeLow = patientVital.VitalDate.Value.ToString(_strDateTimeFormation);
				entryQRDA.effectiveTimeHigh = patientVital.VitalDate.Value.ToString(_strDateTimeFormation);
			}

			entryQRDA.statusCode = "completed";
			entryQRDA.value = isMainSystolic ? patientVital.MainSystolic.Value.ToString() : patientVital.MainDiastolic.Value.ToString();
			entryQRDA.unit = "mmHg";
			entryQRDA.valueSet = isMainSystolic ? "2.16.840.1.113883.3.526.3.1032" : "2.16.840.1.113883.3.526.3.1033";
			return entryQRDA;
		}

		private void GenerateReportingObject(QRDA c)
		{
			var fromData = _fromDate;
			var toDate = _toDate;
			const string formatString = "MMMM dd, yyyy HH:mm";
			// The title uses a long month name and a 24-hour clock, for example "Reporting period:
			// <Month dd, yyyy HH:mm> - <Month dd, yyyy HH:mm>". The effective times use the
			// compact document pattern.
			c.reportingParametersObj.title = string.Format("Reporting period: {0} - {1}", fromData.ToString(formatString), toDate.ToString(formatString));
			c.reportingParametersObj.effectiveTimeLow = fromData.ToString(_strDateTimeFormation);
			c.reportingParametersObj.effectiveTimeHigh = toDate.ToString(_strDateTimeFormation);
		}

		/// <summary>
		/// Fills the author, custodian and legal authenticator. The provider associated with the
		/// patient supplies the names and NPI, and the practice, falling back to patient data,
		/// supplies the address and phone.
		/// </summary>
		private void GenerateQRDABaseObject(QRDA c)
		{
			// Any exception ends the filling here and is swallowed, so fields set before it keep
			// their values and the rest stay at whatever `QRDA` initialised them to.
			try
			{
				if (_patient.PatientAssociation != null)
				{
					if (_patient.PatientAssociation.ProviderID != null)
					{
						// A provider without a `PersOrg` gives empty names. The legal
						// authenticator always mirrors the author's names.
						c.authorObj.fname = _patient.PatientAssociation.Provider.PersOrg != null ? _patient.PatientAssociation.Provider.PersOrg.FirstName : "";
						c.authorObj.lname = _patient.PatientAssociation.Provider.PersOrg != null ? _patient.PatientAssociation.Provider.PersOrg.LastName : "";
						c.legalObj.assignedPerson_givenName = c.authorObj.fname;
						c.legalObj.assignedPerson_familyName = c.authorObj.lname;
						if (_patient.PatientAssociation.Provider.ProviderLicenseID != null)
						{
							c.authorObj.NPI = _patient.PatientAssociation.Provider.ProviderLicense.NPI;
						}
					}
				}

					
				// Applies when there is no associated provider, no licence, or an empty NPI, so
				// the author always carries a nine-digit NPI.
				if (string.IsNullOrEmpty(c.authorObj.NPI))
				{
					c.authorObj.NPI = "999999999";
				}
				c.authorObj.TIN = "12345";
				c.authorObj.CCN = "12345";

				// With no practice, the custodian and legal address, phone and time are not set at
				// all by this method.
				if (_practice != null)
				{
					c.custodianObj.name = _practice.Name;

					// Practice office phone first, then patient home, patient office, placeholder.
					// The chosen number is formatted in the "(xxx)xxx-xxxx" style.
					c.custodianObj.telecom = GetHaveValueData(_practice.OfficePhone, GetHaveValueData(_patient.HomePhone, GetHaveValueData(_patient.OfficePhone, "tel:+0-000-000-0000")));
					c.custodianObj.telecom = ToPhoneFormation(c.custodianObj.telecom, isPatientPhone: false);
					c.custodianObj.streetAddressLine = GetHaveValueData(_practice.GetAddress(), GetHaveValueData(_patient.PersOrg.AddressLine1, "No address"));
					c.custodianObj.city = GetHaveValueData(_practice.GetCityName(), GetHaveValueData(_patient.PersOrg.CityName, "No City"));

					c.custodianObj.state = GetHaveValueData(_practice.GetStateCode(), GetHaveValueData(_patient.PersOrg.GetStateCode(), "No State"));
					// Unlike the other address fields this one has no placeholder, so it can end
					// as an empty string.
					c.custodianObj.postalCode = GetHaveValueData(_practice.PersOrg.ZipCode, GetHaveValueData(_patient.PersOrg.GetZipCode(false), ""));
					c.custodianObj.country = "US";

					// `DateTime.Today` is midnight, so the time portion is always "000000".
					c.legalObj.time = DateTime.Today.ToString(_strDateTimeFormation);
					// The legal authenticator reuses the custodian's already-resolved contact
					// data, so it needs the lines above to run first.
					c.legalObj.streetAddressLine = c.custodianObj.streetAddressLine;
					c.legalObj.city = c.custodianObj.city;
					c.legalObj.state = c.custodianObj.state;
					c.legalObj.postalCode = c.custodianObj.postalCode;
					c.legalObj.country = c.custodianObj.country;
					c.legalObj.telecom = c.custodianObj.telecom;
					c.legalObj.representedOrganization_name = _practice.Name;
				}
			}
			catch { }
		}

		/// <summary>
		/// Returns the first argument unless it is null or empty; whitespace counts as a value.
		/// Nesting calls forms a fallback chain that is evaluated left to right.
		/// </summary>
		private string GetHaveValueData(string value1, string value2)
		{
			if (string.IsNullOrEmpty(value1)) return value2;
			return value1;
		}

		/// <summary>
		/// Only exactly 10-character input is reformatted. "5551234567" becomes
		/// "tel:+1-555-123-4567" for a patient and "tel:(555)123-4567" otherwise; any other length,
		/// including null or empty, is returned as given.
		/// </summary>
		private string ToPhoneFormation(string phoneNumber, bool isPatientPhone)
		{
			if (string.IsNullOrEmpty(phoneNumber)) return phoneNumber;
			string strResult = string.Empty;
			if (phoneNumber.Length == 10)
			{
				if (isPatientPhone)
					strResult = "tel:+1-" + phoneNumber.Substring(0, 3) + "-" + phoneNumber.Substring(3, 3) + "-" + phoneNumber.Substring(6, 4);
				else
				{
					strResult = "tel:(" + phoneNumber.Substring(0, 3) + ")" + phoneNumber.Substring(3, 3) + "-" + phoneNumber.Substring(6, 4);
				}
			}
			else
				strResult = phoneNumber;
			return strResult;
		}

		/// <summary>
		/// Adds exactly one payer entry with a fresh GUID id. Its start is the primary contract's
		/// start date, an empty string if that date is missing, or five years before now if there
		/// is no contract.
		/// </summary>
		public void GeneratePayerObject(QRDA c)
		{
			var payer = new PatientCharacteristicPayer();
			payer.id = Guid.NewGuid().ToString().Replace("-", "");
			if (_patient.PrimaryInsuranceContract != null)
			{
				payer.effectiveTimeLow = _patient.PrimaryInsuranceContract.EffectiveDateStart == null ? "" :
					_patient.PrimaryInsuranceContract.EffectiveDateStart.Value.ToString(_strDateTimeFormation);
			}
			else
			{
				payer.effectiveTimeLow = DateTime.Now.AddYears(-5).ToString(_strDateTimeFormation);
			}
			payer.statusCode = "completed";
			payer.displayName = "Payment source";
			c.patientCharPayerObj.Add(payer);
		}

		/// <summary>
		/// Callers run this once per sample. Each call builds a new `QRDA`, so repeated calls do
		/// not accumulate entries, though GUIDs and timestamps differ each time.
		/// </summary>
		public string GenerateQRDA1()
		{
			var c = new QRDA();
			c.documentGeneratedDatetime = DateTime.Now.ToString(_strDateTimeFormation);

			// Only a title containing '-' sets the CQM number, taken as the trimmed text before
			// the first dash: "ABC - Title" gives "ABC". A title without a dash leaves `CQMNumber`
			// unset.
			var strTmp = _strMeasureTitle.Split(new[] { '-' });
			if (strTmp.Length > 1)
			{
				c.CQMNumber = strTmp[0].Trim();
			}

			// The header runs before the patient section. Each manager below then appends to its
			// own collection on `c`, so their relative order decides the order of entries within
			// shared collections.
			GenerateQRDABaseObject(c);
			GeneratePatientObject(c);
			GeneratePayerObject(c);

			var diagnosisMgr = new QRDADiagnosis(_patient, _strMeasureTitle, _dc);
			diagnosisMgr.GenerateQRDA(c);

			var encounterMgr = new QRDAEncounter(_patient, _strMeasureTitle, _dc);
			encounterMgr.GenerateQRDA(c);

			var medicationOrderMgr = new QRDAMedicationsOrder(_patient, _strMeasureTitle, _dc);
			medicationOrderMgr.GenerateQRDA(c);

			var medicationAdministeredMgr = new QRDAMedicationAdministered(_patient, _strMeasureTitle, _dc);
			medicationAdministeredMgr.GenerateQRDA(c);

			var medicationDispensedMgr = new QRDAMedicationDispensed(_patient, _strMeasureTitle, _dc);
			medicationDispensedMgr.GenerateQRDA(c);

			var medicationActiveMgr = new QRDAMedicationActive(_patient, _strMeasureTitle, _dc);
			medicationActiveMgr.GenerateQRDA(c);

			var interventionMgr = new QRDAIntervention(_patient, _strMeasureTitle, _dc);
			interventionMgr.GenerateQRDA(c);

			var procedureMgr = new QRDAProcedure(_patient, _strMeasureTitle, _dc);
			procedureMgr.GenerateQRDA(c);

			var providerToProviderMgr = new QRDAProvToProvComm(_patient, _strMeasureTitle, _dc);
			providerToProviderMgr.GenerateQRDA(c);

			var diagnosticStudiesOrderMgr = new QRDADiagnosticStudiesOrder(_patient, _strMeasureTitle, _dc);
			diagnosticStudiesOrderMgr.GenerateQRDA(c);

			var diagnosticCharacteristicsMgr = new QRDACharacteristics(_patient, _strMeasureTitle, _dc);
			diagnosticCharacteristicsMgr.GenerateQRDA(c);

			var physicalExamsMgr = new QRDAPhysicalExams(_patient, _strMeasureTitle, _dc);
			physicalExamsMgr.GenerateQRDA(c);

			// Runs after `QRDAPhysicalExams`, so vital-sign findings follow that manager's entries
			// in `physicalExamFindingsColl`.
			GeneratePhysicalExamCommObject(c);

			var riskCatAssessmentMgr = new QRDARiskCatAssessmentComm(_patient, _strMeasureTitle, _dc);
			riskCatAssessmentMgr.GenerateQRDA(c);

			var labResultsMgr = new QRDALabresults(_patient, _strMeasureTitle, _dc);
			labResultsMgr.GenerateQRDA(c);

			GenerateReportingObject(c);

			var functionalStatusMgr = new QRDAFunctionalStatus(_patient, _strMeasureTitle, _dc);
			functionalStatusMgr.GenerateQRDA(c);

			var diagnosticstudiesMgr = new QRDADiagnosticstudies(_patient, _strMeasureTitle, _dc);
			diagnosticstudiesMgr.GenerateQRDA(c);

			var labOrdersMgr = new QRDALaborders(_patient, _strMeasureTitle, _dc);
			labOrdersMgr.GenerateQRDA(c);

			// The filled object produces the final document string itself.
			return c.GenerateQRDA1();
		}
	}
}
