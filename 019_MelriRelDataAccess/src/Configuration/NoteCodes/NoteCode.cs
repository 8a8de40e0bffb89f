// Table dbo.Gui_NoteCode: named note codes (keys) and the expression each one stands for; a changed
// code is saved as a new row, so the latest row of a key is the one in force.
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using WinApp;
using WinApp.Objects;

namespace MelriRel.DataAccess.Entities
{
    [Table(Name = "dbo.Gui_NoteCode")]
    public partial class NoteCode : IIDEntity
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)] public int ID { get; set; }
        [Column] public string Keys { get; set; }
        [Column] public string Description { get; set; }
        [Column] public string Expression { get; set; }
        [Column] public DateTime CreatedDate { get; set; }
        [Column] public string CreatedBy { get; set; }

        private void OnValidate(ChangeAction action)
        {
            EntityMapper.Stamp(this, action);
        }
    }
}

namespace MelriRel.DataAccess.BizEntities
{
    // A note code as the note editor lists it, without its expression.
    public class NoteCodeWithoutExpression
    {
        public int ID { get; set; }

        public string Keys { get; set; }

        public string Description { get; set; }
    }
}
