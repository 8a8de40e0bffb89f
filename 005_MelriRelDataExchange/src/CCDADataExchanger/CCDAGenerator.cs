/*
 * Assembles a CCDA document for one patient and returns it as a string. Header fields, the author
 * (shared with the data enterer), the patient, the facility address, the primary provider and the
 * care team are filled first. Each requested section ID then runs its own generator, and a section
 * list is attached only when non-empty. Encounters from two section types are gathered into one
 * list. Goals, health concerns, assessments and discharge instructions are added whatever sections
 * were requested, and the serialized XML has empty namespace declarations stripped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using BelneTor.CCDA;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.BussinessManager.Configuration;
using WinApp.Objects;

namespace MelriRel.DataExchange.CCDADataExchanger
{
    public class CCDAGenerator
    {
        private const string FullFormation = "yyyyMMddHHmmss";
        /// <summary>
        /// Care-plan members with this MemberType are taken as the primary physician in
        /// GetPrimaryProvider.
        /// </summary>
        private const int PrimaryCarePhysicianMemberType = 1;
        /// <summary>
        /// Problem TypeID whose notes supply the discharge instructions at the end of GenerateCCDA.
        /// </summary>
        private const int HospitalProblemTypeID = 2;
        private static Address GetFacilityAddress(Patient patient, Practice practice)
        {
            var address = new Address();
            // With no facility on the patient's association, the practice address replaces the
            // empty Address created above.
            if (patient.PatientAssociation?.Facility == null)
            {
                address = practice.ToAddress();
            }
            else
            {
                var facility = patient.PatientAssociation.Facility;
                address.name = facility.Name;
                address.streetAddressLine = facility.PersOrg.AddressLine1;
                address.SetCity(facility.PersOrg.CityName);
                address.SetCountryStateZipCode(facility.PersOrg);
                address.phone = facility.PersOrg.GetOfficePhone();
                // Facility ID 5 gives the id facility_5.
                address.id = "facility_" + facility.ID.ToString();
            }

            return address;
        }

        private static AssignedPerson GetPrimaryProvider(IDataContextWrapper dc, Patient patient, Practice practice)
        {
            Provider provider = null;
            // Precedence: any care-plan providers at all means only those are searched, so if none
            // has the primary member type the result falls to the practice even when the
            // association names a provider.
            if (patient.PatientCarePlanProviders.Any())
            {
                var primaryId = patient.PatientCarePlanProviders.FirstOrDefault(p => p.MemberType == PrimaryCarePhysicianMemberType)?.MemberID;
                if (primaryId.HasValue)
                {
                    provider = ProviderMgr.GetSingle(dc, primaryId.Value);
                }
            }
            else if (patient.PatientAssociation?.Provider == null)
            {
                // With neither care-plan providers nor an associated provider, the first provider
                // whose PersOrg is not inactive is used.
                provider = ProviderMgr.GetList(dc).FirstOrDefault(p => !p.PersOrg.Inactive);
            }
            else
            {
                provider = patient.PatientAssociation.Provider;
            }
            // A provider that cannot be resolved (missing ID or no active provider) yields the
            // practice as the assigned person.
            if (provider != null)
            {
                return provider.ToAssignedPerson(patient);
            }
            else
            {
                //return default facility as primary provider
                return practice.ToAssignedPerson(patient);
            }
        }



        public static string GenerateCCDA(IDataContextWrapper dc, Patient patient, Practice practice, CCDAType ccdaType = CCDAType.Summary)
        {
            // Requests every section ID from CCDASectionType.GetItemIDs(), with no explicit user
            // and no date range.
            return GenerateCCDA(dc, patient, CCDASectionType.GetItemIDs(), practice, ccdaType);
        }

        public static string GenerateCCDA(IDataContextWrapper dc, Patient patient, IList<Int32> ccdaSectionTypes, Practice practice, CCDAType ccdaType = CCDAType.Summary, Guid? currentUserID = null, DateRange dateRange = null)
        {
            // EHRID and DocumentID are new GUIDs on every call, so two documents for the same
            // patient never share them.
            var ccda = new CCDA()
            {
                EHRName = "BelneTor EHR",
                EHRID = Guid.NewGuid().ToString(),
                DocumentID = "documentid_" + Guid.NewGuid().ToString(),
            };

            // A null currentUserID makes GetAuthor use the application's current user.
            var author = AuthorUtil.GetAuthor(dc, currentUserID, patient);
            ccda.author = author;

            // Each branch pairs a document code with its display name; only Referral differs from
            // the summary default.
            if (ccdaType == CCDAType.Referral)
            {
                ccda.CCDACode = "57133-1";
                ccda.CCDADisplayName = "Referral Note";
                //because transition summary is to the referrer, so set the address to be referrer
                if (patient.PatientAssociation?.ReferringPhysician != null)
                {
                    // The recipient is set only when the association has a referring physician;
                    // otherwise the referral carries none.
                    var recepient = new InformationRecepient
                    {
                        familyName = patient.PatientAssociation.ReferringPhysician.PersOrg.LastName,
                        givenName = patient.PatientAssociation.ReferringPhysician.PersOrg.FirstName,
                    };
                    ccda.informationRecepient = recepient;
                }
            }
            else
            {
                ccda.CCDACode = "34133-9";
                ccda.CCDADisplayName = "Summarization of episode note";
            }

            // Local time with no offset, e.g. 14:05:09 ends in 140509.
            ccda.CCDAEffectiveTimeValue = DateTime.Now.ToString(FullFormation);
            // The data enterer copies the author's name and provider id, so both roles name the
            // same person.
            var dateEntererObj = new DataEnterer()
            {
                familyName = author.familyName,
                givenName = author.givenName,
                providerid = author.providerid,
            };
            ccda.dataEnterer = dateEntererObj;

            var chiefcomplaint = new CCDAChiefComplaintGenerator(dc, patient).GetChiefcomplaint();
            // An empty or null chief complaint leaves the field unset.
            if (!String.IsNullOrEmpty(chiefcomplaint))
            {
                ccda.Chiefcomplaint = chiefcomplaint;
            }



            var patientRoleObj = new CCDAPatientGenerator(dc, patient).GetPatient();
            ccda.patientRoleObj = patientRoleObj;

            var facilityAddressObj = GetFacilityAddress(patient, practice);
            ccda.FacilityAddressObj = facilityAddressObj;

            var primaryProviderObj = GetPrimaryProvider(dc, patient, practice);
            if (primaryProviderObj != null)
            {
                ccda.PrimaryProviderObj = primaryProviderObj;
            }

            var careTeamObj = new CCDACareTeamGenerator(dc, patient).GetCareTeams(practice);
            // When the care-team generator returns nothing, the primary provider becomes the only
            // member; the list must accept Add for this.
            if (!careTeamObj.Any())
            {
                careTeamObj.Add(primaryProviderObj);
            }
            ccda.careTeamObj = careTeamObj;



            // Filled by both the EncounterDiagnosis and Encounter sections and attached once after
            // the loop, in the order those IDs appear in ccdaSectionTypes.
            var encounters = new List<Encounter>();
            // IDs matching no branch are ignored. A repeated ID runs its generator again: list
            // sections are reassigned, while encounter sections append to the shared list again.
            foreach (var sectionType in ccdaSectionTypes)
            {
                if (sectionType == CCDASectionType.Problem.ID)
                {
                    // dateRange reaches only the problem, procedure, vital-sign, medication,
                    // administered-medication and immunization generators; the other sections take
                    // no range.
                    var problems = new CCDAProblemGenerator(dc, patient).GetProblems(dateRange);
                    if (problems.Count > 0)
                    {
                        ccda.problemListObj = problems;
                    }
                }
                else if (sectionType == CCDASectionType.Result.ID)
                {
                    var results = new CCDAResultGenerator(dc, patient).GetResults();
                    if (results.Count > 0)
                    {
                        ccda.resultListObj = results;
                    }
                }
                else if (sectionType == CCDASectionType.EncounterDiagnosis.ID)
                {
                    encounters.AddRange(new CCDAEncounterGenerator(dc, patient).GetProblemEncounters(practice));
                }
                else if (sectionType == CCDASectionType.Encounter.ID)
                {
                    // Clinical encounters are exported only when this setting allows it, checked
                    // each time the Encounter ID is met.
                    if (BelneTorSettingMgr.IsExportPatientClinicalEncounterToCCDA(dc))
                    {
                        encounters.AddRange(new CCDAEncounterGenerator(dc, patient).GetEncounters(practice));
                    }
                }
                else if (sectionType == CCDASectionType.VitalSign.ID)
                {
                    var vitalSigns = new CCDAVitalSignGenerator(dc, patient).GetVitalSigns(dateRange);
                    if (vitalSigns.Count > 0)
                    {
                        ccda.vitalSignListObj = vitalSigns;
                    }
                }
                else if (sectionType == CCDASectionType.SocialHistory.ID)
                {
                    var socialHistories = new CCDASocialHistoryGenerator(dc, patient).GetSocialHistories();
                    if (socialHistories.Count > 0)
                    {
                        ccda.socialHistoryListObj = socialHistories;
                    }
                }
                else if (sectionType == CCDASectionType.Procedure.ID)
                {
                    // Procedures come from the problem generator, not a separate procedure
                    // generator.
                    var procedures = new CCDAProblemGenerator(dc, patient).GetProcedures(practice, dateRange);
                    if (procedures.Count > 0)
                    {
                        ccda.procedureListObj = procedures;
                    }
                }
                else if (sectionType == CCDASectionType.CarePlan.ID)
                {
                    var carePlans = new CCDACarePlanGenerator(dc, patient).GetCarePlans();
                    if (carePlans.Count > 0)
                    {
                        ccda.carePlanListObj = carePlans;
                    }
                }
                else if (sectionType == CCDASectionType.Instruction.ID)
                {
                    // Instructions, care plans and referrals all come from CCDACarePlanGenerator,
                    // each through a new instance.
                    var instructions = new CCDACarePlanGenerator(dc, patient).GetInstructions();
                    if (instructions.Count > 0)
                    {
                        ccda.instructionListObj = instructions;
                    }
                }
                else if (sectionType == CCDASectionType.Medication.ID)
                {
                    // The same generator serves two sections; isAdministered false fills the
                    // medication list and true fills the administered list below.
                    var medications = new CCDAMedicationGenerator(dc, patient).GetMedications(isAdministered: false, dateRange: dateRange);
                    if (medications.Count > 0)
                    {
                        ccda.medicationListObj = medications;
                    }
                }
                else if (sectionType == CCDASectionType.Immunization.ID)
                {
                    var immunizations = new CCDAImmunizationGenerator(dc, patient).GetImmunizations(dateRange);
                    if (immunizations.Count > 0)
                    {
                        ccda.immunizationListObj = immunizations;
                    }
                }
                else if (sectionType == CCDASectionType.Allergy.ID)
                {
                    var allergies = new CCDAAllergyGenerator(dc, patient).GetAllergies();
                    if (allergies.Count > 0)
                    {
                        ccda.allergyListObj = allergies;
                    }
                }
                else if (sectionType == CCDASectionType.FunctionalStatus.ID)
                {
                    var functionalStatusList = new CCDAFunctionalStatusGenerator(dc, patient).GetFunctionalStatuses();
                    if (functionalStatusList.Count > 0)
                    {
                        ccda.FunctionalStatusListObj = functionalStatusList;
                    }
                }
                else if (sectionType == CCDASectionType.Referral.ID)
                {
                    var referrals = new CCDACarePlanGenerator(dc, patient).GetReferrals();
                    if (referrals.Count > 0)
                    {
                        ccda.ReferralListObj = referrals;
                    }
                }
                else if (sectionType == CCDASectionType.AdministeredMedication.ID)
                {
                    var medications = new CCDAMedicationGenerator(dc, patient).GetMedications(isAdministered: true, dateRange: dateRange);
                    if (medications.Count > 0)
                    {
                        ccda.medicationAdministedListObj = medications;
                    }
                }
                else if (sectionType == CCDASectionType.FamilyMember.ID)
                {
                    var familyHistoryList = new CCDAFamilyHistoryGenerator(dc, patient).GetFamilyMemberHistories();
                    if (familyHistoryList.Count > 0)
                    {
                        ccda.familyHistoryListObj = familyHistoryList;
                    }
                }
                else if (sectionType == CCDASectionType.Implantable.ID)
                {
                    var implantList = new CCDAImplantGenerator(dc, patient).GetImplants();
                    if (implantList.Count > 0)
                    {
                        ccda.implantListObj = implantList;
                    }
                }
                else if (sectionType == CCDASectionType.ProgressNote.ID)
                {
                    var notes = new CCDAPatientNoteGenerator(dc, patient).GetClinicalNotes();
                    if (notes.Count > 0)
                    {
                        ccda.ClinicalNotesObj = notes;
                    }
                }
            }

            if (encounters.Count > 0)
            {
                ccda.encounterListObj = encounters;
            }

            // Goals, health concerns and assessments are produced even when ccdaSectionTypes does
            // not list them.
            var carePlanGenerator = new CCDACarePlanGenerator(dc, patient);
            //goals
            var goalList = carePlanGenerator.GetGoals();
            if (goalList.Any())
            { 
                ccda.goalListObj = goalList;
            }
            var healthConcernList = carePlanGenerator.GetHealthConcerns();
            if (healthConcernList.Any())
            {
                ccda.healthConcernListObj = healthConcernList;
                // The health status is derived from the first health concern only.
                ccda.healthStatusObj = healthConcernList.FirstOrDefault()?.GetHealthStatus();
            }

            var assessmentlList = carePlanGenerator.GetAssessments();
            if (assessmentlList.Any())
            {
                ccda.assesmentListObj = assessmentlList;
            }

            // Notes of the first problem with the hospital type and a discharge date; null when no
            // problem qualifies.
            ccda.dischargeinstructions = patient.PatientProblems.FirstOrDefault(p => p.TypeID == HospitalProblemTypeID && p.DischargeDates.HasValue)?.Notes;
            // The serialized text has every empty default-namespace declaration removed before it
            // is returned.
            return ccda.GenerateCCDA().Replace("xmlns=\"\"", "");
        }
    }
}
