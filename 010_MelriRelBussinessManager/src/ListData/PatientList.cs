/*
 * Maps a patient row to DevExpress XPO for list grids, with the patient's columns and one-to-many
 * associations to view classes. Each collection is fetched by name through GetCollection.
 * Display-only properties such as State, SexName, MaritalStatus, IsHispanic and Races compute text
 * from hidden ID fields. Their PersistentAlias attributes point XPO criteria and sorting at the
 * underlying column. The Formatted phone properties pass each raw number through
 * PhoneNumberFormatter on every read.
 */
using DevExpress.Xpo;
using WinApp.DataHelpers;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.DataAccess.Accessor.Dictionaries;

namespace MelriRel.BussinessManager.ListData
{
    using System;
    using MelriRel.DataAccess.ModuleHelpers;
    using WinApp.Objects;

    /// <summary>
    /// XPLiteObject gives XPO persistence without optimistic locking or deferred deletion; the Key
    /// attribute on ID supplies the object identity.
    /// </summary>
    public class PatientList : XPLiteObject
    {
        /// <summary>
        /// Used when XPO materialises rows into a specific session.
        /// </summary>
        public PatientList(Session session) : base(session) { }
        /// <summary>
        /// Objects created without a session are bound to the process-wide Session.DefaultSession.
        /// </summary>
        public PatientList() : base(DevExpress.Xpo.Session.DefaultSession) { }

        /// <summary>
        /// The association name must match the one declared on the ViewPatientProblem side for XPO
        /// to pair the two ends, and the GetCollection string must equal the property name.
        /// </summary>
        [Association("PatientList-ViewPatientProblem", typeof(ViewPatientProblem))]
        public XPCollection<ViewPatientProblem> ViewPatientProblem
        {
            get { return GetCollection<ViewPatientProblem>("ViewPatientProblem"); }
        }
       
        [Association("PatientList-ViewPatientMedication", typeof(ViewPatientMedication))]
        public XPCollection<ViewPatientMedication> ViewPatientMedication
        {
            get { return GetCollection<ViewPatientMedication>("ViewPatientMedication"); }
        }

        /// <summary>
        /// Aggregated marks the allergy, chief complaint, social history, smoking, drinking and
        /// drug-use collections as owned parts saved and deleted with the patient. Problems,
        /// medications, vitals, immunizations, orders and labs are plain associations.
        /// </summary>
        [Aggregated()]
        [Association("PatientList-ViewPatientAllergy", typeof(ViewPatientAllergy))]
        public XPCollection<ViewPatientAllergy> ViewPatientAllergy
        {
            get { return GetCollection<ViewPatientAllergy>("ViewPatientAllergy"); }
        }

        [Association("PatientList-ViewPatientVital", typeof(ViewPatientVital))]
        public XPCollection<ViewPatientVital> ViewPatientVital
        {
            get { return GetCollection<ViewPatientVital>("ViewPatientVital"); }
        }

        [Association("PatientList-ViewPatientImmunization", typeof(ViewPatientImmunization))]
        public XPCollection<ViewPatientImmunization> ViewPatientImmunization
        {
            get { return GetCollection<ViewPatientImmunization>("ViewPatientImmunization"); }
        }

        [Association("PatientList-ViewPatientOrder", typeof(ViewPatientOrder))]
        public XPCollection<ViewPatientOrder> ViewPatientOrder
        {
            get { return GetCollection<ViewPatientOrder>("ViewPatientOrder"); }
        }

        [Association("PatientList-ViewPatientLab", typeof(ViewPatientLab))]
        public XPCollection<ViewPatientLab> ViewPatientLab
        {
            get { return GetCollection<ViewPatientLab>("ViewPatientLab"); }
        }

        [Aggregated()]
        [Association("PatientList-ViewPatientChiefComplaint", typeof(ViewPatientChiefComplaint))]
        public XPCollection<ViewPatientChiefComplaint> ViewPatientChiefComplaint
        {
            get { return GetCollection<ViewPatientChiefComplaint>("ViewPatientChiefComplaint"); }
        }

        [Aggregated()]
        [Association("PatientList-ViewPatientSocialHistory", typeof(ViewPatientSocialHistory))]
        public XPCollection<ViewPatientSocialHistory> ViewPatientSocialHistory
        {
            get { return GetCollection<ViewPatientSocialHistory>("ViewPatientSocialHistory"); }
        }

