// Tree of the internal fields an HL7 mapping can name, grouped by field group; double-click picks a field.
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using MelriRel.DataAccess.FieldIDs;

namespace MelriRel.HL7Connector.Forms
{
    /// <summary>
    /// Group nodes carry the field group in Tag and leaf nodes carry a FieldID, which is how
    /// FocusedFieldID tells them apart.
    /// </summary>
    public class InternalFieldTreeList : TreeList
    {
        public event EventHandler<InternalFieldSelectedEventArgs> FieldSelected;

        // Shows the fields of the given groups, or of every group when none is given.
        public void SetDataSource(IList<FieldGroupID> groups)
        {
            // Clear drops the old nodes so a repeated call replaces the tree instead of adding to
            // it; Begin/EndUpdate keep the tree from redrawing during the rebuild.
            BeginUpdate();
            Nodes.Clear();
            // Groups are sorted by name and the fields within each group by FieldName.
            foreach (var group in FieldID.GetWelnenixHL7FieldIDs().GroupBy(x => x.Group).OrderBy(x => x.Key.Name))
            {
                // Groups are matched by ID, not by reference; a null or empty filter keeps every
                // group.
                if (groups != null && groups.Count > 0 && !groups.Any(x => x.ID == group.Key.ID))
                    continue;
                var groupNode = new TreeListNode { Text = group.Key.Name, Tag = group.Key };
                foreach (var field in group.OrderBy(x => x.FieldName))
                    groupNode.Nodes.Add(new TreeListNode { Text = field.FieldName, Tag = field });
                Nodes.Add(groupNode);
            }
            EndUpdate();
        }

        /// <summary>
        /// Null when nothing is focused or when the focused node is a group.
        /// </summary>
        public FieldID FocusedFieldID => FocusedNode?.Tag as FieldID;

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            // A double-click on a group node raises no FieldSelected.
            if (FocusedFieldID != null)
                FieldSelected?.Invoke(this, new InternalFieldSelectedEventArgs(FocusedFieldID));
        }
    }

    public class InternalFieldSelectedEventArgs : EventArgs
    {
        public InternalFieldSelectedEventArgs(FieldID fieldID)
        {
            FieldID = fieldID;
        }

        public FieldID FieldID { get; }
    }
}
