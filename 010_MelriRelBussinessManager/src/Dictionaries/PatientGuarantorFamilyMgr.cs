/*
 * Static pass-through to PatientGuarantorFamilyDAO for listing family members and for updating a
 * family from a patient or from a guarantor. The caller's boolean flags pick which details the DAO
 * updates: last name, address and home phone, plus three insurance levels on the patient side
 * only.
 */
using System.Collections.Generic;
using System.Transactions;
using MelriRel.DataAccess;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Accessor.Dictionaries;

namespace MelriRel.BussinessManager.Dictionaries
{
    public static class PatientGuarantorFamilyMgr
    {
        public static List<FamilyMember> GetFamilyMembers(bool isPatient, int patientID)
        {
            return PatientGuarantorFamilyDAO.GetFamilyMembers(isPatient, patientID);
        }

      
        public static void UpdateFamilyByPatient(int patientID, bool isLastName, bool isAddress, bool isHomePhone, bool isPrimaryInsurance, bool isSecondaryInsurance, bool isTertiaryInsurance)
        {
            PatientGuarantorFamilyDAO.UpdateFamilyByPatient(patientID, isLastName, isAddress, isHomePhone, isPrimaryInsurance, isSecondaryInsurance, isTertiaryInsurance);
        }

        public static void UpdateFamilyByGuarantor(int guarantorID, bool isLastName, bool isAddress, bool isHomePhone)
        {
            PatientGuarantorFamilyDAO.UpdateFamilyByGuarantor(guarantorID, isLastName, isAddress, isHomePhone);
        }
    }
}
