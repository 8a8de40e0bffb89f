/*
 * Hosts an HL7SystemSegmentTreeList in a DevExpress popup container, docked to fill the popup. It
 * re-exposes the list's node double-click event, so callers can subscribe without reaching into
 * the popup's controls.
 */
using System;
using System.Linq;
using MelriRel.HL7Connector.BizEntities;

namespace MelriRel.HL7Connector.Forms
{
    public class HL7SystemSegmentPopupContainerControl: DevExpress.XtraEditors.PopupContainerControl
    {
        /// <summary>
        /// Handlers are attached to the hosted tree list itself, so that list must still be in
        /// Controls when handlers are added or removed.
        /// </summary>
        public event EventHandler<HL7SystemSegmentTreeListEventArgs> NodeDoubleClick
        {
            add
            {
                this.TreeList.NodeDoubleClick += value;
            }
            remove
            {
                this.TreeList.NodeDoubleClick -= value;
            }

        }

        public HL7SystemSegmentPopupContainerControl()
        {
            var treeList = new HL7SystemSegmentTreeList();
            treeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Controls.Add(treeList);
        }

        /// <summary>
        /// Searched for in Controls on each access, so it returns null once the list has been
        /// removed.
        /// </summary>
        public HL7SystemSegmentTreeList TreeList
        {
            get
            {
                return this.Controls.OfType<HL7SystemSegmentTreeList>().FirstOrDefault();
            }
        }
    }
}
