// The other Lytec record kinds, their key columns, Address.Type and sync dependencies.
using System.Collections.Generic;
using System.Linq;

namespace MelriRel.DataAccess.LytecEntities
{
    // Lytec keeps employers, attorneys and facilities in one [Address] table told apart by its Type column.
    public enum LytecAddressType
    {
        /// <summary>
        /// Held in AddressType on the three types that read [Address]; ToString prints the member
        /// name, e.g. "Address (Employer)".
        /// </summary>
        Employer = 1,
        Attorney = 2,
        Facility = 3
    }

    public sealed partial class LytecEntityType
    {
        /// <summary>
        /// IDs 2 to 16 follow Patient's 1. They are the EntityTypeID values stored in the Lytec
        /// link and filter tables and the values the explicit int cast looks up, so each ID must
        /// stay unique and unchanged.
        /// </summary>
        public static readonly LytecEntityType InsuranceCompany = new LytecEntityType(2, "[Insurance]", "[Date Modified]", "[Code]");
        public static readonly LytecEntityType Guarantor = new LytecEntityType(3, "[Guarantor]", "[Date Modified]", "[Code]");
        public static readonly LytecEntityType Employer = new LytecEntityType(4, "[Address]", "[Date Modified]", "[Code]", LytecAddressType.Employer);
        public static readonly LytecEntityType Provider = new LytecEntityType(5, "[Provider]", "[Date Modified]", "[Code]");
        public static readonly LytecEntityType ReferringPhysician = new LytecEntityType(6, "[Referring Physician]", "[Date Modified]", "[Code]");
        public static readonly LytecEntityType Schedule = new LytecEntityType(7, "[Appointment]", "[Date Modified]", "[ID]");
        /// <summary>
        /// ScheduleReason, PatientType, PatientCode and ScheduleResource pass an empty
        /// modified-date column.
        /// </summary>
        public static readonly LytecEntityType ScheduleReason = new LytecEntityType(8, "[Appointment Reason]", string.Empty, "[Code]");
        public static readonly LytecEntityType ProcedureCode = new LytecEntityType(9, "[Procedure]", "[Date Modified]", "[Code]");
        public static readonly LytecEntityType DiagnosisCode = new LytecEntityType(10, "[Diagnosis]", "[Date Modified]", "[Code]");
        public static readonly LytecEntityType Attorney = new LytecEntityType(11, "[Address]", "[Date Modified]", "[Code]", LytecAddressType.Attorney);
        public static readonly LytecEntityType Facility = new LytecEntityType(12, "[Address]", "[Date Modified]", "[Code]", LytecAddressType.Facility);
        public static readonly LytecEntityType Location = new LytecEntityType(13, "[Location]", "[Date Modified]", "[Code]");
        public static readonly LytecEntityType PatientType = new LytecEntityType(14, "[Patient Type]", string.Empty, "[Code]");
        public static readonly LytecEntityType PatientCode = new LytecEntityType(15, "[Patient Code]", string.Empty, "[Code]");
        public static readonly LytecEntityType ScheduleResource = new LytecEntityType(16, "[Resource]", string.Empty, "[Code]");

        /// <summary>
        /// The three-argument constructor, which Patient uses, leaves this null, and LytecPKColumn
        /// then falls back to the chart number.
        /// </summary>
        private string _pkColumn;

        private LytecEntityType(int id, string lytecTableName, string lytecModifiedDateColumn, string lytecPKColumn, LytecAddressType? addressType = null)
            : this(id, lytecTableName, lytecModifiedDateColumn)
        {
            _pkColumn = lytecPKColumn;
            AddressType = addressType;
        }

        // The patient's key is its chart number.
        public string LytecPKColumn => _pkColumn ?? "[Chart Number]";

        public string LytecPKColumnWithoutBracket => LytecPKColumn.Trim('[', ']');

        /// <summary>
        /// E.g. Employer gives "[Address].[Code]" and Patient gives "[Patient].[Chart Number]".
        /// </summary>
        public string LytecPKColumnWithTable => LytecTableName + "." + LytecPKColumn;

        /// <summary>
        /// Null for every type that does not read the [Address] table.
        /// </summary>
        public LytecAddressType? AddressType { get; private set; }

        /// <summary>
        /// On every read it reflects over the public static fields of both parts of the partial
        /// class and builds a new list ordered by ID, with Patient (1) first.
        /// </summary>
        public static IReadOnlyList<LytecEntityType> All => typeof(LytecEntityType).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)
            .Select(f => f.GetValue(null)).OfType<LytecEntityType>().OrderBy(x => x.ID).ToList();

        // The types whose rows must be synced before rows of this type can refer to them.
        public IReadOnlyList<LytecEntityType> DependencySyncTypes
        {
            // Each read builds a new array. Only direct dependencies are listed: Patient names
            // Provider but not Provider's own Location.
            get
            {
                if (this == Patient)
                {
                    return new[] { Facility, Employer, ReferringPhysician, InsuranceCompany, Attorney, PatientCode, PatientType, Provider };
                }
                if (this == Schedule)
                {
                    return new[] { ScheduleResource, Patient, ScheduleReason };
                }
                if (this == Provider)
                {
                    return new[] { Location };
                }
                return new LytecEntityType[0];
            }
        }

        /// <summary>
        /// A mutable copy of DependencySyncTypes, still only one level deep.
        /// </summary>
        public IList<LytecEntityType> GetTopLevelDependencyTypes()
        {
            return DependencySyncTypes.ToList();
        }

        /// <summary>
        /// Scans All, so an unknown ID gives null rather than throwing; e.g. (LytecEntityType)4 is
        /// Employer.
        /// </summary>
        public static explicit operator LytecEntityType(int id)
        {
            return All.FirstOrDefault(x => x.ID == id);
        }

        /// <summary>
        /// E.g. "Address (Attorney)" for Attorney and plain "Patient" for Patient.
        /// </summary>
        public override string ToString() => LytecTableNameWithoutBracket + (AddressType.HasValue ? " (" + AddressType.Value + ")" : string.Empty);
    }
}
