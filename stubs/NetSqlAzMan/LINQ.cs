// Stands in for NetSqlAzMan: the LINQ data context over the storage's item hierarchy view.
using System;
using System.Linq;

namespace NetSqlAzMan.LINQ
{
    public class ItemsHierarchyView
    {
        public int ItemId { get; set; }
        public string ItemName { get; set; }
        public string ItemType { get; set; }
        public int MemberItemId { get; set; }
        public string MemberName { get; set; }
        public string MemberType { get; set; }
    }

    public class NetSqlAzManStorageDataContext : IDisposable
    {
        private readonly SqlAzManStorage _storage;

        public NetSqlAzManStorageDataContext(string connection)
        {
            _storage = new SqlAzManStorage(connection);
        }

        /// <summary>
        /// Rebuilt in memory from the storage's loaded objects on each access, whereas LINQ to SQL
        /// sends the query to the database view.
        /// </summary>
        public IQueryable<ItemsHierarchyView> ItemsHierarchyView =>
            _storage.Stores.Values.SelectMany(s => s.Applications.Values).SelectMany(a => a.Items.Values)
                .SelectMany(i => i.Members.Select(m => new ItemsHierarchyView
                {
                    ItemId = i.ItemId,
                    ItemName = i.Name,
                    ItemType = i.ItemType.ToString(),
                    MemberItemId = m.ItemId,
                    MemberName = m.Name,
                    MemberType = m.ItemType.ToString()
                })).ToList().AsQueryable();

        public void Dispose()
        {
        }
    }
}
