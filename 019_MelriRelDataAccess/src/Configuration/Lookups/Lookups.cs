// Small pick lists kept by the practice: conditions, blood-pressure and temperature locations.
using System;
using System.Data.Linq.Mapping;
using System.Linq;
using MelriRel.DataAccess.Entities;
using WinApp.Objects;

namespace MelriRel.DataAccess.Entities
{
    [Table(Name = "dbo.Dic_Condition")]
    public partial class Condition : IIDNameEntity
    {
        /// <summary>
        /// The key is filled in by the database on insert, so a new Condition keeps ID 0 until
        /// SubmitChanges has run.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        [Column]
        public string Name { get; set; }

        /// <summary>
        /// GetList below does not filter on this flag, so inactive rows come back too unless the
        /// caller adds a Where on Inactive.
        /// </summary>
        [Column]
        public bool Inactive { get; set; }
    }

    [Table(Name = "dbo.Dic_VitalBPLocation")]
    public partial class VitalBPLocation : IIDNameEntity
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        [Column]
        public string Name { get; set; }

        [Column]
        public bool Inactive { get; set; }
    }

    [Table(Name = "dbo.Dic_VitalTemperatureLocation")]
    public partial class VitalTemperatureLocation : IIDNameEntity
    {
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        [Column]
        public string Name { get; set; }

        [Column]
        public bool Inactive { get; set; }
    }
}

namespace MelriRel.DataAccess
{
    public partial interface IDataContextWrapper
    {
        /// <summary>
        /// The DAOs below take this interface rather than the concrete wrapper, so any
        /// IDataContextWrapper can supply these three queries.
        /// </summary>
        IQueryable<Condition> Conditions { get; }
        IQueryable<VitalBPLocation> VitalBPLocations { get; }
        IQueryable<VitalTemperatureLocation> VitalTemperatureLocations { get; }
    }

    public partial class DataContextWrapper
    {
        /// <summary>
        /// Each property only hands back the IQueryable from GetEntities; callers compose Where,
        /// OrderBy and the like onto it, and rows are read when it is enumerated.
        /// </summary>
        public IQueryable<Condition> Conditions => GetEntities<Condition>();
        public IQueryable<VitalBPLocation> VitalBPLocations => GetEntities<VitalBPLocation>();
        public IQueryable<VitalTemperatureLocation> VitalTemperatureLocations => GetEntities<VitalTemperatureLocation>();
    }
}

namespace MelriRel.DataAccess.Accessor.Configuration
{
    public static class ConditionDAO
    {
        /// <summary>
        /// The query is returned unfiltered and in no set order, so a caller that needs order or
        /// active rows only must add it before enumerating.
        /// </summary>
        public static IQueryable<Condition> GetList(IDataContextWrapper dc)
        {
            return dc.Conditions;
        }

        public static Condition GetSingleByWhiteSpaceInsensitiveName(IDataContextWrapper dc, string name)
        {
            string key = ConfigDAOHelper.RemoveWhiteSpace(name);
            // The stored name has only plain spaces removed, by a REPLACE in the query, while the
            // key is whatever ConfigDAOHelper.RemoveWhiteSpace gives for the input; a stored "Left
            // Arm" is compared as "LeftArm". With no order, which of several matching rows comes
            // back is not fixed, and null means none matched.
            return dc.Conditions.FirstOrDefault(x => x.Name.Replace(" ", string.Empty) == key);
        }
    }

    public static class VitalBPLocationDAO
    {
        public static IQueryable<VitalBPLocation> GetList(IDataContextWrapper dc)
        {
            return dc.VitalBPLocations;
        }

        public static VitalBPLocation GetSingle(IDataContextWrapper dc, int id)
        {
            // Null when no row has this ID.
            return dc.VitalBPLocations.FirstOrDefault(x => x.ID == id);
        }

        public static VitalBPLocation GetSingleByWhiteSpaceInsensitiveName(IDataContextWrapper dc, string name)
        {
            string key = ConfigDAOHelper.RemoveWhiteSpace(name);
            return dc.VitalBPLocations.FirstOrDefault(x => x.Name.Replace(" ", string.Empty) == key);
        }
    }

    public static class VitalTemperatureLocationDAO
    {
        public static IQueryable<VitalTemperatureLocation> GetList(IDataContextWrapper dc)
        {
            return dc.VitalTemperatureLocations;
        }

        public static VitalTemperatureLocation GetSingle(IDataContextWrapper dc, int id)
        {
            return dc.VitalTemperatureLocations.FirstOrDefault(x => x.ID == id);
        }

        public static VitalTemperatureLocation GetSingleByWhiteSpaceInsensitiveName(IDataContextWrapper dc, string name)
        {
            string key = ConfigDAOHelper.RemoveWhiteSpace(name);
            return dc.VitalTemperatureLocations.FirstOrDefault(x => x.Name.Replace(" ", string.Empty) == key);
        }
    }
}
