/*
 * Shows a connection's HL7ConnectionSegment list in a DevExpress tree, with a state image for each
 * segment type, and lets the user add, edit, delete and reorder segments. The segment list is the
 * tree's data source. Add and edit open SegmentDetailDialog and pass it the GROUP segments now in
 * the list; after a confirmed change the tree is refreshed, fully expanded and the focused row
 * index restored. Delete refuses a segment that still has child segments and, after confirmation,
 * deletes through HL7ConnectionMgr before removing the node. Reordering swaps SortOrder values
 * between the focused node and a sibling, first renumbering all segments if any SortOrder value
 * repeats.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using MelriRel.HL7Connector.UserControls;
using MelriRel.DataAccess.Entities;
using MelriRel.BussinessManager.HL7;
using System.Windows.Forms;
using WinApp.UICommon;
using WinApp.Resources;
using Ninject;
using CommonServiceLocator;
using MelriRel.BussinessManager;
using WinApp.Editors.Controls;

namespace MelriRel.HL7Connector.Forms
{
	public class InternalSegmentTreeList : TreeList
	{
		/// <summary>
		/// Gets or sets the DataSource property.
		/// </summary>
		[AttributeProvider(typeof(IListSource))]
		[DefaultValue(null)]
		[Category("Data")]
		public new IList<HL7ConnectionSegment> DataSource
		{
			get
			{
				return base.DataSource as IList<HL7ConnectionSegment>;
			}
			set
			{
				base.DataSource = value;
			}
		}

		public InternalSegmentTreeList()
		{
			// State images come from SegmentImageListHelper, and treeList_GetStateImage picks the
			// index for each node.
			this.StateImageList = SegmentImageListHelper.GetSegmentStateImageList();
			this.GetStateImage += new GetStateImageEventHandler(treeList_GetStateImage);
		}

		/// <summary>
		/// Delete the segment.
		/// </summary>
		public void DeleteFocusedSegment()
		{
			if (this.FocusedNode != null)
			{
				var target = this.GetDataRecordByNode(this.FocusedNode) as HL7ConnectionSegment;
				if (target == null)
				{
					return;
				}

				// Only a segment with no entries in Segments may be deleted.
				if (target.Segments.Count > 0)
				{
					Messager.ShowWarning(this, "Can't delete this record because there are children records.");
					return;
				}

				if (Messager.ShowConfirm(this, StringResources.DO_YOU_WANT_TO_DELETE_THE_INFO) == DialogResult.Yes)
				{
                    // The node is removed only after HL7ConnectionMgr.DeleteSegment returns, so if
                    // that call throws, the node stays in the tree.
                    HL7ConnectionMgr.DeleteSegment(target);
                    this.DeleteNode(this.FocusedNode);
				}
			}
		}

        public void AddSegment(HL7Connection connection, HL7MessageType messageType, 
                                HL7Lib.HL7SegmentType type, bool isTextImageLab, Func<bool> isValidBeforeMatching)
		{
            // The caller's check runs first; false cancels before any dialog opens.
            if (!isValidBeforeMatching())
            {
                return;
            }

            // Focus is restored by row index after the refresh, not by segment.
            int row = this.FocusedRowIndex;
			using (SegmentDetailDialog dlg = new SegmentDetailDialog(type, messageType, GetGroup()))
			{
				if (dlg.ShowDialog(this) == DialogResult.OK)
				{
					var segments = this.DataSource;
                    // The new segment gets the connection and the text-image-lab flag only after
                    // OK, and is then added to the bound list.
                    dlg.Segment.Connection = connection;
                    dlg.Segment.IsTextImageLab = isTextImageLab;
					segments.Add(dlg.Segment);
					// Reassigning the same list and then calling RefreshDataSource makes the tree
					// rebuild its nodes from the changed list.
					this.DataSource = segments;
                    this.RefreshDataSource();
                    this.ExpandAll();
                    this.FocusedRowIndex = row;
				}
			}
		}

        public void EditSegment(HL7Connection entity, Func<bool> isValidBeforeMatching)
		{
            // Without a focused node the method returns at once; the caller's check is then not
            // evaluated, because of short-circuit evaluation.
            if (this.FocusedNode == null || !isValidBeforeMatching())
            {
                return;
            }
            int row = this.FocusedRowIndex;

            var srcSegmnet = this.GetDataRecordByNode(this.FocusedNode) as HL7ConnectionSegment;
			if (srcSegmnet != null)
			{
                // Builds the message type from the connection's MessageType and Version, while
                // AddSegment receives one already built.
                var version = HL7MessageType.CreateInstance(entity.MessageType, entity.Version);
                using (SegmentDetailDialog dlg = new SegmentDetailDialog(srcSegmnet, version, GetGroup()))
				{
                    // Only an OK result refreshes the tree; any other result leaves it as it is.
                    dlg.ShowDialog(this);
					if (dlg.DialogResult == DialogResult.OK)
					{
                        this.RefreshDataSource();
                        this.ExpandAll();
                        this.FocusedRowIndex = row;
                    }
				}
			}
		}


		private IList<HL7ConnectionSegment> GetGroup()
		{
			// Requires DataSource to be set, since Where is called on it directly.
			return this.DataSource.Where(x => x.SegmentType_X == HL7Lib.HL7SegmentType.GROUP).ToList();
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="e"></param>
		/// <param name="mnu"></param>
		public void ShowPopupMenu(MouseEventArgs e, SegmentDefinitionPopupMenu mnu)
		{
			// The menu opens only for a plain right click with no modifier keys, only while the
			// tree is in its regular state, and only over a cell, a column header or an empty
			// area.
			if (e.Button == MouseButtons.Right && Control.ModifierKeys == Keys.None)
			{
				if (this.State == TreeListState.Regular)
				{
					Point point = this.PointToClient(Control.MousePosition);
					TreeListHitInfo hitInfo = this.CalcHitInfo(point);
					if (hitInfo.HitInfoType == DevExpress.XtraTreeList.HitInfoType.Cell ||
						hitInfo.HitInfoType == DevExpress.XtraTreeList.HitInfoType.Column ||
						hitInfo.HitInfoType == DevExpress.XtraTreeList.HitInfoType.Empty)
					{
						mnu.ShowPopup(Control.MousePosition);
					}
				}
			}
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="node"></param>
		/// <returns></returns>
		public HL7ConnectionSegment GetSegmentByNode(TreeListNode node)
		{
			return this.GetDataRecordByNode(node) as HL7ConnectionSegment;
		}

        public void MoveUpOrDown(UpDown direction)
        {
            var ucg = GetSegmentByNode(this.FocusedNode);
            if (ucg == null)
            {
                return;
            }

            // Renumbering first makes sure the two values about to be swapped differ; swapping
            // equal values would move nothing.
            SetSortOrder();

            TreeListNode node = null;
            if (direction == UpDown.Up)
            {
                node = this.FocusedNode.PrevNode;
            }
            else
            {
                node = this.FocusedNode.NextNode;
            }

            // At the first or last sibling there is no neighbour, and nothing changes.
            if (node != null)
            {
                var ucgSegment = GetDataRecordByNode(node) as HL7ConnectionSegment;
                if (ucgSegment != null)
                {
                    int sortOrder = ucgSegment.SortOrder;
                    ucgSegment.SortOrder = ucg.SortOrder;
                    ucg.SortOrder = sortOrder;

                    // Keeps the moved node focused across the refresh.
                    this.SetFocusedNode(this.FocusedNode);
                    this.RefreshDataSource();
                }
            }
        }

		#region Helper methods

		private void SetSortOrder()
		{
			var segments = this.DataSource;
			// All segments are renumbered 10, 20, 30 and so on, in list order, only when some
			// SortOrder repeats; for example, orders 10, 10, 30 become 10, 20, 30.
			if (segments.Select(x => x.SortOrder).Distinct().Count() != segments.Count)
			{
				int i = 1;
				foreach (HL7ConnectionSegment seg in this.DataSource)
				{
					seg.SortOrder = i * 10;
					i++;
				}
			}
		}

		#endregion

		void treeList_GetStateImage(object sender, GetStateImageEventArgs e)
		{
			if (e.Node != null)
			{
				var segment = GetDataRecordByNode(e.Node) as HL7ConnectionSegment;
				if (segment != null)
				{
					// The image index depends only on the segment type, so nodes of the same type
					// share an icon.
					e.NodeImageIndex = SegmentImageListHelper.GetSegmentImageIndex(segment.SegmentType_X);
				}
			}
		}
	}
}
