/*
 * Maps dbo.Com_MultimediaContent rows that hold a file's bytes, possibly compressed, for one
 * Multimedia row through MultimediaID.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    [Table(Name = "dbo.Com_MultimediaContent")]
    public partial class MultimediaContent
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int ID { get; set; }

        [Column]
        public int MultimediaID { get; set; }

        /// <summary>
        /// The blob is left out of conflict checks, so updates never compare the whole binary
        /// value.
        /// </summary>
        [Column(DbType = "VarBinary(MAX)", UpdateCheck = UpdateCheck.Never)]
        public Binary Content { get; set; }

        [Column]
        public bool IsCompressed { get; set; }

        private EntityRef<Multimedia> _Multimedia;

        /// <summary>
        /// DeleteOnNull: setting Multimedia to null deletes this content row at SubmitChanges.
        /// </summary>
        [Association(Storage = "_Multimedia", ThisKey = "MultimediaID", OtherKey = "ID", IsForeignKey = true, DeleteOnNull = true)]
        public Multimedia Multimedia
        {
            get { return _Multimedia.Entity; }
            set
            {
                _Multimedia.Entity = value;
                if (value != null) MultimediaID = value.ID;
                // Keeps Multimedia.MultimediaContent pointing back here; the inequality test ends
                // the mutual setter calls.
                if (value != null && value.MultimediaContent != this) value.MultimediaContent = this;
            }
        }
    }
}
