/*
 * Keeps a document's undo and redo history as two lists of mementos, each memento carrying only a
 * name.
 */
using System.Collections.Generic;

namespace PaintDotNet
{
    public class HistoryStack
    {
        public List<HistoryMemento> UndoStack { get; } = new List<HistoryMemento>();
        public List<HistoryMemento> RedoStack { get; } = new List<HistoryMemento>();
    }

    public class HistoryMemento
    {
        public HistoryMemento(string name)
        {
            this.Name = name;
        }

        public string Name { get; private set; }
    }
}
