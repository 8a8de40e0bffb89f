/*
 * Builds the CCDA care-team list from the patient's care-plan providers. Each entry is resolved by
 * its member type to a provider, a user, a referring physician or a free-text name, and gets a
 * providerid scoped to the patient. Provider and referring-physician entries take phone and
 * address from their own person record. User and free-text entries take them, along with any
 * missing names, from the practice through SetAssignedPerson.
 */
using System.Collections.Generic;
using MelriRel.BussinessManager.Configuration;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.Interfaces;
using BelneTor.CCDA;
using WinApp.DataHelpers;

namespace MelriRel.DataExchange.CCDADataExchanger {
    public class CCDACareTeamGenerator : CCDABase {
        public CCDACareTeamGenerator(IDataContextWrapper dc, Patient patient) : base(dc, patient) { }

        public List<AssignedPerson> GetCareTeams(Practice practice) {
            var persons = new List<AssignedPerson>();
            // A null provider collection gives an empty list instead of an exception.
            if (_patient.PatientCarePlanProviders == null) return persons;
            foreach (var patientCarePlanProvider in _patient.PatientCarePlanProviders) {
                var assignedPerson = new AssignedPerson();
                // A continue inside a case moves on to the next provider, so entries lacking the
                // needed ID are not added. A member type with no matching case still adds a person
                // that carries only the prefix.
                switch ((CarePlanProviderType)patientCarePlanProvider.MemberType) {
                    case CarePlanProviderType.CareProvider:
                        if (!patientCarePlanProvider.MemberID.HasValue) continue;
                        var provider = ProviderMgr.GetSingle(_dc, patientCarePlanProvider.MemberID.Value);
                        assignedPerson.familyName = provider.PersOrg.LastName;
                        assignedPerson.givenName = provider.PersOrg.FirstName;
                        assignedPerson.phone = provider.PersOrg.GetOfficePhone();
                        // Ids join the patient code, a type tag and the record ID, so patient code
                        // P1 with provider 7 gives P1_Provider_7.
                        assignedPerson.providerid = _patient.Code + "_Provider_" + provider.ID;
                        assignedPerson.SetAddresProperties(provider.PersOrg);
                        break;
                    case CarePlanProviderType.User:
                        if (!patientCarePlanProvider.UserID.HasValue) continue;
                        var user = UserMgr.GetSingle(_dc, patientCarePlanProvider.UserID.Value);
                        assignedPerson.familyName = user.LastName;
                        assignedPerson.givenName = user.FirstName;
                        assignedPerson.providerid = _patient.Code + "_User_" + user.ID;
                        SetAssignedPerson(assignedPerson, practice);
                        break;
                    case CarePlanProviderType.ReferringPhysician:
                        if (!patientCarePlanProvider.MemberID.HasValue) continue;
                        var refer = ReferringPhysicianMgr.GetSingle(_dc, patientCarePlanProvider.MemberID.Value);
                        assignedPerson.familyName = refer.PersOrg.LastName;
                        assignedPerson.givenName = refer.PersOrg.FirstName;
                        assignedPerson.phone = refer.PersOrg.GetOfficePhone(); ;
                        assignedPerson.providerid = _patient.Code + "_ReferringPhysician_" + refer.ID;
                        assignedPerson.SetAddresProperties(refer.PersOrg);
                        break;
                    case CarePlanProviderType.Other:
                        assignedPerson.familyName = patientCarePlanProvider.OtherMemberName;
                        // Free-text members have no linked record, so the care-plan provider row's
                        // own ID is used instead, for example P1_15.
                        assignedPerson.providerid = _patient.Code + "_" + patientCarePlanProvider.ID;
                        SetAssignedPerson(assignedPerson, practice);
                        break;



                }
                // Role becomes the prefix for every member type, or an empty string when no role
                // is set.
                assignedPerson.prefix = patientCarePlanProvider.Role ?? "";

                persons.Add(assignedPerson);
            }

            return persons;
        }

        /// <summary>
        /// Each practice check reads as false when practice is null, because the negated null stays
        /// null and ?? false turns it into false. With no practice, city becomes UNK, country
        /// becomes US, and blank names end as UNK.
        /// </summary>
        void SetAssignedPerson(BelneTor.CCDA.AssignedPerson assignedPerson, Practice practice) {
            if (!practice?.GetAddress().IsBlank()??false) {
                assignedPerson.streetAddressLine = practice?.GetAddress();
            }
            if (!practice?.CityName.IsBlank() ?? false) {
                assignedPerson.city = practice?.CityName;
            }
            else {
                assignedPerson.city = "UNK";
            }
            if (!practice?.StateName.IsBlank() ?? false) {
                assignedPerson.state = practice?.StateName;
            }
            assignedPerson.country = "US";
            if (!practice?.PersOrg.GetZipCode().IsBlank() ?? false) {
                assignedPerson.postalCode = practice?.PersOrg.GetZipCode();
            }
            if (!practice?.OfficePhone.IsBlank() ?? false) {
                assignedPerson.phone = practice?.OfficePhone;
            }
            // Practice contact names are used only when both names are blank. A free-text member
            // with a name keeps it as the family name and gets UNK as the given name below.
            if (assignedPerson.givenName.IsBlank() && assignedPerson.familyName.IsBlank()) {
                assignedPerson.givenName = practice?.PersOrg?.ContactFirstName;
                assignedPerson.familyName = practice?.PersOrg?.ContactLastName;
            }
            if (assignedPerson.familyName.IsBlank()) {
                assignedPerson.familyName = "UNK";
            }
            if (assignedPerson.givenName.IsBlank()) {
                assignedPerson.givenName = "UNK";
            }
        }

    }

}
