/*
 * Maps rows of the ActiveDiagnosisCodeList store to DevExpress XPO objects, one property per
 * column, so a Session can load diagnosis codes with their ICD, ICD-10 and SNOMED fields.
 */
using DevExpress.Xpo;
using MelriRel.DataAccess.Entities;

namespace MelriRel.BussinessManager.ListData
{
    [Persistent("ActiveDiagnosisCodeList")]
    public class ActiveDiagnosisCodeListXPO : XPLiteObject
    {
        public ActiveDiagnosisCodeListXPO(Session session) : base(session) { }
        public ActiveDiagnosisCodeListXPO() : base() { }
        
        /// <summary>
        /// A plain Key attribute does not auto-generate values, so ID must come from the store.
        /// </summary>
        [Key]
        public int ID { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public bool Inactive { get; set; }
        
        public string ICDCode { get; set; }
        
        public string Description { get; set; }
        public string Notes { get; set; }

        public string ICDCode10 { get; set; }
        
        public string ICD10Description { get; set; }
        /// <summary>
        /// These nullable flags let an unset value differ from false.
        /// </summary>
        public bool? IsFavorite { get; set; }
        public bool? IsFamilyHx { get; set; }
        public string Laterality { get; set; }

        public string SnomedCode { get; set; }
        public string DiagnosisCategory { get; set; }

    }
}
