// Reads of patient orders, the prescription signing rule, and the guarantor family (patients sharing a guarantor).
using System;
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.ReportEntities;
using WinApp;

namespace MelriRel.DataAccess.Accessor.Dictionaries
{
    public partial class PatientOrderDAO
    {
        /// <summary>
        /// Loads one order by its ID through the shared DAOHelper lookup.
        /// </summary>
        public static PatientOrder GetSingle(IGetSequenceNumber dc, int id)
        {
            return DAOHelper.GetSingle<PatientOrder>(dc, id);
        }

        /// <summary>
        /// The isDeleted flag is matched exactly, so callers get either the deleted orders or the
        /// live ones, never both. The query is deferred and runs on dc when the caller enumerates
        /// it.
        /// </summary>
        public static IQueryable<PatientOrder> GetList(IGetSequenceNumber dc, int patientID, bool isDeleted)
        {
            return dc.GetEntities<PatientOrder>().Where(x => x.PatientID == patientID && x.IsDeleted == isDeleted);
        }

        public static PatientOrder GetByScheduleID(IGetSequenceNumber dc, int scheduleID)
        {
            // Deleted orders are skipped. With no ordering, if several live orders share the
            // schedule, this code does not fix which one is returned; null when there is none.
            return dc.GetEntities<PatientOrder>().FirstOrDefault(x => x.ScheduleID == scheduleID && !x.IsDeleted);
        }

        // Whether an order template prints with the layout.
        public static bool AnyPrintLayout(IGetSequenceNumber dc, int printLayoutID)
        {
            return dc.GetEntities<OrderTemplate>().Any(x => x.PrintLayoutID == printLayoutID);
        }

        public static List<OrderReportEntity> GetReportList(int patientID, bool isDeleted)
        {
            // Each call opens its own context. ToReportEntities then reads each order's Patient
            // and OrderTemplate through it.
            var dc = new DataContextWrapper(false);
            return ToReportEntities(dc, dc.PatientOrders.Where(x => x.PatientID == patientID && x.IsDeleted == isDeleted).ToList());
        }

        public static List<OrderReportEntity> GetSelectedReportList(List<int> ids)
        {
            // A null or empty ID list returns an empty list without opening a context or querying.
            if (ids == null || ids.Count == 0)
            {
                return new List<OrderReportEntity>();
            }
            var dc = new DataContextWrapper(false);
            // ids.Contains becomes an IN over the given IDs. The order of ids is not kept, because
            // ToReportEntities sorts the rows newest first.
            return ToReportEntities(dc, dc.PatientOrders.Where(x => ids.Contains(x.ID)).ToList());
        }

        private static List<OrderReportEntity> ToReportEntities(IDataContextWrapper dc, IList<PatientOrder> orders)
        {
            // Sorting and projection run in memory on the loaded list. The ?. leaves the name,
            // code and order name null for an order without a patient or template.
            // CombineDOBAgeSex gets the Patient as it is, which may be null.
            return orders.OrderByDescending(x => x.CreatedDate).Select(x => new OrderReportEntity
            {
                ID = x.ID,
                PatientID = x.PatientID,
                PatientName = x.Patient?.Name,
                PatientCode = x.Patient?.Code,
                DOBAgeSex = PatientDAO.CombineDOBAgeSex(x.Patient),
                OrderName = x.OrderTemplate?.Name,
                Description = x.Description,
                Comments = x.Comments,
                StatusID = x.StatusID,
                CreatedDate = x.CreatedDate,
                CreatedBy = x.CreatedBy
            }).ToList();
        }
    }

    public partial class PatientMedicationDAO
    {
        // A new prescription, or one whose medication changed, is signed; the user's preference says whether the password is asked again.
        public bool NeedSignature(IGetSequenceNumber dc, PatientMedication entity, int currentMedicationID, out SignaturePwdSetting passwordSetting)
        {
            // The preference is the current user's (App.UserGID). With no preference row, the
            // password is not required.
            var preference = dc.GetEntities<UserPreference>().FirstOrDefault(x => x.UserID == App.UserGID);
            // passwordSetting is filled before the null check, so the out value is set even when
            // the method returns false.
            passwordSetting = new SignaturePwdSetting
            {
                Operation = CheckAccessHelper.Operation.Create_Patient_Medication,
                IsPasswordRequired = preference != null && preference.IsRxSignaturePasswordRequired
            };
            if (entity == null)
            {
                return false;
            }
            // Example: a new entity with ID 0 gives true. An existing one with MedicationID 12 and
            // currentMedicationID 12 gives false; with 15 against 12 it gives true.
            return entity.ID <= 0 || entity.MedicationID != currentMedicationID;
        }
    }

