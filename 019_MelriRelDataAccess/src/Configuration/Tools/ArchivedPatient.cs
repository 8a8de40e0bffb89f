// Archiving patients: archived charts drop out of the working lists; members the super bill reads on problems.
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.SqlClient;
using WinApp.DataAccess.DataTablers;

namespace MelriRel.DataAccess.Entities
{
    public partial class Patient
    {
        [Column] public bool IsArchived { get; set; }
    }

    public partial class PatientProblem
    {
        private EntityRef<ProcedureCode> _PrimaryProcedureCode;

        [Column] public int? PrimaryProcedureCodeID { get; set; }
        [Column] public int? Units { get; set; }

        [Association(Name = "ProcedureCode_PatientProblem_PrimaryProcedureCodeID", Storage = "_PrimaryProcedureCode", ThisKey = "PrimaryProcedureCodeID", OtherKey = "ID", IsForeignKey = true)]
        public ProcedureCode PrimaryProcedureCode
        {
            get { return _PrimaryProcedureCode.Entity; }
            set { _PrimaryProcedureCode.Entity = value; PrimaryProcedureCodeID = value?.ID; }
        }
    }
}

namespace MelriRel.DataAccess.Accessor.Tools
{
    using MelriRel.DataAccess.Entities;

    public static class ArchivedPatientDAO
    {
        // Archives (or restores) one patient, or every patient of a patient code and/or type when
        // no patient is given; a null filter matches all. Returns the number of patients changed.
        public static int ArchivedPatient(int? patientID, int? patientCodeID, int? patientTypeID, bool isArchiving)
        {
            var dc = new DataContextWrapper(false);
            string table = "dbo." + DataTableHelper.GetTabelNameWithouSchema<Patient>();
            string sql = "UPDATE " + table + " SET IsArchived = @IsArchiving WHERE IsArchived <> @IsArchiving"
                + " AND (@PatientID IS NULL OR ID = @PatientID)"
                + " AND (@PatientCodeID IS NULL OR PatientCodeID = @PatientCodeID)"
                + " AND (@PatientTypeID IS NULL OR PatientTypeID = @PatientTypeID)";
            return dc.ExecuteNonQuery(sql, new[]
            {
                new SqlParameter("@IsArchiving", isArchiving),
                new SqlParameter("@PatientID", (object)patientID ?? System.DBNull.Value),
                new SqlParameter("@PatientCodeID", (object)patientCodeID ?? System.DBNull.Value),
                new SqlParameter("@PatientTypeID", (object)patientTypeID ?? System.DBNull.Value)
            });
        }
    }
}
