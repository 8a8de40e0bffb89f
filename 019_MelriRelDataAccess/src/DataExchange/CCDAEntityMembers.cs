// What the C-CDA export and import read and write of the patient's records: vitals in metric units, care plan goals and concerns, social history texts, races.
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using WinApp.Objects;

namespace MelriRel.DataAccess.Entities
{
    public partial class PatientVital
    {
        private Vital _Vital;

        // Height, length, weight and temperature are kept in the unit system the row was entered in: metric (cm, kg, Cel) or English (in, lb, F).
        [Column] public bool IsMetric { get; set; }
        [Column] public bool IsBPVital { get; set; }
        [Column] public decimal? Length { get; set; }
        [Column] public decimal? O2Saturation { get; set; }
        [Column] public decimal? InhaledOxygen { get; set; }
        [Column] public decimal? BMIPercentile { get; set; }
        [Column] public decimal? HeadCircumferencePercentile { get; set; }
        [Column] public decimal? WeightForLengthPercentile { get; set; }

        public int? RespiratoryRate
        {
            get { return Respiration; }
            set { Respiration = value; }
        }

        // The blood pressure and pulse of the row as one reading; setting one binds it to the row.
        public Vital Vital
        {
            get { return _Vital ?? (_Vital = new Vital { Owner = this }); }
            set
            {
                _Vital = value;
                if (value != null) value.Owner = this;
            }
        }

        // English rows hold inches, pounds and degrees Fahrenheit.
        public decimal? HeightInCm => ModuleHelpers.VitalHelper.ConvertToCmHeight(IsMetric, IsMetric ? Height : null, Height);
        public decimal? LengthInCm => ModuleHelpers.VitalHelper.ConvertToCmHeight(IsMetric, IsMetric ? Length : null, Length);
        public decimal? WeightInKg => ModuleHelpers.VitalHelper.GetWeightKg(IsMetric, Weight);
        public decimal? TemperatureInC => ModuleHelpers.VitalHelper.GetTemperatureInC(IsMetric, Temperature);
    }

    // A blood pressure and pulse reading; once bound to a vital row its values are that row's columns.
    public class Vital
    {
        private int? _systolic, _diastolic, _pulse;

        internal PatientVital Owner { get; set; }

        public int? Systolic
        {
            get { return Owner != null ? Owner.Systolic : _systolic; }
            set { if (Owner != null) Owner.Systolic = value; else _systolic = value; }
        }

        public int? Diastolic
        {
            get { return Owner != null ? Owner.Diastolic : _diastolic; }
            set { if (Owner != null) Owner.Diastolic = value; else _diastolic = value; }
        }

        public int? Pulse
        {
            get { return Owner != null ? Owner.Pulse : _pulse; }
            set { if (Owner != null) Owner.Pulse = value; else _pulse = value; }
        }
    }

    public partial class Patient
    {
        private EntitySet<PatientCarePlanGoal> _PatientCarePlanGoals = new EntitySet<PatientCarePlanGoal>();
        private EntitySet<PatientCarePlanHealthConcern> _PatientCarePlanHealthConcerns = new EntitySet<PatientCarePlanHealthConcern>();
        private EntitySet<PatientImplantableDevice> _PatientImplantableDevices = new EntitySet<PatientImplantableDevice>();

        [Association(Name = "Patient_PatientCarePlanGoal_PatientID", Storage = "_PatientCarePlanGoals", ThisKey = "ID", OtherKey = "PatientID")]
        public EntitySet<PatientCarePlanGoal> PatientCarePlanGoals
        {
            get { return _PatientCarePlanGoals; }
            set { _PatientCarePlanGoals.Assign(value); }
        }

        [Association(Name = "Patient_PatientCarePlanHealthConcern_PatientID", Storage = "_PatientCarePlanHealthConcerns", ThisKey = "ID", OtherKey = "PatientID")]
        public EntitySet<PatientCarePlanHealthConcern> PatientCarePlanHealthConcerns
        {
            get { return _PatientCarePlanHealthConcerns; }
            set { _PatientCarePlanHealthConcerns.Assign(value); }
        }

        [Association(Name = "Patient_PatientImplantableDevice_PatientID", Storage = "_PatientImplantableDevices", ThisKey = "ID", OtherKey = "PatientID")]
        public EntitySet<PatientImplantableDevice> PatientImplantableDevices
        {
            get { return _PatientImplantableDevices; }
            set { _PatientImplantableDevices.Assign(value); }
        }

        // A new (imported) patient starts as a person living where the practice is: city, state, ZIP and country the patient lacks are the practice's.
        public void CopyFromDefaultDemographic(IDataContextWrapper dc)
        {
            if (PersOrg == null)
            {
                PersOrg = new PersOrg { IsPerson = true };
            }
            var practiceOrg = dc.Practices.FirstOrDefault()?.PersOrg;
            if (practiceOrg == null)
            {
                return;
            }
            if (string.IsNullOrWhiteSpace(PersOrg.CityName)) PersOrg.CityName = practiceOrg.CityName;
            if (PersOrg.StateID == null) PersOrg.StateID = practiceOrg.StateID;
            if (string.IsNullOrWhiteSpace(PersOrg.ZipCode)) PersOrg.ZipCode = practiceOrg.ZipCode;
            if (PersOrg.CountryID == null) PersOrg.CountryID = practiceOrg.CountryID;
        }
    }

