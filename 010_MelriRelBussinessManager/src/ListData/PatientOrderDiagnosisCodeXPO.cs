/*
 * Maps rows of v_PatientOrderDiagnosisCode to XPO objects carrying ID, code and description, plus
 * an in-memory Selected flag; GetByID loads one of them by key through a Session.
 */
using DevExpress.Xpo;
using MelriRel.DataAccess.Entities;

namespace MelriRel.BussinessManager.ListData
{
    [Persistent("v_PatientOrderDiagnosisCode")]
    public class PatientOrderDiagnosisCodeXPO : XPLiteObject
    {
        public PatientOrderDiagnosisCodeXPO(Session session) : base(session) { }
        public PatientOrderDiagnosisCodeXPO() : base() { }
        
        /// <summary>
        /// Key(true) marks ID as generated by XPO.
        /// </summary>
        [Key(true)]
        public int ID { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// NonPersistent: never read from or written to the store, so the flag is false on every
        /// fresh load.
        /// </summary>
        [NonPersistent]
        public bool Selected { get; set; }

        /// <summary>
        /// GetObjectByKey returns null when no row has this key.
        /// </summary>
        public static PatientOrderDiagnosisCodeXPO GetByID(Session session, int id)
        {
            return session.GetObjectByKey<PatientOrderDiagnosisCodeXPO>(id);
        }
    }
}
