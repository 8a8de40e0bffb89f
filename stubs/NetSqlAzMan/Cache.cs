// Stands in for NetSqlAzMan: the storage cache and its authorized items.
using System;
using System.Collections.Generic;
using System.Linq;
using NetSqlAzMan.Interfaces;

namespace NetSqlAzMan.Cache
{
    public class AuthorizedItem
    {
        public string Name { get; set; }
        public ItemType Type { get; set; }
        public AuthorizationType Authorization { get; set; }
        public List<KeyValuePair<string, string>> Attributes { get; set; }
    }

    public class StorageCache
    {
        private readonly SqlAzManStorage _storage;
        private Dictionary<string, AuthorizedItem[]> _built;

        public StorageCache(string storageConnectionString)
        {
            _storage = new SqlAzManStorage(storageConnectionString);
        }

        public void BuildStorageCache()
        {
            // Keeps the item names of every application; authorizations are read when asked for.
            _built = _storage.Stores.Values.SelectMany(s => s.Applications.Values.Select(a => new { Key = s.Name + "\n" + a.Name, a }))
                .ToDictionary(x => x.Key, x => x.a.Items.Values.Select(i => new AuthorizedItem { Name = i.Name, Type = i.ItemType }).ToArray());
        }

        /// <summary>
        /// This stub ignores contextParameters, so no business rule runs, and it checks each item
        /// against the storage on every call. NetSqlAzMan's StorageCache answers from what
        /// BuildStorageCache gathered and passes context parameters to business rules.
        /// </summary>
        public AuthorizedItem[] GetAuthorizedItems(string storeName, string applicationName, string userSSid, DateTime validFor, params KeyValuePair<string, object>[] contextParameters)
        {
            var application = _storage.GetApplication(storeName, applicationName);
            var items = application.Items.Values.AsEnumerable();
            if (_built != null && _built.TryGetValue(storeName + "\n" + applicationName, out var names))
                items = items.Where(i => names.Any(n => n.Name == i.Name));

            return items.Select(i =>
            {
                var attributes = new List<KeyValuePair<string, string>>();
                var authorization = SqlAzManStorage.Check(i, userSSid, validFor, attributes, new HashSet<SqlAzManItem>());
                return new AuthorizedItem { Name = i.Name, Type = i.ItemType, Authorization = authorization, Attributes = attributes };
            }).ToArray();
        }
    }
}
