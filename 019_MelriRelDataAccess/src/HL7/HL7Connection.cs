// Table dbo.HL7Connection: one HL7 interface definition (message type, version, direction) with its segments.
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.FieldIDs;
using WinApp;

namespace MelriRel.DataAccess.Entities
{
    [Table(Name = "dbo.HL7Connection")]
    public partial class HL7Connection
    {
        /// <summary>
        /// The add and remove callbacks set or clear each segment's Connection. Together with that
        /// setter, this keeps both ends of the association consistent.
        /// </summary>
        private EntitySet<HL7ConnectionSegment> _Segments;

        public HL7Connection()
        {
            // Adding a segment here sets its Connection to this connection. Removing it sets
            // Connection to null, which, with DeleteOnNull on the segment side, marks it for
            // deletion on submit.
            _Segments = new EntitySet<HL7ConnectionSegment>(x => x.Connection = this, x => x.Connection = null);
            // These are defaults for new objects only. When LINQ to SQL loads a row it sets the
            // stored column values after the constructor runs, replacing them.
            CreatedDate = ModifiedDate = DateTime.Now;
            CreatedBy = ModifiedBy = App.UserName;
            // LINQ to SQL reads the storage of these sets directly when it tracks a new connection, so they are made here.
            _ = EntityMatchings; _ = MSHMappings; _ = TextLabConditions;
        }

        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        [Column]
        public string Name { get; set; }

        [Column]
        public string MessageType { get; set; }

        [Column]
        public string Version { get; set; }

        [Column]
        public int Destination { get; set; }

        [Column]
        public int? FacilityID { get; set; }

        [Column]
        public bool Inactive { get; set; }

        [Column]
        public DateTime CreatedDate { get; set; }

        [Column]
        public string CreatedBy { get; set; }

        [Column]
        public DateTime ModifiedDate { get; set; }

        [Column]
        public string ModifiedBy { get; set; }

        [Association(Name = "HL7Connection_HL7ConnectionSegment", Storage = "_Segments", ThisKey = "ID", OtherKey = "ConnectionID")]
        public EntitySet<HL7ConnectionSegment> Segments
        {
            get { return _Segments; }
            // Assign replaces the contents of the set, running the remove callback for old
            // segments and the add callback for new ones.
            set { _Segments.Assign(value); }
        }

        /// <summary>
        /// Typed view of the Destination column. The cast accepts any int, so a stored number with
        /// no HL7Destination member passes through unchecked.
        /// </summary>
        public HL7Destination Destination_X
        {
            get { return (HL7Destination)Destination; }
            set { Destination = (int)value; }
        }

        // Mappings of any segment of this connection bound to the given internal field.
        public IList<HL7SegmentSequenceMapping> GetSequenceMappings(FieldID fieldID)
        {
            // InternalFieldID is text such as "120" or "120_7". Exact equality with "120" matches
            // only top-level bindings, so a mapping to nested field "120_7" is not returned for
            // field 120.
            string id = fieldID.ID.ToString();
            // Runs in memory over Segments and each segment's SequenceMappings, which LINQ to SQL
            // loads on first access rather than in one query.
            return Segments.SelectMany(s => s.SequenceMappings).Where(m => m.InternalFieldID == id).ToList();
        }
    }
}

namespace MelriRel.DataAccess
{
    using System.Linq;
    using MelriRel.DataAccess.Entities;

    public partial interface IDataContextWrapper
    {
        IQueryable<HL7Connection> HL7Connections { get; }

        IQueryable<HL7ConnectionSegment> HL7ConnectionSegments { get; }
    }

    public partial class DataContextWrapper
    {
        /// <summary>
        /// Shortcut used by HL7ConnectionDAO. Each read builds a fresh query over the table.
        /// </summary>
        public IQueryable<HL7Connection> HL7Connections => GetEntities<HL7Connection>();

        public IQueryable<HL7ConnectionSegment> HL7ConnectionSegments => GetEntities<HL7ConnectionSegment>();
    }
}
