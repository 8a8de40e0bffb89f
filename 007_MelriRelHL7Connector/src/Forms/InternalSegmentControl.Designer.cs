using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using HL7Lib;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.Entities;
using System.Drawing;
using MelriRel.HL7Connector.UserControls;
using MelriRel.BussinessManager.HL7;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using WinApp.Editors;
using WinApp.DataAccess;
using WinApp.Editors.Controls;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraEditors.Repository;
using MelriRel.BussinessManager;
using HL7MessageType = MelriRel.BussinessManager.HL7.HL7MessageType;

namespace MelriRel.HL7Connector.Forms
{
    public class InternalSegmentControl : WinApp.Editors.Controls.BaseUserControl
    {
        private HL7Connection _entity;
        private MelriRel.HL7Connector.UserControls.SegmentDefinitionPopupMenu mnuSegment;
        private DevExpress.XtraBars.BarManager barManager1;
        private InternalSegmentTreeList treeListSegment;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colCode;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colDescription;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colSegmentType;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colRepeating;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colSequenceMapping;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit riSequenceMapping;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colConditionalExpression;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colFindParentLabResultExpression;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit riFindParentLabResultExpression;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit riConditionalExpression;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colID;

        [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
        public bool IsTextLab { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="InternalSegmentControl"/> class.
        /// </summary>
        public InternalSegmentControl()
        {
            this.InitializeComponent();
            barManager1.Images = MelriRel.HL7Connector.UserControls.SegmentImageListHelper.GetSegmentStateImageList();
        }
        /// <summary>
        /// Gets the data source.
        /// </summary>
        /// <value>
        /// The data source.
        /// </value>
        public IList<HL7ConnectionSegment> DataSource { get { return this.treeListSegment.DataSource; } }

        protected override void DoInit_Common()
        {
            foreach (DevExpress.XtraTreeList.Columns.TreeListColumn item in treeListSegment.Columns)
            {
                if (item == colSortOrder)
                {
                    continue;
                }
                item.OptionsColumn.AllowEdit = false;
                item.OptionsColumn.AllowSort = false;
            }
            colSequenceMapping.OptionsColumn.AllowEdit = true;
            colConditionalExpression.OptionsColumn.AllowEdit = true;
            colFindParentLabResultExpression.OptionsColumn.AllowEdit = true;
            base.DoInit_Common();
        }
        /// <summary>
        /// Binds the data.
        /// </summary>
        /// <param name="connection">The connection.</param>
        public void BindData(HL7Connection connection)
        {
            this._entity = connection;

            var originalSegments = connection.Segments.ToList();
            var segments = connection.Segments.Where(x => x.IsTextImageLab == IsTextLab).Where(x => ((x.ParentSegment != null && originalSegments.Contains(x.ParentSegment)) || x.ParentSegment == null)).OrderBy(x => x.SortOrder).ToList();
            treeListSegment.DataSource = segments;
            treeListSegment.ExpandAll();
        }

        private void toolTipControllerCell_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            TreeList tl = e.SelectedControl as TreeList;
            if (tl == null)
            {
                return;
            }

            TreeListHitInfo info = tl.CalcHitInfo(e.ControlMousePosition);
            if (info.HitInfoType == HitInfoType.Cell)
            {
                HL7ConnectionSegment entity = treeListSegment.GetDataRecordByNode(info.Node) as HL7ConnectionSegment;
                if (entity == null || entity.SegmentType_X != HL7SegmentType.SegmentGroup)
                {
                    return;
                }
                DevExpress.Utils.ToolTipControlInfo tooltipinfo = null;
                DevExpress.XtraTreeList.ViewInfo.TreeListCellToolTipInfo cellToolTip = new DevExpress.XtraTreeList.ViewInfo.TreeListCellToolTipInfo(info.Node, info.Column, null);
                if (info.Column == this.colSequenceMapping)
                {
                    string message = "Sequence mappings are not allowed for Segment Group.";
                    tooltipinfo = new DevExpress.Utils.ToolTipControlInfo(cellToolTip, message);
                    e.Info = tooltipinfo;
                    return;
                }
                if ((info.Column == this.colConditionalExpression || info.Column == this.colFindParentLabResultExpression))
                {
                    string message = "Conditional Expression is not allowed for Segment Group.";
                    tooltipinfo = new DevExpress.Utils.ToolTipControlInfo(cellToolTip, message);
                    e.Info = tooltipinfo;
                    return;
                }

            }
        }

        private HL7Destination GetHL7Destinations()
        {
            return ((HL7ConnectionDetailForm)this.FindForm()).GetHL7Destinations();
        }

        private bool IsValidBeforeMatching()
        {
            return ((HL7ConnectionDetailForm)this.FindForm()).IsValidBeforeMatching();
        }
        private HL7MessageType GetHL7MessageType()
        {
            return ((HL7ConnectionDetailForm)this.FindForm()).GetHL7MessageType();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        #region Code generated by the Designer.  NO NOT EDIT ! ! !

        private DevExpress.Utils.ToolTipController toolTipControllerCell;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colSortOrder;
        private DevExpress.XtraEditors.SimpleButton btnAddSegment;
        private DevExpress.XtraEditors.SimpleButton btnAddSegmentGroup;
        private EditSegmentButton btnEditSegment;
        private DevExpress.XtraEditors.SimpleButton btnUpSegment;
        private DeleteSegmentButton btnDeleteSegment;
        private DevExpress.XtraEditors.SimpleButton btnDownSegment;
        private DevExpress.XtraEditors.PanelControl pnlButton;



        private System.ComponentModel.IContainer components;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MelriRel.HL7Connector.Forms.InternalSegmentControl));
            this.mnuSegment = new MelriRel.HL7Connector.UserControls.SegmentDefinitionPopupMenu(this.components);
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.treeListSegment = new MelriRel.HL7Connector.Forms.InternalSegmentTreeList();
            this.colCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colSegmentType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colRepeating = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colSequenceMapping = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.riSequenceMapping = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colConditionalExpression = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.riConditionalExpression = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colID = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colSortOrder = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.riFindParentLabResultExpression = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.toolTipControllerCell = new DevExpress.Utils.ToolTipController(this.components);
            this.colFindParentLabResultExpression = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.btnAddSegment = new DevExpress.XtraEditors.SimpleButton();
            this.btnAddSegmentGroup = new DevExpress.XtraEditors.SimpleButton();
            this.btnEditSegment = new MelriRel.HL7Connector.Forms.EditSegmentButton();
            this.btnUpSegment = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteSegment = new MelriRel.HL7Connector.Forms.DeleteSegmentButton();
            this.btnDownSegment = new DevExpress.XtraEditors.SimpleButton();
            this.pnlButton = new DevExpress.XtraEditors.PanelControl();
            ((System.ComponentModel.ISupportInitialize)(this.mnuSegment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListSegment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riSequenceMapping)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riConditionalExpression)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.riFindParentLabResultExpression)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButton)).BeginInit();
            this.pnlButton.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuSegment
            // 
            this.mnuSegment.Manager = this.barManager1;
            this.mnuSegment.Name = "mnuSegment";
            this.mnuSegment.AddSegmentClicked += new System.EventHandler<DevExpress.XtraBars.ItemClickEventArgs>(this.numSegment_AddSegmentClicked);
            this.mnuSegment.AddSegmentGroupClicked += new System.EventHandler<DevExpress.XtraBars.ItemClickEventArgs>(this.numSegment_AddSegmentGroupClicked);
            this.mnuSegment.EditSegmentClicked += new System.EventHandler<DevExpress.XtraBars.ItemClickEventArgs>(this.mnuSegment_EditSegmentClicked);
            this.mnuSegment.DeleteSegmentClicked += new System.EventHandler<DevExpress.XtraBars.ItemClickEventArgs>(this.mnuSegment_DeleteSegmentClicked);

            this.barManager1.DockingEnabled = false;
            this.barManager1.Form = this;
            // 
            // treeListSegment
            // 
            this.treeListSegment.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colCode,
            this.colDescription,
            this.colSegmentType,
            this.colRepeating,
            this.colSequenceMapping,
            this.colConditionalExpression,
            this.colFindParentLabResultExpression,
            this.colID,
            this.colSortOrder});
            this.treeListSegment.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeListSegment.KeyFieldName = "PathID";
            this.treeListSegment.Location = new System.Drawing.Point(0, 0);
            this.treeListSegment.Name = "treeListSegment";
            this.treeListSegment.OptionsBehavior.Editable = false;
            this.treeListSegment.OptionsBehavior.PopulateServiceColumns = true;
            this.treeListSegment.ParentFieldName = "ParentPathID";
            this.treeListSegment.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.riSequenceMapping,
            this.riConditionalExpression,
            this.riFindParentLabResultExpression});
            this.treeListSegment.Size = new System.Drawing.Size(1039, 229);
            this.treeListSegment.TabIndex = 30;
            this.treeListSegment.ToolTipController = this.toolTipControllerCell;
            this.treeListSegment.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.segmentTreeList_CustomNodeCellEdit);
            this.treeListSegment.CustomColumnDisplayText += new DevExpress.XtraTreeList.CustomColumnDisplayTextEventHandler(this.treeListSegment_CustomColumnDisplayText);
            this.treeListSegment.MouseClick += new System.Windows.Forms.MouseEventHandler(this.segmentTreeList_MouseClick);
            this.treeListSegment.MouseUp += new System.Windows.Forms.MouseEventHandler(this.segmentTreeList_MouseUp);
            // 
            // colCode
            // 
            this.colCode.Caption = "Code";
            this.colCode.FieldName = "Code";
            this.colCode.MinWidth = 33;
            this.colCode.Name = "colCode";
            this.colCode.OptionsColumn.AllowEdit = false;
            this.colCode.OptionsColumn.AllowSort = false;
            this.colCode.Visible = true;
            this.colCode.VisibleIndex = 0;
            this.colCode.Width = 127;
            // 
            // colDescription
            // 
            this.colDescription.Caption = "Description";
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            this.colDescription.OptionsColumn.AllowSort = false;
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 1;
            this.colDescription.Width = 126;
            // 
            // colSegmentType
            // 
            this.colSegmentType.Caption = "Segment Type";
            this.colSegmentType.FieldName = "SegmentTypeEnum";
            this.colSegmentType.Name = "colSegmentType";
            this.colSegmentType.Visible = true;
            this.colSegmentType.VisibleIndex = 2;
            this.colSegmentType.Width = 126;
            // 
            // colRepeating
            // 
            this.colRepeating.Caption = "Repeating";
            this.colRepeating.FieldName = "IsRepeating";
            this.colRepeating.Name = "colRepeating";
            this.colRepeating.Visible = true;
            this.colRepeating.VisibleIndex = 3;
            this.colRepeating.Width = 126;
            // 
            // colSequenceMapping
            // 
            this.colSequenceMapping.Caption = "Sequence Mapping";
            this.colSequenceMapping.ColumnEdit = this.riSequenceMapping;
            this.colSequenceMapping.FieldName = "Sequence Mapping";
            this.colSequenceMapping.Name = "colSequenceMapping";
            this.colSequenceMapping.Visible = true;
            this.colSequenceMapping.VisibleIndex = 4;
            this.colSequenceMapping.Width = 115;
            // 
            // riSequenceMapping
            // 
            this.riSequenceMapping.AutoHeight = false;
            this.riSequenceMapping.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.riSequenceMapping.Name = "riSequenceMapping";
            this.riSequenceMapping.ReadOnly = true;
            this.riSequenceMapping.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // colConditionalExpression
            // 
            this.colConditionalExpression.Caption = "Expression";
            this.colConditionalExpression.ColumnEdit = this.riConditionalExpression;
            this.colConditionalExpression.FieldName = "ConditionalExpression";
            this.colConditionalExpression.Name = "colConditionalExpression";
            this.colConditionalExpression.Visible = true;
            this.colConditionalExpression.VisibleIndex = 5;
            this.colConditionalExpression.Width = 74;
            // 
            // riConditionalExpression
            // 
            this.riConditionalExpression.AutoHeight = false;
            this.riConditionalExpression.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.riConditionalExpression.Name = "riConditionalExpression";
            this.riConditionalExpression.ReadOnly = true;
            // 
            // colID
            // 
            this.colID.Caption = "colID";
            this.colID.FieldName = "colID";
            this.colID.Name = "colID";
            // 
            // colSortOrder
            // 
            this.colSortOrder.Caption = "Sort Order";
            this.colSortOrder.FieldName = "SortOrder";
            this.colSortOrder.Name = "colSortOrder";
            this.colSortOrder.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            // 
            // riFindParentLabResultExpression
            // 
            this.riFindParentLabResultExpression.AutoHeight = false;
            this.riFindParentLabResultExpression.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.riFindParentLabResultExpression.Name = "riFindParentLabResultExpression";
            this.riFindParentLabResultExpression.ReadOnly = true;
            // 
            // toolTipControllerCell
            // 
            this.toolTipControllerCell.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipControllerCell_GetActiveObjectInfo);
            // 
            // colFindParentLabResultExpression
            // 
            this.colFindParentLabResultExpression.Caption = "Parent Lab Result Expression";
            this.colFindParentLabResultExpression.ColumnEdit = this.riFindParentLabResultExpression;
            this.colFindParentLabResultExpression.FieldName = "FindParentLabResultExpression";
            this.colFindParentLabResultExpression.Name = "colFindParentLabResultExpression";
            this.colFindParentLabResultExpression.Visible = true;
            this.colFindParentLabResultExpression.VisibleIndex = 6;
            this.colFindParentLabResultExpression.Width = 156;
            // 
            // btnAddSegment
            // 
            this.btnAddSegment.ImageOptions.Image = global::MelriRel.HL7Connector.Properties.Resources.segment;
            this.btnAddSegment.Location = new System.Drawing.Point(5, 36);
            this.btnAddSegment.Name = "btnAddSegment";
            this.btnAddSegment.Size = new System.Drawing.Size(120, 23);
            this.btnAddSegment.TabIndex = 26;
            this.btnAddSegment.Text = "Add Segment";
            this.btnAddSegment.Click += new System.EventHandler(this.btnAddSegment_Click);
            // 
            // btnAddSegmentGroup
            // 
            this.btnAddSegmentGroup.ImageOptions.Image = global::MelriRel.HL7Connector.Properties.Resources.segment_group;
            this.btnAddSegmentGroup.Location = new System.Drawing.Point(5, 8);
            this.btnAddSegmentGroup.Name = "btnAddSegmentGroup";
            this.btnAddSegmentGroup.Size = new System.Drawing.Size(120, 23);
            this.btnAddSegmentGroup.TabIndex = 27;
            this.btnAddSegmentGroup.Text = "Add SEG Group";
            this.btnAddSegmentGroup.Click += new System.EventHandler(this.btnAddSegmentGroup_Click);
            // 
            // btnEditSegment
            // 
            this.btnEditSegment.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnEditSegment.ImageOptions.Image")));
            this.btnEditSegment.Location = new System.Drawing.Point(5, 64);
            this.btnEditSegment.Name = "btnEditSegment";
            this.btnEditSegment.Size = new System.Drawing.Size(120, 23);
            this.btnEditSegment.TabIndex = 28;
            this.btnEditSegment.Text = "Edit";
            this.btnEditSegment.Click += new System.EventHandler(this.btnEditSegment_Click);
            // 
            // btnUpSegment
            // 
            this.btnUpSegment.Location = new System.Drawing.Point(5, 120);
            this.btnUpSegment.Name = "btnUpSegment";
            this.btnUpSegment.Size = new System.Drawing.Size(39, 23);
            this.btnUpSegment.TabIndex = 32;
            this.btnUpSegment.Text = "Up";
            this.btnUpSegment.Click += new System.EventHandler(this.btnUpSegment_Click);
            // 
            // btnDeleteSegment
            // 
            this.btnDeleteSegment.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnDeleteSegment.ImageOptions.Image")));
            this.btnDeleteSegment.Location = new System.Drawing.Point(5, 92);
            this.btnDeleteSegment.Name = "btnDeleteSegment";
            this.btnDeleteSegment.Size = new System.Drawing.Size(120, 23);
            this.btnDeleteSegment.TabIndex = 29;
            this.btnDeleteSegment.Text = "Delete";
            this.btnDeleteSegment.Click += new System.EventHandler(this.btnDeleteSegment_Click);
            // 
            // btnDownSegment
            // 
            this.btnDownSegment.Location = new System.Drawing.Point(5, 148);
            this.btnDownSegment.Name = "btnDownSegment";
            this.btnDownSegment.Size = new System.Drawing.Size(39, 23);
            this.btnDownSegment.TabIndex = 31;
            this.btnDownSegment.Text = "Down";
            this.btnDownSegment.Click += new System.EventHandler(this.btnDownSegment_Click);
            // 
            // pnlButton
            // 
            this.pnlButton.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnlButton.Controls.Add(this.btnAddSegmentGroup);
            this.pnlButton.Controls.Add(this.btnAddSegment);
            this.pnlButton.Controls.Add(this.btnDownSegment);
            this.pnlButton.Controls.Add(this.btnDeleteSegment);
            this.pnlButton.Controls.Add(this.btnUpSegment);
            this.pnlButton.Controls.Add(this.btnEditSegment);
            this.pnlButton.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlButton.Location = new System.Drawing.Point(1039, 0);
            this.pnlButton.Name = "pnlButton";
            this.pnlButton.Size = new System.Drawing.Size(130, 229);
            this.pnlButton.TabIndex = 33;
            // 
            // InternalSegmentControl
            // 
            this.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeListSegment);
            this.Controls.Add(this.pnlButton);
            this.Margin = new System.Windows.Forms.Padding(24, 25, 24, 25);
            this.Name = "InternalSegmentControl";
            this.Size = new System.Drawing.Size(1169, 229);
            ((System.ComponentModel.ISupportInitialize)(this.mnuSegment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.treeListSegment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riSequenceMapping)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riConditionalExpression)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.riFindParentLabResultExpression)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pnlButton)).EndInit();
            this.pnlButton.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void segmentTreeList_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.treeListSegment.ShowPopupMenu(e, this.mnuSegment);
        }
        private void numSegment_AddSegmentClicked(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.AddSegment(HL7SegmentType.Segment);
        }
        private void numSegment_AddSegmentGroupClicked(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.AddSegment(HL7SegmentType.SegmentGroup);
        }
        private void mnuSegment_EditSegmentClicked(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            treeListSegment.EditSegment(_entity, this.IsValidBeforeMatching);
        }

        private void mnuSegment_DeleteSegmentClicked(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.treeListSegment.DeleteFocusedSegment();
        }

        private void btnAddSegment_Click(object sender, EventArgs e)
        {
            this.AddSegment(HL7SegmentType.Segment);
        }

        private void btnAddSegmentGroup_Click(object sender, EventArgs e)
        {
            this.AddSegment(HL7SegmentType.SegmentGroup);
        }

        private void btnEditSegment_Click(object sender, EventArgs e)
        {
            if (this.IsValidBeforeMatching() == false)
            {
                return;
            }
            treeListSegment.EditSegment(_entity, this.IsValidBeforeMatching);
        }

        private void btnUpSegment_Click(object sender, EventArgs e)
        {
            treeListSegment.MoveUpOrDown(UpDown.Up);
        }

        private void btnDownSegment_Click(object sender, EventArgs e)
        {
            treeListSegment.MoveUpOrDown(UpDown.Down);
        }


        private void btnDeleteSegment_Click(object sender, EventArgs e)
        {
            this.treeListSegment.DeleteFocusedSegment();
        }

        private void AddSegment(HL7SegmentType type)
        {
            if (this.IsValidBeforeMatching() == false)
            {
                return;
            }
            HL7MessageType modelType = GetHL7MessageType();
            treeListSegment.AddSegment(_entity, modelType, type, this.IsTextLab, this.IsValidBeforeMatching);
        }

        private void segmentTreeList_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            var p = this.treeListSegment.PointToClient(System.Windows.Forms.Control.MousePosition);
            var info = this.treeListSegment.CalcHitInfo(p);
            if (e.Clicks != 1 || e.Button != System.Windows.Forms.MouseButtons.Left || info.Node == null)
            {
                return;
            }

            if (info.Column == this.colSequenceMapping)
            {
                HL7ConnectionSegment entity = ((InternalSegmentTreeList)this.treeListSegment).GetSegmentByNode(info.Node);
                if (entity == null || entity.SegmentType_X != HL7SegmentType.Segment)
                {
                    return;
                }
                HL7MessageType modelType = GetHL7MessageType();
                using (var frm = new SegmentSequenceMappingDialog(entity, modelType, this.GetHL7Destinations(), this.IsTextLab))
                {
                    frm.ShowDialog(this);
                }
                return;
            }
            if (info.Column == this.colConditionalExpression)
            {
                HL7ConnectionSegment entity = ((InternalSegmentTreeList)this.treeListSegment).GetSegmentByNode(info.Node);
                if (entity == null || entity.SegmentType_X != HL7SegmentType.Segment)
                {
                    return;
                }
                HL7MessageType modelType = GetHL7MessageType();
                using (var frm = new ConditionalExpressionDialog(entity.ConditionalExpression, modelType))
                {
                    if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
                    {
                        entity.ConditionalExpression = frm.ConditionalExpression;
                    }
                }
                return;
            }

        }
        #endregion

        #region Do not modify the code in region
        private void segmentTreeList_CustomNodeCellEdit(object sender, DevExpress.XtraTreeList.GetCustomNodeCellEditEventArgs e)
        {
            if (e.Column == this.colSequenceMapping && e.Node != null)
            {
                HL7ConnectionSegment entity = treeListSegment.GetDataRecordByNode(e.Node) as HL7ConnectionSegment;
                if (entity != null && entity.SegmentType_X == HL7SegmentType.SegmentGroup)
                {
                    e.RepositoryItem = (DevExpress.XtraEditors.Repository.RepositoryItem)new RepositoryItemButtonEdit() { TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor };
                    ((e.RepositoryItem as RepositoryItemButtonEdit).Buttons).Clear();
                    return;
                }
            }
        }
        private void treeListSegment_CustomColumnDisplayText(object sender, DevExpress.XtraTreeList.CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column == this.colConditionalExpression)
            {
                e.DisplayText = e.Value?.ToString().Trim();
            }
        }
        #endregion

        #endregion
    }

    #region TextCrossReferenceButton
    /// <summary>
    /// TextCrossReferenceButton
    /// </summary>
    public class TextCrossReferenceButton : WinApp.Editors.Controls.BaseSimpleButton
    {
        #region override
        public override string Text
        {
            get
            {
                return "Text Cross Reference List";
            }
        }
        #endregion
    }
    #endregion


    #region DeleteSegmentButton
    /// <summary>
    /// DeleteSegmentButton
    /// </summary>
    public class DeleteSegmentButton : DevExpress.XtraEditors.SimpleButton
    {
        #region override
        public override System.Drawing.Image Image
        {
            get
            {
                return WinApp.Resources.ImageResources.delete16;
            }
            set
            {
                base.Image = value;
            }
        }
        #endregion
    }
    #endregion
}
