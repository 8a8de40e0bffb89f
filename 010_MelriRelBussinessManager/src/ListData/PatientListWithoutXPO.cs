/*
 * Copies LINQ to SQL Patient entities into plain, non-XPO patient rows. GetListByDeleted loads
 * patients by their deleted flag through PatientDAO and reads the preferred-language table once.
 * GetPatientList then copies scalar fields, flattens the PersOrg contact data and resolves lookup
 * names. It passes the child EntitySets through unchanged. State, MaritalStatus, IsHispanic and
 * Races resolve their display text on each read.
 */
namespace MelriRel.BussinessManager.ListData
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DataAccess.Accessor.Dictionaries;
    using DataAccess.Entities;
    using DataAccess;
    using DataAccess.Enums;
    using WinApp.DataHelpers;

    public class PatientListWithoutXPO
    {
        public PatientListWithoutXPO() { }

         
        
        /// <summary>
        /// These share the Patient entity's EntitySet objects, so their contents come from the data
        /// context that loaded the patient.
        /// </summary>
        public System.Data.Linq.EntitySet<PatientAllergy> PatientAllergies { get; set; }
        
        public System.Data.Linq.EntitySet<PatientMedication> PatientMedications { get; set; }
        
        public System.Data.Linq.EntitySet<PatientVital> PatientVitals { get; set; }
         
        public System.Data.Linq.EntitySet<PatientImmunization> PatientImmunizations { get; set; }
       
        public System.Data.Linq.EntitySet<PatientProblem> PatientProblems { get; set; }
         
        public System.Data.Linq.EntitySet<PatientOrder> PatientOrders { get; set; }
         
        public System.Data.Linq.EntitySet<PatientChiefComplaint> PatientChiefComplaints { get; set; }
         
        public System.Data.Linq.EntitySet<PatientLabResult> PatientLabs { get; set; }

        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Address { get; set; }
        public string ZipCode { get; set; }
  
        public string State
        {
            get
            {
                return WinApp.Objects.US_State.GetStateName(StateID);
            }
        }
        public int? StateID { get; set; }
        public string City { get; set; }
        public string HomePhone { get; set; }
        public string WorkPhone { get; set; }
        public string MobilePhone { get; set; }
        public string Fax { get; set; }
        public int PreferredPhoneMark { get; set; }
        public string HomeEmail { get; set; }
        public string PagerPhone { get; set; }
        public string WorkEmail { get; set; }
        public string OtherPhone { get; set; }

 
        public int ID { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        /// <summary>
        /// Non-nullable here, whereas PatientList declares Inactive as bool?.
        /// </summary>
        public bool Inactive { get; set; }
        public string PatientCode { get; set; }
        public string PatientType { get; set; }
        public DateTime? LastVisitDate { get; set; }
        public DateTime? InitialVisitDate { get; set; }
        public DateTime? NewPatientDate { get; set; }
        public bool IsInterpreterNeeded { get; set; }

        public string PreferredLanguage { get; set; }



        public string SSN { get; set; }
         
        public byte? Sex { get; set; }
        public DateTime? Birthday { get; set; }
        public int? BirthdayHour { get; set; }

        public string MaritalStatus
        {
            get { return DataAccess.Enums.MaritalStatusEntity.GetName(MaritalStatusID); }
        }

        /// <summary>
        /// Private, so it is set only inside this class, through the initializer in GetPatientList.
        /// </summary>
        private int? MaritalStatusID;

        public string IsHispanic
        {
            get { return DataAccess.Enums.HispanicType.GetHispanic(HispanicID); }
        }

        /// <summary>
        /// Filled from the entity's IsHispanic value and read only by the IsHispanic text property.
        /// </summary>
        private int? HispanicID { get; set; }


        public string Races
        {
            get
            {
                // Each read opens a new DataContextWrapper to turn the stored RaceIDs into names.
                return Race.GetRaceNames(new DataContextWrapper(false), RaceIDs);
            }

        }
        public string RaceIDs { get; set; }


        

        /// <summary>
        /// One MelriRelDataContext serves the patient query, the language list and every navigation
        /// read made while mapping.
        /// </summary>
        public static List<PatientListWithoutXPO> GetListByDeleted(bool isDeleted)
        {
            List<PatientListWithoutXPO> result = new List<PatientListWithoutXPO>();

            MelriRelDataContext dc = new MelriRelDataContext(false);
            var patients = PatientDAO.GetListByDeleted(dc, isDeleted);

            // The languages are read once, so each patient's lookup below is an in-memory search
            // instead of a query per patient.
            var preferredLangs = dc.PreferredLanguages.ToList();
            foreach (var item in patients)
            {
                PatientListWithoutXPO p = GetPatientList(item, preferredLangs);
              
                result.Add(p);
            }

            return result;
        }

        private static PatientListWithoutXPO GetPatientList(Patient entity, IList<PreferredLanguage> languages)
        {
            // Every patient needs a PersOrg, which is dereferenced without a check. A null
            // PreferredPhoneMark becomes 0. A missing PatientCode or PatientType gives a null
            // name. A PreferredLanguageID with no matching language yields null through the ?.
            // operator.
            return new PatientListWithoutXPO()
            {
                ID = entity.ID,
                FirstName = entity.FirstName,
                LastName = entity.LastName,
                Name = entity.Name,
                Code = entity.Code,
                Inactive = entity.PersOrg.Inactive,

                Address = entity.GetAddress(),
                ZipCode = entity.GetZipCode(false),
                City = entity.GetCityName(),
                StateID = entity.PersOrg.StateID,
                HomePhone = entity.PersOrg.HomePhone,
                WorkPhone = entity.PersOrg.GetOfficePhone(),
                MobilePhone = entity.PersOrg.MobilePhone,
                Fax = entity.PersOrg.GetFax(),
                PreferredPhoneMark = entity.PersOrg.PreferredPhoneMark.GetValueOrDefault(),
                PagerPhone = entity.PersOrg.PagerPhone,
                OtherPhone = entity.PersOrg.OtherPhone,
                HomeEmail = entity.PersOrg.HomeEmail,
                WorkEmail = entity.PersOrg.WorkEmail,
                SSN = entity.SSN,
                Sex = entity.Sex,
                Birthday = entity.Birthday,
                BirthdayHour = entity.BirthdayHour,
                HispanicID = entity.IsHispanic,
                MaritalStatusID = entity.MaritalStatusID,

                RaceIDs = entity.RaceIDs,
                
                NewPatientDate = entity.NewPatientDate,
                InitialVisitDate = entity.InitialVisitDate,
                LastVisitDate = entity.LastVisitDate,

                PatientCode = entity.PatientCode == null ? null : entity.PatientCode.Name,
                PatientType = entity.PatientType == null ? null : entity.PatientType.Name,
                PreferredLanguage = languages.FirstOrDefault(x => x.ID == entity.PreferredLanguageID)?.Name,

                PatientAllergies = entity.PatientAllergies,
                PatientMedications = entity.PatientMedications,
                PatientImmunizations = entity.PatientImmunizations,
                PatientProblems = entity.PatientProblems,
                PatientVitals = entity.PatientVitals,
                PatientOrders = entity.PatientOrders,
                PatientChiefComplaints = entity.PatientChiefComplaints,
                PatientLabs = entity.PatientLabResults
            };
        }


    }
}