    // A patient's family: the patients who have the same guarantor.
    public static class PatientGuarantorFamilyDAO
    {
        public static List<FamilyMember> GetFamilyMembers(bool isPatient, int patientID)
        {
            var dc = new DataContextWrapper(false);
            // With isPatient, patientID is a patient, and the guarantor is read from it (null if
            // the patient is missing or has none). Otherwise patientID is taken as the guarantor
            // ID itself.
            int? guarantorID = isPatient ? dc.Patients.Where(x => x.ID == patientID).Select(x => x.GuarantorID).FirstOrDefault() : patientID;
            if (!guarantorID.HasValue)
            {
                return new List<FamilyMember>();
            }
            // The inner join drops patients without a PersOrg row. With isPatient the patient
            // itself is excluded, so only the other members are listed; for a guarantor, every
            // live patient it guarantees is listed.
            return (from p in dc.Patients
                    join o in dc.PersOrgs on p.PersOrgID equals o.ID
                    where p.GuarantorID == guarantorID && !p.IsDeleted && (!isPatient || p.ID != patientID)
                    select new FamilyMember { ID = p.ID, Code = o.Code, Name = o.Name, Birthday = p.Birthday, Sex = Enums.SexEntity.GetName(p.Sex) }).ToList();
        }

        // Copies the chosen parts of the patient (last name, address, home phone, insurances) to the rest of its family.
        public static void UpdateFamilyByPatient(int patientID, bool isLastName, bool isAddress, bool isHomePhone, bool isPrimaryInsurance, bool isSecondaryInsurance, bool isTertiaryInsurance)
        {
            var dc = new DataContextWrapper(true);
            Patient source = PatientDAO.GetSingle(dc, patientID);
            // A missing patient, or one without a guarantor, changes nothing.
            if (source?.GuarantorID == null)
            {
                return;
            }
            // Members are loaded into a list before any edit. The source patient and deleted
            // patients are left out.
            foreach (Patient member in dc.Patients.Where(x => x.GuarantorID == source.GuarantorID && x.ID != source.ID && !x.IsDeleted).ToList())
            {
                CopyPersOrg(source.PersOrg, member.PersOrg, isLastName, isAddress, isHomePhone);
                // Each chosen insurance is copied even when the source's is null, which clears the
                // member's.
                if (isPrimaryInsurance) member.PrimaryInsuranceContractID = source.PrimaryInsuranceContractID;
                if (isSecondaryInsurance) member.SecondaryInsuranceContractID = source.SecondaryInsuranceContractID;
                if (isTertiaryInsurance) member.TertiaryInsuranceContractID = source.TertiaryInsuranceContractID;
            }
            // One SubmitChanges writes the edits of all members together.
            dc.SubmitChanges();
        }

        // Copies the guarantor's last name, address and home phone to the patients it is guarantor of.
        public static void UpdateFamilyByGuarantor(int guarantorID, bool isLastName, bool isAddress, bool isHomePhone)
        {
            var dc = new DataContextWrapper(true);
            Guarantor guarantor = DAOHelper.GetSingle<Guarantor>(dc, guarantorID);
            if (guarantor == null)
            {
                return;
            }
            // No patient is excluded here: every live patient with this guarantor is updated.
            foreach (Patient member in dc.Patients.Where(x => x.GuarantorID == guarantorID && !x.IsDeleted).ToList())
            {
                PersOrg target = member.PersOrg;
                if (target == null)
                {
                    continue;
                }
                if (isLastName) target.LastName = guarantor.LastName;
                if (isAddress)
                {
                    target.AddressLine = guarantor.Address1;
                    target.CityName = guarantor.City;
                    target.ZipCode = guarantor.ZipCode;
                }
                if (isHomePhone) target.HomePhone = guarantor.HomePhone;
            }
            dc.SubmitChanges();
        }

        private static void CopyPersOrg(PersOrg source, PersOrg target, bool isLastName, bool isAddress, bool isHomePhone)
        {
            // If either patient has no PersOrg, that member's name, address and phone are left
            // alone. The caller still copies the insurances.
            if (source == null || target == null)
            {
                return;
            }
            if (isLastName) target.LastName = source.LastName;
            if (isAddress)
            {
                target.AddressLine = source.AddressLine;
                target.CityName = source.CityName;
                target.StateID = source.StateID;
                target.ZipCode = source.ZipCode;
                target.ZipCodeExt = source.ZipCodeExt;
            }
            if (isHomePhone) target.HomePhone = source.HomePhone;
        }
    }
}
