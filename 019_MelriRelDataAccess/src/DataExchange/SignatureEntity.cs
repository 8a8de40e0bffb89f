// A record that is signed: whether, when and by whom (imported C-CDA notes and lab results are signed by the importing user).
using System;
using System.Data.Linq.Mapping;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.Interfaces;

namespace MelriRel.DataAccess.Interfaces
{
    public interface ISignatureEntity
    {
        bool IsSign { get; set; }
        DateTime? SignDate { get; set; }
        string SignName { get; set; }
    }
}

namespace MelriRel.DataAccess.Entities
{
    public partial class PatientNote : ISignatureEntity
    {
        public bool IsSign
        {
            get => SignStatusID != (int)PatientNoteSignStatus.Unsigned;
            set => SignStatusID = (int)(value ? PatientNoteSignStatus.Signed : PatientNoteSignStatus.Unsigned);
        }

        [Column] public DateTime? SignDate { get; set; }
        [Column] public string SignName { get; set; }
    }

    public partial class PatientLabResult : ISignatureEntity
    {
        [Column] public bool IsSign { get; set; }
        [Column] public DateTime? SignDate { get; set; }
        [Column] public string SignName { get; set; }
    }
}
