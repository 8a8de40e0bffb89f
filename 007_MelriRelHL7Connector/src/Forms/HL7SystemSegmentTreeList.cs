/*
 * Shows the HL7 system segments for one version and message type, without MSH, as a fully expanded
 * read-only tree. SetDataSource loads the rows, and FocusNode then searches them by composite key.
 * Double-clicking a segment cell raises NodeDoubleClick, and each node's state image is chosen
 * from its segment type.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using MelriRel.BussinessManager.HL7;
using MelriRel.DataAccess.Entities;
using MelriRel.HL7Connector.BizEntities;
using WinApp.Editors.Controls;

namespace MelriRel.HL7Connector.Forms
{
    public class HL7SystemSegmentTreeList : BaseUserControl
    {
        public event EventHandler<HL7SystemSegmentTreeListEventArgs> NodeDoubleClick;

        public HL7SystemSegmentTreeList()
        {
            InitializeComponent();

            // add image what is not included
            treeList.StateImageList = MelriRel.HL7Connector.UserControls.SegmentImageListHelper.GetSegmentStateImageList();
        }

        /// <summary>
        /// Nesting comes from the SegmentID and ParentSegmentID fields set in InitializeComponent,
        /// and expanding afterwards opens every level.
        /// </summary>
        public void SetDataSource(string version, string messageType)
        {
            treeList.DataSource = HL7SystemMgr.GetSystemSegmentsWithoutMSH(version, messageType);
            treeList.ExpandAll();
        }

        /// <summary>
        /// Call only after SetDataSource, because the data source is read as a list of
        /// HL7SystemSegment. Each row's OrderNumber is tried in turn, and the loop stops at the
        /// first key that matches a node.
        /// </summary>
        public void FocusNode(string messageCode, string version, string segmentCode)
        {
            foreach(int orderNumber in (treeList.DataSource as System.Collections.Generic.IList<HL7SystemSegment>).Select(x=>x.OrderNumber).ToList())
            {
                // The key has the form code$version$segment$order and is looked up against
                // SegmentID. For example, ADT, 2.5, PID and order 3 give "ADT$2.5$PID$3".
                var sb = new StringBuilder();
                sb.Append(messageCode);
                sb.Append("$");
                sb.Append(version);
                sb.Append("$");
                sb.Append(segmentCode);
                sb.Append("$");
                sb.Append(orderNumber);

                TreeListNode nodeToFocus = treeList.FindNodeByKeyID(sb.ToString());
                if (nodeToFocus != null)
                {
                    treeList.FocusedNode = nodeToFocus;
                    break; // done
                }
            }
        }

        /// <summary>
        /// Runs after InitializeComponent, so it overrides the designer settings and hides the ID
        /// column that was made visible there.
        /// </summary>
        protected override void DoInit_Common()
        {
            base.DoInit_Common();
            this.colCode.Visible = true;
            this.colID.Visible = false;
        }

        private void treeList_DoubleClick(object sender, EventArgs e)
        {
            // Hit-tests the mouse position in tree coordinates, so double-clicks on headers or
            // empty space raise nothing.
            TreeListHitInfo info = this.treeList.CalcHitInfo(this.treeList.PointToClient(Control.MousePosition));
            if (info.HitInfoType == HitInfoType.Cell && info.Node != null && this.NodeDoubleClick != null)
            {
                var hl7SystemSegment = this.treeList.GetDataRecordByNode(info.Node) as HL7SystemSegment;
                // Only rows flagged IsSegment are reported, and the inner tree list is passed as
                // the sender.
                if (hl7SystemSegment != null && hl7SystemSegment.IsSegment && NodeDoubleClick != null)
                {
                    NodeDoubleClick(this.treeList, new HL7SystemSegmentTreeListEventArgs(hl7SystemSegment));
                }
            }
        }

        /// <summary>
        /// Nodes whose record is not an HL7SystemSegment keep the default image.
        /// </summary>
        private void treeList_GetStateImage(object sender, DevExpress.XtraTreeList.GetStateImageEventArgs e)
        {
            HL7SystemSegment hl7SystemSegment = this.treeList.GetDataRecordByNode(e.Node) as HL7SystemSegment;
            if (hl7SystemSegment != null)
                e.NodeImageIndex = MelriRel.HL7Connector.UserControls.SegmentImageListHelper.GetSegmentImageIndex(hl7SystemSegment.SegmentType_X);
        }


        #region component code

        private System.ComponentModel.IContainer components = null;
        protected DevExpress.XtraTreeList.TreeList treeList;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colID;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colCode;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colDescription;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.treeList = new DevExpress.XtraTreeList.TreeList();
            this.colID = new global::DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colCode = new global::DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colDescription = new global::DevExpress.XtraTreeList.Columns.TreeListColumn();
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
            this.SuspendLayout();
            // 
            // treeList
            // 
            this.treeList.Columns.AddRange(new global::DevExpress.XtraTreeList.Columns.TreeListColumn[]{
            this.colID,
            this.colCode,
            this.colDescription});
            this.treeList.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.treeList.ImageIndexFieldName = "";
            this.treeList.KeyFieldName = "SegmentID";
            this.treeList.Location = new global::System.Drawing.Point(0, 0);
            this.treeList.Name = "treeList";
            this.treeList.OptionsBehavior.Editable = false;
            this.treeList.OptionsView.ShowVertLines = false;
            this.treeList.ParentFieldName = "ParentSegmentID";
            this.treeList.Size = new global::System.Drawing.Size(223, 286);
            this.treeList.TabIndex = 0;
            this.treeList.GetStateImage += new DevExpress.XtraTreeList.GetStateImageEventHandler(this.treeList_GetStateImage);
            this.treeList.DoubleClick += new System.EventHandler(this.treeList_DoubleClick);
            // 
            // colID
            // 
            this.colID.Caption = "ID";
            this.colID.FieldName = "ID";
            this.colID.MinWidth = 33;
            this.colID.Name = "colID";
            this.colID.OptionsColumn.AllowEdit = false;
            this.colID.Visible = true;
            this.colID.VisibleIndex = 0;
            // 
            // colCode
            // 
            this.colCode.Caption = "Code";
            this.colCode.FieldName = "Code";
            this.colCode.Name = "colCode";
            this.colCode.Visible = true;
            this.colCode.VisibleIndex = 1;
            // 
            // colDescription
            // 
            this.colDescription.Caption = "Description";
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 2;
            // 
            // HL7SystemSegmentTreeList
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeList);
            this.Name = "HL7SystemSegmentTreeList";
            this.Size = new global::System.Drawing.Size(223, 286);
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }

}