        [Aggregated()]
        [Association("PatientList-ViewPatientSmoking", typeof(ViewPatientSmoking))]
        public XPCollection<ViewPatientSmoking> ViewPatientSmoking
        {
            get { return GetCollection<ViewPatientSmoking>("ViewPatientSmoking"); }
        }

        [Aggregated()]
        [Association("PatientList-ViewPatientDrinking", typeof(ViewPatientDrinking))]
        public XPCollection<ViewPatientDrinking> ViewPatientDrinking
        {
            get { return GetCollection<ViewPatientDrinking>("ViewPatientDrinking"); }
        }

        [Aggregated()]
        [Association("PatientList-ViewPatientDrugUse", typeof(ViewPatientDrugUse))]
        public XPCollection<ViewPatientDrugUse> ViewPatientDrugUse
        {
            get { return GetCollection<ViewPatientDrugUse>("ViewPatientDrugUse"); }
        }

        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Address { get; set; }
        public string ZipCode { get; set; }
         
        /// <summary>
        /// Hidden from the designer so grids show the State name column instead of the raw ID.
        /// </summary>
        [MemberDesignTimeVisibility(false)]
        public int? StateID { get; set; }
        /// <summary>
        /// The alias makes server-side sorting and filtering on State work on StateID, so sorting
        /// by State orders by the numeric ID, not the name.
        /// </summary>
        [PersistentAlias("StateID")]
        public string State
        {
            get
            {
                return US_State.GetStateName(StateID);
            }
        }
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

        /// <summary>
        /// These read-only properties are recomputed on each read and are never stored.
        /// </summary>
        public string FormattedPagerPhone { get { return PhoneNumberFormatter.Format(PagerPhone); } }
        public string FormattedOtherPhone { get { return PhoneNumberFormatter.Format(OtherPhone); } }
        public string FormattedMobilePhone { get { return PhoneNumberFormatter.Format(MobilePhone); } }
        public string FormattedHomePhone { get { return PhoneNumberFormatter.Format(HomePhone); } }
        public string FormattedWorkPhone { get { return PhoneNumberFormatter.Format(WorkPhone); } }

        [Key]
        public int ID { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public bool? Inactive { get; set; }
        public string PatientCode { get; set; }
        public string PatientType { get; set; }
        public DateTime? LastVisitDate { get; set; }
        public DateTime? InitialVisitDate { get; set; }
        public DateTime? NewPatientDate { get; set; }
        public bool IsInterpreterNeeded { get; set; }

        public string PreferredLanguage { get; set; }
        public string PreferredContact { get; set; }


        public string SSN { get; set; }

        /// <summary>
        /// The byte Sex is widened to int? before the lookup, and a null Sex passes null through;
        /// criteria on SexName use the Sex column.
        /// </summary>
        [PersistentAlias("Sex")]
        public string SexName
        {
            get 
            { 
                return DataAccess.Enums.SexEntity.GetName((Sex == null) ? null : (int?)Sex);
            }
        }
        public byte? Sex { get; set; }
        public DateTime? Birthday { get; set; }
        public int? BirthdayHour { get; set; }

        [PersistentAlias("MaritalStatusID")]
        public string MaritalStatus
        {
            get { return DataAccess.Enums.MaritalStatusEntity.GetName(MaritalStatusID); }
        }
         /// <summary>
         /// Declared as a public field rather than a property; XPO maps public fields as members
         /// too.
         /// </summary>
         [MemberDesignTimeVisibility(false)]
        public int? MaritalStatusID;

        [PersistentAlias("HispanicID")]
        public string IsHispanic
        {
            get { return DataAccess.Enums.HispanicType.GetHispanic(HispanicID); }
        }
[MemberDesignTimeVisibility(false)]
        public int? HispanicID { get; set; }

        [PersistentAlias("RaceIDs")]
        public string Races
        {
            get 
            {
                // Each read opens a new DataContextWrapper, so a grid column bound to Races
                // creates one context for every row it displays.
                return Race.GetRaceNames(new DataContextWrapper(false), RaceIDs); 
            }
        
        }
[MemberDesignTimeVisibility(false)]
        public string RaceIDs { get; set; }

        
        
    }

  
}
