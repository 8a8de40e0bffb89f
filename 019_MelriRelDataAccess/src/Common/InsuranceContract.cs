// Table dbo.Dic_InsuranceContract: a patient's insurance policy with an insurance company (its scanned files are multimedia).
using System;
using System.Data.Linq.Mapping;
using WinApp.Objects;

namespace MelriRel.DataAccess.Entities
{
    [Table(Name = "dbo.Dic_InsuranceContract")]
    public partial class InsuranceContract : IIDEntity
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        [Column]
        public int PatientID { get; set; }

        [Column]
        public int? InsuranceCompanyID { get; set; }

        [Column]
        public DateTime? EffectiveDateStart { get; set; }

        [Column]
        public DateTime? EffectiveDateEnd { get; set; }
    }
}
