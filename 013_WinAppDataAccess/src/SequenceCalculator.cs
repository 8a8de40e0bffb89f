using System.Collections.Generic;
using System.Linq;

namespace WinApp.DataAccess
{
    // Compares the keys stored before with the keys wanted now: which to delete, which to keep and update, which to insert.
    public class SequenceCalculator<T>
    {
        public SequenceCalculator(IList<T> previous, IList<T> current)
        {
            previous = previous ?? new List<T>();
            current = current ?? new List<T>();
            ToBeDeletedSequence = previous.Except(current).ToList();
            ToBeUpdatedSequence = previous.Intersect(current).ToList();
            ToBeInsertedSequence = current.Except(previous).ToList();
        }

        public IList<T> ToBeDeletedSequence { get; }
        public IList<T> ToBeUpdatedSequence { get; }
        public IList<T> ToBeInsertedSequence { get; }
    }
}
