// Table dbo.Com_City: cities known by ZIP code, used to fill addresses.
using System.Data.Linq.Mapping;
using WinApp.Objects;

namespace MelriRel.DataAccess.Entities
{
    [Table(Name = "dbo.Com_City")]
    public partial class City : IIDEntity
    {
        /// <summary>
        /// The key is generated by the database, so a new City has no real ID until its insert is
        /// submitted.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true)]
        public int ID { get; set; }

        [Column]
        public string Name { get; set; }

        [Column]
        public int StateID { get; set; }

        [Column]
        public string ZipCode { get; set; }

        [Column]
        public string ZipCodeExt { get; set; }
    }
}

namespace MelriRel.DataAccess
{
    using System.Linq;
    using MelriRel.DataAccess.Entities;

    public partial interface IDataContextWrapper
    {
        IQueryable<City> Cities { get; }
    }

    public partial class DataContextWrapper
    {
        /// <summary>
        /// Cities are exposed through the wrapper's generic GetEntities, so callers such as CityDAO
        /// can query dc.Cities through the interface.
        /// </summary>
        public IQueryable<City> Cities => GetEntities<City>();
    }
}
