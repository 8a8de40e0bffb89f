/*
 * Maps the patient record onto a CCDA PatientRole, covering names, gender, birth time, race,
 * ethnicity, addresses, language, phones and email. Coded fields fall back to fixed codes such as
 * U, ASKU, UNK or en-US when the source value is missing or unmatched. Race and language are
 * looked up through the data context, while ethnicity comes from a static item list.
 */
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using BelneTor.CCDA;
using WinApp.DataHelpers;
using System.Linq;
using WinApp.GeneralModules.DataAccess;

namespace MelriRel.DataExchange.CCDADataExchanger {
    public class CCDAPatientGenerator : CCDABase {
        public CCDAPatientGenerator(IDataContextWrapper dc, Patient patient) : base(dc, patient) { }

        public PatientRole GetPatient() {

            var pGen = new PatientRole();
            pGen.mrn = _patient.Code;
            pGen.patientFamilyName = _patient.LastName;
            pGen.patientFirstName = _patient.FirstName;
            pGen.patientMiddleName = _patient.MiddleName;
            pGen.patientSuffix = _patient.PersOrg.LastNameSuffix;
            // SexName is compared with the enum names, so Female gives F, Male gives M, and
            // anything else, including null, gives U.
            pGen.administrativeGenderCode = _patient.SexName == SexEntity.Female.ToString() ? "F" :
                                                _patient.SexName == SexEntity.Male.ToString() ? "M" : "U";
            pGen.administrativeGenderDisplayName = _patient.SexName;
            pGen.patientPreviousName = _patient.PersOrg.PreviousName;
            // Birth time is left unset when no birthday is recorded.
            if (_patient.Birthday.HasValue) {
                pGen.birthTime = _patient.Birthday.Value.ToString(DateFullFormat);
            }

            pGen.maritalStatusDisplayName = _patient.MaritalStatus;

            if (_patient.RaceCollection.Count == 0) {
                pGen.race = "ASKU";
                pGen.raceCode = "ASKU";
            }
            else {
                var races = DataAccess.Accessor.Configuration.RaceDAO.GetList(_dc);

                // Index 0 fills the primary race fields, and every later entry overwrites the same
                // additional fields, so only the last matched later race remains. An ID missing
                // from the lookup list is skipped and is not promoted to primary.
                for (var i = 0; i < _patient.RaceCollection.Count; i++) {
                    var race = races.FirstOrDefault(q => q.ID == _patient.RaceCollection[i]);
                    if (race != null) {
                        if (i == 0) {
                            // Without a general code, the race stands alone, with ASKU used when
                            // its code is null. With a general code, the general race becomes
                            // primary and the specific race goes to the granular fields.
                            if (string.IsNullOrEmpty(race.GeneralCode)) {
                                pGen.race = race.Name;
                                pGen.raceCode = race.RaceCode ?? "ASKU";
                            }
                            else {
                                pGen.race = race.GeneralName;
                                pGen.raceCode = race.GeneralCode;
                                pGen.granularRace = race.Name;
                                pGen.granularRacecode = race.RaceCode;
                            }
                        }
                        else {
                            if (string.IsNullOrEmpty(race.GeneralCode)) {
                                pGen.additionalrace = race.Name;
                                pGen.additionalraceCode = race.RaceCode;
                            }
                            else {
                                pGen.additionalrace = race.GeneralName;
                                pGen.additionalraceCode = race.GeneralCode;
                                pGen.additionalgranularRace = race.Name;
                                pGen.additionalgranularRacecode = race.RaceCode;
                            }
                        }
                    }
                }
            }

            // Ethnicity is matched on the IsHispanic value. Granular codes are filled only when
            // the matched item's CDACode is empty, and an unmatched value gives UNK for both code
            // and name.
            var ethnicity = HispanicType.Items.FirstOrDefault(x => x.ID == _patient.IsHispanic);
            if (ethnicity != null) {
                pGen.ethnicGroupCode = ethnicity.CDACode;
                pGen.ethnicGroupCodeDisplayName = ethnicity.CDAName;
                if (string.IsNullOrEmpty(pGen.ethnicGroupCode)) {
                    pGen.granularethnicGroupCode = ethnicity.GranularethnicCDACode;
                    pGen.granularethnicGroupCodeDisplayName = ethnicity.GranularethnicCDAName;
                }
            }
            else {
                pGen.ethnicGroupCode = "UNK";
                pGen.ethnicGroupCodeDisplayName = "UNK";
            }

            pGen.patientAddress.streetAddressLine = _patient.PersOrg.AddressLine1;
            pGen.patientAddress.SetCity(_patient.PersOrg.CityName);
            pGen.patientAddress.SetCountryStateZipCode(_patient.PersOrg);
            pGen.patientPreviousAddress.PopulatePreviousFrom(_patient);

            if (_patient.PreferredLanguageID != null) {
                var lang = _dc.PreferredLanguages.FirstOrDefault(c => c.ID == _patient.PreferredLanguageID.Value);
                pGen.languageCommunication = lang?.ISOCode;
            }
            // A missing language, an unmatched ID or the code eng all end as en-US; any other ISO
            // code, for example spa, is kept.
            if (string.IsNullOrEmpty(pGen.languageCommunication) || pGen.languageCommunication == "eng") {
                pGen.languageCommunication = "en-US";
            }
            pGen.patientAddress.phone = _patient.HomePhone.FormatForCCDA();
            pGen.patientAddress.mobile = _patient.MobilePhone.FormatForCCDA();
            pGen.patientAddress.email = GetHomeEmail(_patient.HomeEmail);
            return pGen;
        }

        /// <summary>
        /// A blank or whitespace value gives null; otherwise the value is prefixed with mailto:.
        /// </summary>
        string GetHomeEmail(string email) {
            if (string.IsNullOrWhiteSpace(email)) return null;
            return "mailto:" + email;
        }
    }
}
