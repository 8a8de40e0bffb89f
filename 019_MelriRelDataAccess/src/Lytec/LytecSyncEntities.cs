// Lytec sync additions: mapping columns, the link's local ID, staged changed IDs (Lytec_IDModified), wrappers with their change action.
using System;
using System.Data.Linq.Mapping;
using System.Linq;
using MelriRel.DataAccess.LytecEntities;
using WinApp.DataHelpers;
using WinApp.Objects;

namespace MelriRel.DataAccess.Entities
{
    public partial class LytecEntity
    {
        // The linked local record's ID; null when EntityID is not a number.
        public int? InsideEntityID => NumericHelper.Get_Null_Int(EntityID);
    }

    public partial class LytecColumnMap
    {
        [Column]
        public int EntityTypeID { get; set; }

        [Column]
        public int FieldID { get; set; }

        [Column]
        public string LytecColumnName { get; set; }
    }

    public partial class LytecValueMapping
    {
        [Column]
        public int FieldID { get; set; }

        [Column]
        public string InsideValue { get; set; }
    }

    // Keys of changed Lytec rows copied into the practice database for one sync session.
    [Table(Name = "dbo.Lytec_IDModified")]
    public partial class LytecIDModified
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        [Column]
        public Guid SessionID { get; set; }

        [Column]
        public string LytecEntityID { get; set; }

        [Column]
        public DateTime? ModifiedDate { get; set; }

        [Column]
        public DateTime CreatedDate { get; set; }
    }
}

namespace MelriRel.DataAccess
{
    using MelriRel.DataAccess.Entities;

    public partial interface IDataContextWrapper
    {
        IQueryable<LytecIDModified> LytecIDModifieds { get; }
    }

    public partial class DataContextWrapper
    {
        public IQueryable<LytecIDModified> LytecIDModifieds => GetEntities<LytecIDModified>();
    }
}

namespace MelriRel.DataAccess.LytecEntities
{
    public partial class InsideEntityWrapper<TInside>
    {
        public InsideEntityWrapper(TInside entity, string lytecEntityID, LytecChangeAction action, LytecDataRow dataRow)
            : this(entity, lytecEntityID)
        {
            Action = action;
            DataRow = dataRow;
        }

        public LytecChangeAction Action { get; }

        public LytecDataRow DataRow { get; }

        // The saved entity's ID as text; empty before it has one.
        public string GetInsideID()
        {
            return Entity != null && Entity.ID > 0 ? Entity.ID.ToString() : string.Empty;
        }

        public ModelStateDictionary Validate(IDataContextWrapper dc)
        {
            return (Entity as IValidateEntity)?.Validate(dc) ?? new ModelStateDictionary();
        }
    }
}
