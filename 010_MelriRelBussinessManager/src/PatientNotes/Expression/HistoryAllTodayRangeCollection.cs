/*
 * A list of HistoryAllTodayRange that wraps a private List and forwards every IList member to it.
 * Only Add and AddRange differ: they silently skip null input instead of storing it. Insert and
 * the indexer setter do no null check, so they pass values straight to the inner list.
 */
using System.Collections;
using System.Collections.Generic;

namespace MelriRel.BussinessManager.PatientNotes.Expression
{
    public class HistoryAllTodayRangeCollection : IList<HistoryAllTodayRange>
    {
        /// <summary>
        /// Always a List, so the collection is never read-only.
        /// </summary>
        private readonly IList<HistoryAllTodayRange> _ranges = new List<HistoryAllTodayRange>();

        /// <summary>
        /// A null list is ignored, but null items inside a non-null list are added as they are,
        /// since this loop does not check them.
        /// </summary>
        public void AddRange(IList<HistoryAllTodayRange> ranges)
        {
            if (ranges != null)
            {
                foreach (var range in ranges)
                {
                    _ranges.Add(range);
                }
            }
        }

        /// <summary>
        /// A null range is dropped without error.
        /// </summary>
        public void Add(HistoryAllTodayRange range)
        {
            if (range != null)
            {
                _ranges.Add(range);
            }
        }

        public void Clear()
        {
            _ranges.Clear();
        }

        public bool Contains(HistoryAllTodayRange item)
        {
            return _ranges.Contains(item);
        }

        public void CopyTo(HistoryAllTodayRange[] array, int arrayIndex)
        {
            _ranges.CopyTo(array, arrayIndex);
        }

        public bool Remove(HistoryAllTodayRange item)
        {
            return _ranges.Remove(item);
        }

        public int Count
        {
            get { return _ranges.Count; }
        }

        public bool IsReadOnly
        {
            // Always false here because the backing store is a List.
            get { return _ranges.IsReadOnly; }
        }

        public IEnumerator<HistoryAllTodayRange> GetEnumerator()
        {
            return _ranges.GetEnumerator();
        }

        /// <summary>
        /// The non-generic enumerator simply returns the generic one.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public int IndexOf(HistoryAllTodayRange item)
        {
            return _ranges.IndexOf(item);
        }

        public void Insert(int index, HistoryAllTodayRange item)
        {
            _ranges.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            _ranges.RemoveAt(index);
        }

        public HistoryAllTodayRange this[int index]
        {
            get { return _ranges[index]; }
            set { _ranges[index] = value; }
        }
    }
}
