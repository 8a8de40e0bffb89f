/*
 * Converts each family member record attached to the patient given to the constructor into a CCDA
 * family member history, keeping the order in which the patient's collection yields them.
 */
using System.Collections.Generic;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;

namespace MelriRel.DataExchange.CCDADataExchanger
{
    public class CCDAFamilyHistoryGenerator : CCDABase
    {
        public CCDAFamilyHistoryGenerator(IDataContextWrapper dc, Patient patient) : base(dc, patient)
        {
        }

        public List<BelneTor.CCDA.FamilyMemberHistory> GetFamilyMemberHistories()
        {
            var familyMemberHistories = new List<BelneTor.CCDA.FamilyMemberHistory>();
            // A patient with no family members yields an empty list.
            foreach (PatientFamilyMember member in _patient.PatientFamilyMembers)
            {
                familyMemberHistories.Add(member.ToFamilyMemberHistory());
            }


            return familyMemberHistories;
        }
    }
}
