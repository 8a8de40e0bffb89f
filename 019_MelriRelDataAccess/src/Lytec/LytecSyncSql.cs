// Builds the parameterised SQL that links synced Lytec rows to their local entities (table Lytec_Entity).
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Text;
using MelriRel.DataAccess.LytecEntities;
using WinApp.DataHelpers;
using WinApp.Objects;

namespace MelriRel.DataAccess.LytecEntities
{
    // A local entity built from one Lytec row: its Lytec key and, once saved, its local ID.
    public partial class InsideEntityWrapper<TInside> where TInside : class, IIDEntity
    {
        public InsideEntityWrapper(TInside entity, string lytecEntityID)
        {
            Entity = entity;
            LytecEntityID = lytecEntityID;
        }

        public TInside Entity { get; }

        public string LytecEntityID { get; }

        public string EntityID { get; set; }
    }

    // Lytec rows removed from a page: RemovedCount of them, and the duplicates that match an existing local record.
    public class RemoveInvalidDataRowResult<TInside> where TInside : class, IIDEntity
    {
        private readonly IList<InsideEntityWrapper<TInside>> _duplicateEntities;

        public RemoveInvalidDataRowResult(int removedCount, IList<InsideEntityWrapper<TInside>> duplicateEntities)
        {
            RemovedCount = removedCount;
            _duplicateEntities = duplicateEntities ?? new List<InsideEntityWrapper<TInside>>();
        }

        public int RemovedCount { get; }

        public Mappers.SqlString GetInsertLytecEntitySqlForDuplicateEntities(LytecEntityType type)
        {
            return Mappers.SqlString.GetInsertSql(_duplicateEntities, type);
        }
    }
}

namespace MelriRel.DataAccess.Mappers
{
    public partial class SqlString
    {
        public string Sql { get; private set; } = string.Empty;

        public List<SqlParameter> Parameters { get; } = new List<SqlParameter>();

        // One guarded insert per entity with a Lytec key and a local ID; links already present are left alone.
        public static SqlString GetInsertSql<TInside>(IList<InsideEntityWrapper<TInside>> entities, LytecEntityType type) where TInside : class, IIDEntity
        {
            var result = new SqlString();
            var sql = new StringBuilder();
            for (int i = 0; i < entities.Count; i++)
            {
                var entity = entities[i];
                if (StringHelper.IsBlank(entity.LytecEntityID) || StringHelper.IsBlank(entity.EntityID))
                {
                    continue;
                }
                if (result.Parameters.Count == 0)
                {
                    result.Parameters.Add(new SqlParameter("@EntityTypeID", type.ID));
                }
                result.Parameters.Add(new SqlParameter("@LytecEntityID" + i, entity.LytecEntityID));
                result.Parameters.Add(new SqlParameter("@EntityID" + i, entity.EntityID));
                sql.Append("IF NOT EXISTS(SELECT 1 FROM [Lytec_Entity] WHERE EntityTypeID=@EntityTypeID AND LytecEntityID=@LytecEntityID" + i + ") ");
                sql.Append("INSERT INTO [Lytec_Entity](EntityTypeID,LytecEntityID,EntityID) VALUES(@EntityTypeID,@LytecEntityID" + i + ",@EntityID" + i + ");");
            }
            result.Sql = sql.ToString();
            return result;
        }
    }
}
