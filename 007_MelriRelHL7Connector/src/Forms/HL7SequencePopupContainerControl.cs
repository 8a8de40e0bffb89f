/*
 * Hosts one HL7SequenceTreeList, docked to fill, inside a DevExpress popup container.
 * Subscriptions to NodeDoubleClick are forwarded to that tree, so callers handle leaf selection
 * without reaching into the child control.
 */
using System;
using System.Linq;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using MelriRel.BussinessManager.HL7;
using MelriRel.HL7Connector.BizEntities;

namespace MelriRel.HL7Connector.Forms
{
    public class HL7SequencePopupContainerControl : PopupContainerControl
    {
        public HL7SequencePopupContainerControl()
            : base()
        {
            HL7SequenceTreeList ctr = new HL7SequenceTreeList();
            ctr.Dock = DockStyle.Fill;
            this.Controls.Add(ctr);
        }

        public HL7SequenceTreeList TreeList
        {
            get
            {
                // Finds the tree among the child controls on every call rather than keeping a
                // field, and returns null if it is not there; the event accessors below rely on it
                // being present.
                return this.Controls.OfType<HL7SequenceTreeList>().FirstOrDefault();
            }
        }

        public event EventHandler<HL7SequenceTreeListEventArgs> NodeDoubleClick
        {
            add
            {
                // Handlers are attached to the tree, so the sender they receive is the tree's
                // inner TreeList, not this container.
                this.TreeList.NodeDoubleClick += value;
            }

            remove
            {
                this.TreeList.NodeDoubleClick -= value;
            }
        }
    }
}
