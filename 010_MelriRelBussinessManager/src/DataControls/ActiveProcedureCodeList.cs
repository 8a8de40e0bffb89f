using DevExpress.Xpo;

namespace MelriRel.BussinessManager.ListData
{
    // Reads the view ActiveProcedureCodeList (the active procedure codes, Code being the CPT code) for the server-mode picker.
    [Persistent("ActiveProcedureCodeList")]
    public class ActiveProcedureCodeList : XPLiteObject
    {
        public ActiveProcedureCodeList(Session session) : base(session) { }
        public ActiveProcedureCodeList() : base() { }

        [Key]
        public int ID { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public bool Inactive { get; set; }
    }
}