    public partial class PatientCarePlanGoal
    {
        [Column] public DateTime Date { get; set; }

        public string Description
        {
            get { return Goal; }
            set { Goal = value; }
        }
    }

    public partial class PatientCarePlanHealthConcern
    {
        [Column] public DateTime Date { get; set; }
        [Column] public string Status { get; set; }

        public string Description
        {
            get { return HealthConcern; }
            set { HealthConcern = value; }
        }
    }

    public partial class PatientCarePlanProvider
    {
        // The user a CarePlanProviderType.User member is.
        [Column] public Guid? UserID { get; set; }
        [Column] public string Role { get; set; }

        // The free-text name of a CarePlanProviderType.Other member.
        public string OtherMemberName
        {
            get { return Name; }
            set { Name = value; }
        }
    }

    public partial class PatientMedication
    {
        // Given at the practice (rather than prescribed or taken at home).
        [Column] public bool IsAdministered { get; set; }
    }

    public partial class Practice
    {
        public string CityName => PersOrg?.CityName;
        public string StateName => US_State.GetStateName(PersOrg?.StateID);
    }

    public partial class ProcedureCode
    {
        [Column] public string LOINC { get; set; }
    }

    public partial class Race
    {
        // The CDC race code, and the CDC category (general race) the race falls under.
        [Column] public string RaceCode { get; set; }
        [Column] public string GeneralCode { get; set; }
        [Column] public string GeneralName { get; set; }
    }

    public partial class PreferredLanguage
    {
        // A language the C-CDA import adds gets its record history stamped.
        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }

    public partial class User
    {
        private EntityRef<Provider> _Provider;

        [Association(Name = "Provider_User_ProviderID", Storage = "_Provider", ThisKey = "ProviderID", OtherKey = "ID", IsForeignKey = true)]
        public Provider Provider
        {
            get { return _Provider.Entity; }
            set { _Provider.Entity = value; ProviderID = value?.ID; }
        }
    }

    // Diet, exercise, drinking and drug use: the text is the Description; a period is a count of AgeRangeFormatTypes units (1 years ... 4 days).
    public partial class PatientDiet
    {
        [Column] public int? Period { get; set; }
        [Column] public int? PeriodUnitID { get; set; }

        public string Diet => Description;
        public string DietPeriodText => SocialHistoryText.GetPeriodText(Period, PeriodUnitID);
    }

    public partial class PatientExercise
    {
        [Column] public int? Period { get; set; }
        [Column] public int? PeriodUnitID { get; set; }

        public string Exercise => Description;
        public string PeriodText => SocialHistoryText.GetPeriodText(Period, PeriodUnitID);
    }

    public partial class PatientDrinking
    {
        [Column] public int? StatusID { get; set; }
        [Column] public int? Period { get; set; }
        [Column] public int? PeriodUnitID { get; set; }

        public string StatusName => ConstantList.SubstanceUseStatuses.FirstOrDefault(x => x.ID == StatusID)?.Name;
        public string PeriodText => SocialHistoryText.GetPeriodText(Period, PeriodUnitID);
    }

    public partial class PatientDrugUse
    {
        [Column] public int? StatusID { get; set; }
        [Column] public int? Period { get; set; }
        [Column] public int? PeriodUnitID { get; set; }

        public string StatusName => ConstantList.SubstanceUseStatuses.FirstOrDefault(x => x.ID == StatusID)?.Name;
        public string PeriodText => SocialHistoryText.GetPeriodText(Period, PeriodUnitID);
    }

    internal static class SocialHistoryText
    {
        // "3 Years"; the count alone without a known unit; empty without a count.
        public static string GetPeriodText(int? period, int? unitID)
        {
            if (!period.HasValue) return string.Empty;
            var unit = ConstantList.AgeRangeFormatTypes.FirstOrDefault(x => x.ID == unitID)?.Name;
            return unit == null ? period.Value.ToString() : period.Value + " " + unit;
        }
    }
}

namespace MelriRel.DataAccess
{
    using WinApp.Objects;

    public static partial class ConstantList
    {
        // The statuses of drinking and drug use.
        public static List<IDName> SubstanceUseStatuses => Numbered("Current", "Former", "Never");
    }
}

namespace MelriRel.DataAccess.Accessor.Configuration
{
    using MelriRel.DataAccess.Entities;

    public static class RaceDAO
    {
        public static List<Race> GetList(IDataContextWrapper dc)
        {
            return dc.GetEntities<Race>().OrderBy(x => x.ID).ToList();
        }
    }
}
