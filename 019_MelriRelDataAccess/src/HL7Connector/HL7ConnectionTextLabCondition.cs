// Table dbo.HL7ConnectionTextLabCondition: an OBR-4 value that marks an ORU message as a text lab (FileID set: offered while reconciling that file).
using System;
using System.Collections.Generic;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Linq;
using WinApp.DataHelpers;

namespace MelriRel.DataAccess.Entities
{
    [Table(Name = "dbo.HL7ConnectionTextLabCondition")]
    public partial class HL7ConnectionTextLabCondition
    {
        private EntityRef<HL7Connection> _Connection;

        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        [Column]
        public int ConnectionID { get; set; }

        [Column]
        public string Value { get; set; }

        [Column]
        public Guid? FileID { get; set; }

        /// <summary>
        /// No DeleteOnNull: detaching a condition does not delete it, and the setter leaves
        /// ConnectionID as it was.
        /// </summary>
        [Association(Name = "HL7Connection_HL7ConnectionTextLabCondition", Storage = "_Connection", ThisKey = "ConnectionID", OtherKey = "ID", IsForeignKey = true)]
        public HL7Connection Connection
        {
            get { return _Connection.Entity; }
            set
            {
                HL7Connection previous = _Connection.Entity;
                if (previous == value && _Connection.HasLoadedOrAssignedValue)
                    return;
                if (previous != null)
                {
                    // Cleared before Remove, so the remove callback of TextLabConditions, which
                    // sets Connection to null, returns at once on re-entry.
                    _Connection.Entity = null;
                    previous.TextLabConditions.Remove(this);
                }
                _Connection.Entity = value;
                if (value != null)
                {
                    // The add callback sets Connection again and stops at the early return.
                    value.TextLabConditions.Add(this);
                    ConnectionID = value.ID;
                }
            }
        }

        public ModelStateDictionary Validate(IDataContextWrapper dc)
        {
            var ms = new ModelStateDictionary();
            // Else-if: at most one Value error is added, and a whitespace-only value gets only the
            // blank-value error. The 200 limit counts untrimmed characters, so leading or trailing
            // spaces count.
            if (string.IsNullOrWhiteSpace(Value))
                ms.AddModelError("Value", "Please enter the OBR-4 value.");
            else if (Value.Length > 200)
                ms.AddModelError("Value", "The OBR-4 value can't be longer than 200 characters.");
            return ms;
        }
    }

    public partial class HL7Connection
    {
        private EntitySet<HL7ConnectionTextLabCondition> _TextLabConditions;

        [Association(Name = "HL7Connection_HL7ConnectionTextLabCondition", Storage = "_TextLabConditions", ThisKey = "ID", OtherKey = "ConnectionID")]
        public EntitySet<HL7ConnectionTextLabCondition> TextLabConditions
        {
            // Built on first read, with callbacks that set Connection when a condition is added
            // and clear it when one is removed.
            get { return _TextLabConditions ?? (_TextLabConditions = new EntitySet<HL7ConnectionTextLabCondition>(x => x.Connection = this, x => x.Connection = null)); }
            set { TextLabConditions.Assign(value); }
        }

        // The OBR-4-1 values the connection's own conditions (not those of a reconciled file) name.
        public IList<string> GetTextLabOBR41s()
        {
            // Trims each value but keeps duplicates and order: values " CBC ", "" and "CBC" with
            // no FileID give ["CBC", "CBC"], dropping the blank one. The list is a snapshot.
            return TextLabConditions.Where(x => x.FileID == null && !string.IsNullOrWhiteSpace(x.Value)).Select(x => x.Value.Trim()).ToList();
        }
    }
}
