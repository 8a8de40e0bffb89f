/*
 * Maps dbo.Com_Multimedia rows, each a file entry with an optional category and one content row.
 * The bytes live in MultimediaContent, whose MultimediaID points back here. The setters on both
 * sides update each other, so either side can be assigned first.
 */
using System;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Xml.Linq;

namespace WinApp.GeneralModules.DataAccess.Entities
{
    [Table(Name = "dbo.Com_Multimedia")]
    public partial class Multimedia
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true, AutoSync = AutoSync.OnInsert)]
        public int ID { get; set; }

        [Column]
        public int TypeID { get; set; }

        [Column]
        public int? CategoryID { get; set; }

        [Column]
        public int? EntityID { get; set; }

        [Column]
        public string ShowName { get; set; }

        [Column]
        public string NameInDisk { get; set; }

        [Column]
        public bool IsNeedSignoff { get; set; }

        [Column]
        public string Signoff { get; set; }

        [Column]
        public int? SignoffMessageID { get; set; }

        [Column]
        public DateTime CreatedDate { get; set; }

        [Column]
        public string CreatedBy { get; set; }

        private EntityRef<MultimediaCategory> _MultimediaCategory;

        [Association(Storage = "_MultimediaCategory", ThisKey = "CategoryID", OtherKey = "ID", IsForeignKey = true)]
        public MultimediaCategory MultimediaCategory
        {
            get { return _MultimediaCategory.Entity; }
            set
            {
                _MultimediaCategory.Entity = value;
                // Null clears only the reference; CategoryID keeps its old value.
                if (value != null) CategoryID = value.ID;
            }
        }

        private EntityRef<MultimediaContent> _MultimediaContent;

        /// <summary>
        /// One-to-one, with the key on the content side, so assigning content changes no column of
        /// this table.
        /// </summary>
        [Association(Storage = "_MultimediaContent", ThisKey = "ID", OtherKey = "MultimediaID", IsUnique = true, IsForeignKey = false)]
        public MultimediaContent MultimediaContent
        {
            get { return _MultimediaContent.Entity; }
            set
            {
                var old = _MultimediaContent.Entity;
                _MultimediaContent.Entity = value;
                // Example: assigning content c calls c.Multimedia = this. That sets
                // c.MultimediaID, then finds c.MultimediaContent already equal to this and stops,
                // so the two setters do not recurse.
                if (value != null && value.Multimedia != this) value.Multimedia = this;
            }
        }
    }
}
