/*
 * Maps a Patient and its related records into the request objects sent to the remote patient
 * portal: one creates an account and one updates account details. Both public builders fill the
 * same demographic fields in the same way. Phone numbers are stripped of punctuation, gender is
 * reduced to "m", "f" or "u", and two marital status names are folded into "other". The update
 * request also gathers the preferred pharmacy, the primary emergency contact and the care plans
 * through the private helpers below. Unless it is called for a test, it adds the next upcoming
 * appointment too.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.BussinessManager.ListData;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataExchange.UpdoxDataExchanger.Entity;
using WinApp;
using WinApp.DataHelpers;

namespace MelriRel.DataExchange.UpdoxDataExchanger
{
    public class ConvertPatientToPortalAccount
    {
        public static PortalAccountSaveRequest GetPortalAccount(Patient patient)
        {
            // Gender compares SexName, ignoring case, with the Male and Female enum names, and any
            // other value, including null, becomes "u". prefProviderName stays null unless the
            // patient has an association that names a provider.
            var request = new PortalAccountSaveRequest
            {
                address1 = patient.AddressLine1,
                address2 = patient.AddressLine2,
                city = patient.GetCityName(),
                faxNbr = GetPhoneNumber(patient.Fax),
                maritalStatus = GetMaritalStatus(patient.MaritalStatus),
                password = patient.UpdoxPassword,
                patientChartNumber = patient.Code,
                patientDob = patient.Birthday.FormatChineseDate(),
                patientEmail = patient.HomeEmail,
                patientFirstName = patient.FirstName,
                location = patient.Location.GetAddress(),
                homeNbr = GetPhoneNumber(patient.HomePhone),
                cellNbr = GetPhoneNumber(patient.MobilePhone),
                patientGender = string.Compare(patient.SexName, SexEntity.Male.ToString(), StringComparison.OrdinalIgnoreCase) == 0
                    ? "m"
                    : (string.Compare(patient.SexName, SexEntity.Female.ToString(), StringComparison.OrdinalIgnoreCase) == 0 ? "f" : "u"),
                patientId = patient.ID.ToString(),
                patientLastName = patient.LastName,
                prefProviderName = patient.PatientAssociationID == null || patient.PatientAssociation.ProviderID == null ? null : patient.PatientAssociation.Provider.Name,
            };

            return request;
        }

        /// <summary>
        /// Unlike the save request, marital status is lowercased here, and a null value passes
        /// through the null-conditional call. The optional sections below are set only when their
        /// helper returns something, so otherwise they keep their default.
        /// </summary>
        public static PortalAccountInfoUpdateRequest GetPortalAccountInfoUpdateRequest(Patient patient, bool forTest = false)
        {
            var request = new PortalAccountInfoUpdateRequest
            {
                address1 = patient.AddressLine1,
                address2 = patient.AddressLine2,
                city = patient.GetCityName(),
                faxNbr = GetPhoneNumber(patient.Fax),
                maritalStatus = GetMaritalStatus(patient.MaritalStatus)?.ToLower(),
                password = patient.UpdoxPassword,
                patientChartNumber = patient.Code,
                patientDob = patient.Birthday.FormatChineseDate(),
                patientEmail = patient.HomeEmail,
                patientFirstName = patient.FirstName,
                location = patient.Location.GetAddress(),
                homeNbr = GetPhoneNumber(patient.HomePhone),
                cellNbr = GetPhoneNumber(patient.MobilePhone),
                patientGender = string.Compare(patient.SexName, SexEntity.Male.ToString(), StringComparison.OrdinalIgnoreCase) == 0
                    ? "m"
                    : (string.Compare(patient.SexName, SexEntity.Female.ToString(), StringComparison.OrdinalIgnoreCase) == 0 ? "f" : "u"),
                patientId = patient.ID.ToString(),
                patientLastName = patient.LastName,
                prefProviderName = patient.PatientAssociationID == null || patient.PatientAssociation.ProviderID == null ? null : patient.PatientAssociation.Provider.Name,
            };

            var pharmacy = GetUpdoxPharmacy(patient);
            if (pharmacy != null)
                request.pharmacy = pharmacy;

            var emergencyContact = GetUpdoxEmergencyContact(patient);
            if (emergencyContact != null)
                request.emergencyContact = emergencyContact;

            var carePlans = GetUpdoxCarePlans(patient);
            // GetUpdoxCarePlans never returns null, so a patient with no care plans gets an empty
            // array rather than null.
            request.carePlans = carePlans == null ? null : carePlans.ToArray();
            
            // When forTest is true, the appointment lookup is skipped entirely and nextAppointment
            // stays unset.
            if (!forTest)
            {
                var appointment = GetUpdoxNextAppointment(patient);
                if (appointment != null)
                    request.nextAppointment = appointment;
            }
            return request;
        }

        static AppointmentLimited GetUpdoxNextAppointment(Patient patient)
        {
            AppointmentLimited appt = null;
            // An appointment counts while its end time is still in the future, so one already in
            // progress qualifies. Ordering by EndTime then picks the one that finishes soonest.
            var next = AppointList.GetList(patient.ID).Where(s => s.EndTime > DateTime.Now).OrderBy(p => p.EndTime).FirstOrDefault();
            if (next != null)
            {
                // The duration is in whole minutes, with the fraction dropped by the cast. For
                // example, a start at 9:00 and an end at 9:45:30 gives 45.
                appt = new AppointmentLimited
                {
                    active = true,
                    appointmentDate = next.StartTime.FormatChineseDate(),
                    appointmentId = next.ID.ToString(),
                    location = next.Location,
                    apptDuration = (long)next.EndTime.Subtract(next.StartTime).TotalMinutes
                };

                // The provider name comes from the full provider list, matched on
                // CustomFieldProviderID. When nothing matches, provider stays unset.
                if (next.CustomFieldProviderID.HasValue)
                {
                    var provider = ProviderList.GetIDNameCodeList().FirstOrDefault(p => p.ID == next.CustomFieldProviderID.Value);
                    if (provider != null)
                        appt.provider = provider.Name;
                }
            }

            return appt;
        }

        static List<CarePlanLimited> GetUpdoxCarePlans(Patient patient)
        {
            var carePlans = new List<CarePlanLimited>();
            foreach (var cp in patient.PatientCarePlans)
            {
                // The treatment plan text is preferred, and when it is null or empty the
                // assessment is sent as the instruction instead.
                var instruction = cp.GetTreamtPlans();
                if (string.IsNullOrEmpty(instruction))
                    instruction = cp.Assessment;

                var carePlan = new CarePlanLimited
                {
                    planDate = cp.Date.FormatChineseDate(),
                    planInstruction = instruction,
                    planGoal = cp.Name,
                    id = cp.ID
                };
                carePlans.Add(carePlan);
            }

            return carePlans;
        }

        static PatientInsuranceLimited GetUpdoxInsurance(string type, InsuranceContract contract)
        {
            if (contract == null)
                return null;

            var phone = contract.InsuranceCompany?.PersOrg.GetOfficePhone() ?? "";
            phone = phone.Replace("(", "").Replace(" ", "").Replace(")", "").Replace("-", "");
            if (phone.Length > 10)
                phone = "";

            var plan = new PatientInsuranceLimited
            {
                policyGroupId = contract.GroupName,
                companyName = contract.InsuranceCompany?.Name,
                companyPhoneNumber = phone,
                policyId = contract.ContractNumber,
                type = type
            };
            if (contract.Co_Pay.HasValue)
                plan.policyCopayAmount = contract.Co_Pay.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            return plan;
        }

        /// <summary>
        /// Returns null when the patient has no primary emergency contact. Both cellNbr and homeNbr
        /// are filled from the contact's single Phone value after its punctuation is stripped.
        /// </summary>
        static EmergencyContactLimited GetUpdoxEmergencyContact(Patient patient)
        {
            EmergencyContactLimited contact = null;
            if (patient.PrimaryEmergencyContact != null)
            {
                var ec = patient.PrimaryEmergencyContact;
                contact = new EmergencyContactLimited
                {
                    cellNbr = GetPhoneNumber(ec.Phone),
                    name = ec.Name,
                    homeNbr = GetPhoneNumber(ec.Phone)
                };
            }

            return contact;
        }

        static PatientPharmacyLimited GetUpdoxPharmacy(Patient patient)
        {
            PatientPharmacyLimited pp = null;
            // The pharmacy is built only when the patient's association has one. Address, city and
            // fax come from the pharmacy's PersOrg record, while name, phone, state and zip come
            // from the pharmacy itself.
            if (patient.PatientAssociationID.HasValue && patient.PatientAssociation.PharmacyID.HasValue)
            {
                var pharmacy = patient.PatientAssociation.Pharmacy;
                pp = new PatientPharmacyLimited
                {
                    pharmAddress1 = pharmacy.PersOrg.AddressLine1,
                    pharmAddress2 = pharmacy.PersOrg.AddressLine2,
                    pharmCity = pharmacy.PersOrg.CityName,
                    pharmFaxNbr = pharmacy.PersOrg.GetFax(),
                    pharmName = pharmacy.Name,
                    pharmPhoneNbr = pharmacy.MainStorePhone,
                    pharmState = pharmacy.GetStateName(),
                    pharmZip = pharmacy.GetZipCode(false)
                };
            }
            return pp;
        }

        /// <summary>
        /// The value is compared exactly against the Name of the two enum entries. Any other value,
        /// including null, is returned unchanged.
        /// </summary>
        static string GetMaritalStatus(string maritalStatus)
        {
            if (MaritalStatusEntity.Legally_Separated.Name == maritalStatus || MaritalStatusEntity.Significant_Other.Name == maritalStatus)
                maritalStatus = "other";

            return maritalStatus;
        }

        /// <summary>
        /// Strips parentheses, hyphens and spaces, so "(555) 123-4567" becomes "5551234567". Null
        /// or empty input is returned as is, and other characters such as dots or a leading plus
        /// are kept.
        /// </summary>
        static string GetPhoneNumber(string phonenumber)
        {
            if (!string.IsNullOrEmpty(phonenumber))
                phonenumber = phonenumber.Replace("(", "").Replace(")", "").Replace("-", "").Replace(" ", "");

            return phonenumber;
        }
    }
}
