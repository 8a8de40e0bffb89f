/*
 * A list of rule-context ranges that forwards every IList member to a private List. It adds three
 * ways to append: a whole list, a single existing range, or a new RuleContextRange built from a
 * document, a parser rule context and its start and end tokens. Add skips a null range, but Insert
 * and the indexer setter pass any value through.
 */
using System.Collections;
using System.Collections.Generic;
using Antlr4.Runtime;
using Antlr4.Runtime.Tree;
using DevExpress.XtraRichEdit.API.Native;

namespace MelriRel.BussinessManager.PatientNotes.Expression
{
    public class RuleContextRangeCollection : IList<RuleContextRangeBase>
    {
        #region Property

        private readonly IList<RuleContextRangeBase> _ranges = new List<RuleContextRangeBase>();

        #endregion

        #region Public Method

        /// <summary>
        /// A null list is ignored. Null entries inside a non-null list are still added, unlike Add,
        /// which drops a null range.
        /// </summary>
        public void AddRange(IList<RuleContextRangeBase> ranges)
        {
            if (ranges != null)
            {
                foreach (RuleContextRangeBase item in ranges)
                {
                    _ranges.Add(item);
                }
            }
        }

        /// <summary>
        /// Also serves as ICollection.Add, so adding null through the interface is ignored too.
        /// </summary>
        public void Add(RuleContextRangeBase range)
        {
            if (range != null)
            {
                _ranges.Add(range);
            }
        }

        public void Add(Document doc, ParserRuleContext context, ITerminalNode start, ITerminalNode end)
        {
            _ranges.Add(new RuleContextRange(doc, context, start, end));
        }

        #endregion

        #region Implementation Interface

        public void Clear()
        {
            _ranges.Clear();
        }

        public bool Contains(RuleContextRangeBase item)
        {
            return _ranges.Contains(item);
        }

        public void CopyTo(RuleContextRangeBase[] array, int arrayIndex)
        {
            _ranges.CopyTo(array, arrayIndex);
        }

        public bool Remove(RuleContextRangeBase item)
        {
            return _ranges.Remove(item);
        }

        public int Count
        {
            get { return _ranges.Count; }
        }

        /// <summary>
        /// Reports the inner List's flag, which is false, so callers see a writable list.
        /// </summary>
        public bool IsReadOnly
        {
            get { return _ranges.IsReadOnly; }
        }

        public IEnumerator<RuleContextRangeBase> GetEnumerator()
        {
            return _ranges.GetEnumerator();
        }

        /// <summary>
        /// Non-generic enumeration delegates to the generic enumerator, so both interfaces yield
        /// the same items in the same order.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        public int IndexOf(RuleContextRangeBase item)
        {
            return _ranges.IndexOf(item);
        }

        public void Insert(int index, RuleContextRangeBase item)
        {
            _ranges.Insert(index, item);
        }

        public void RemoveAt(int index)
        {
            _ranges.RemoveAt(index);
        }

        /// <summary>
        /// Follows List indexing, which throws ArgumentOutOfRangeException outside 0 to Count-1.
        /// </summary>
        public RuleContextRangeBase this[int index]
        {
            get { return _ranges[index]; }
            set { _ranges[index] = value; }
        }

        #endregion
    }
}
