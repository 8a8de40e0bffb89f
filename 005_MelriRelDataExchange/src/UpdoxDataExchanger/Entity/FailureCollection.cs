/*
 * Holds webhook failure ids in a list and lets a listener react when ids are added. Only Add and
 * AddRange raise ItemAdded, passing the ids just added. Clear, Remove, Insert, RemoveAt and the
 * indexer setter change the list without raising it. Duplicates are kept, as in List<long>.
 * FailuresGotEventArgs carries a list of ids the same way, but nothing in this file raises it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using WinApp.DataHelpers;

namespace MelriRel.DataExchange.UpdoxDataExchanger.Entity
{
    /// <summary>
    /// Event data for ItemAdded: only the ids added by the call that raised it, not the whole
    /// collection.
    /// </summary>
    public class FailureItemEventArgs : EventArgs
    {
        public IList<long> Items { get; private set; }       

        public FailureItemEventArgs(IList<long> items)
        {
            this.Items = items;
        }
    }    

    public class FailuresGotEventArgs : EventArgs
    {
        public IList<long> Items { get; private set; }

        public FailuresGotEventArgs(IList<long> items)
        {
            this.Items = items;
        }
    }

    //we need to add a notification for inserting element so as to store the fail request into data storage
    public class FailureCollection : IList<long>
    {
        //the data
        private readonly List<long> _list = new List<long>();

        #region events

        //define a notification event
        public event EventHandler<FailureItemEventArgs> ItemAdded;

        #endregion

        #region interface functions

        /// <summary>
        /// The ids are stored before the event fires, so a handler already sees them in the
        /// collection. One event is raised for the whole batch, carrying its own list built from
        /// items.
        /// </summary>
        public void AddRange(IEnumerable<long> items)
        {
            _list.AddRange(items);

            if (this.ItemAdded != null)
            {
                this.ItemAdded(this, new FailureItemEventArgs(items.ToList()));
            }
        }
        /// <summary>
        /// Raises one event per id, so adding five ids one at a time raises five events where
        /// AddRange raises one. The item is passed through CollectionHelper.YieldList to build the
        /// event's list.
        /// </summary>
        public void Add(long item)
        {
            _list.Add(item);

            if (this.ItemAdded != null)
            {
                this.ItemAdded(this, new FailureItemEventArgs(CollectionHelper.YieldList<long>(item)));
            }
        }
        public void Clear()
        {
            _list.Clear();
        }
        public bool Contains(long item)
        {
            return _list.Contains(item);
        }
        public void CopyTo(long[] array, int arrayIndex)
        {
            _list.CopyTo(array, arrayIndex);
        }
        public bool Remove(long item)
        {
            return _list.Remove(item);
        }
        public int Count
        {
            get { return _list.Count; }
        }
        public bool IsReadOnly
        {
            get { return false; }
        }
        public IEnumerator<long> GetEnumerator()
        {
            return _list.GetEnumerator();
        }
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        public int IndexOf(long item)
        {
            return _list.IndexOf(item);
        }
        /// <summary>
        /// Insert bypasses ItemAdded, so a listener that stores added ids never sees ids placed
        /// this way; the same holds for the indexer setter.
        /// </summary>
        public void Insert(int index, long item)
        {
            _list.Insert(index, item);
        }
        public void RemoveAt(int index)
        {
            _list.RemoveAt(index);
        }
        public long this[int index]
        {
            get
            {
                return _list[index];
            }
            set
            {
                _list[index] = value;
            }
        }
        #endregion
    }
}
