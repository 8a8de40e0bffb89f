/*
 * List of Setting rows with lookups by key, usable anywhere an IList<Setting> is expected. All
 * list operations pass straight to an inner List. Each key lookup scans linearly and takes the
 * first match, so with duplicate keys later entries are ignored.
 */
using System.Collections.Generic;
using System.Linq;
using WinApp.DataHelpers;
using WinApp.GeneralModules.DataAccess.Entities;

namespace WinApp.GeneralModules.DataAccess
{
    public class SettingCollection : IList<Setting>
    {
        private readonly List<Setting> _settings = new List<Setting>();

        public SettingCollection() { }

        public SettingCollection(IEnumerable<Setting> settings)
        {
            // Passing a null sequence makes AddRange throw ArgumentNullException.
            _settings.AddRange(settings);
        }

        public Setting GetSetting(string key)
        {
            // Keys are compared with string ==, which is ordinal and case-sensitive; a missing key
            // gives null.
            return _settings.FirstOrDefault(x => x.Key == key);
        }

        public string GetValue(string key)
        {
            // A missing key and a setting whose Value is null both give null.
            return _settings.FirstOrDefault(x => x.Key == key)?.Value;
        }

        public bool GetBool(string key)
        {
            // A missing key passes null to BoolHelper, so the result for absent settings is
            // whatever that helper returns for null.
            return BoolHelper.GetBool(_settings.FirstOrDefault(s => s.Key == key)?.Value);
        }

        public int GetInt(string key)
        {
            // As with GetBool, a missing key hands null to NumericHelper.GetInt.
            return NumericHelper.GetInt(GetSetting(key)?.Value);
        }

        public IEnumerator<Setting> GetEnumerator()
        {
            return _settings.GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public void Add(Setting item)
        {
            _settings.Add(item);
        }

        public void Clear()
        {
            _settings.Clear();
        }

        public bool Contains(Setting item)
        {
            return _settings.Contains(item);
        }

        public void CopyTo(Setting[] array, int arrayIndex)
        {
            _settings.CopyTo(array, arrayIndex);
        }

        public bool Remove(Setting item)
        {
            return _settings.Remove(item);
        }

        public int Count
        {
            get { return _settings.Count; }
        }

        public bool IsReadOnly
        {
            // Always writable, so Add, Insert, Remove and the indexer setter all change the inner
            // list.
            get { return false; }
        }

        public int IndexOf(Setting item)
        {
            return _settings.IndexOf(item);
        }

        public void Insert(int index, Setting item)
        {
            _settings.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            _settings.RemoveAt(index);
        }

        public Setting this[int index]
        {
            get { return _settings[index]; }
            set { _settings[index] = value; }
        }
    }
}
