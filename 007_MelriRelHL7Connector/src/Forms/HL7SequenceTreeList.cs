/*
 * Shows the hierarchical system fields of an HL7 segment in a read-only DevExpress tree with
 * Sequence (FullID) and Description columns, and reports a double-clicked leaf to subscribers.
 * Callers fill it with SetDataSource, which asks HL7SystemMgr for the hierarchy for a version,
 * segment code and obx2Value. They may then call FocuseNode to preselect a sequence by its key. A
 * double-click on a cell of a node with children only shows a warning; on a leaf it raises
 * NodeDoubleClick with the HL7HierarchicalSystemField behind the node.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using HL7Lib;
using WinApp.Editors.Controls;
using WinApp.UICommon;
using MelriRel.HL7Connector.BizEntities;
using Ninject;
using CommonServiceLocator;
using MelriRel.BussinessManager;
using MelriRel.BussinessManager.HL7;
using MelriRel.DataAccess.Entities;

namespace MelriRel.HL7Connector.Forms
{
    public class HL7SequenceTreeList : BaseUserControl
    {
        public HL7SequenceTreeList()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Set the datasource.
        /// </summary>
        /// <param name="version"></param>
        /// <param name="segmentCode"></param>
        public void SetDataSource(string version, string segmentCode, string obx2Value)
        {
            // Replaces the whole tree content with the records returned for these arguments.
            this.treeList.DataSource = HL7SystemMgr.GetHerarchicalSystemField(version, segmentCode, obx2Value);
        }

        /// <summary>
        /// Focus the node.
        /// </summary>
        /// <param name="sequnce"></param>
        public void FocuseNode(string sequnce)
        {
            // Looks the node up by the tree's key field; if no node matches, focus stays where it
            // was.
            var node = this.treeList.FindNodeByKeyID(sequnce);
            if (node != null)
            {
                this.treeList.FocusedNode = node;
            }
        }

        /// <summary>
        /// Raised only for leaf nodes whose record is an HL7HierarchicalSystemField; the sender is
        /// the inner TreeList.
        /// </summary>
        public event EventHandler<HL7SequenceTreeListEventArgs> NodeDoubleClick;

        private void treeList_DoubleClick(object sender, EventArgs e)		
        {
            // The hit test uses the current mouse position, converted to tree coordinates, so only
            // a double-click on a cell goes on; headers, indicators and empty space are ignored.
            var hitInfo = this.treeList.CalcHitInfo(this.treeList.PointToClient(Control.MousePosition));
            if (hitInfo.HitInfoType == DevExpress.XtraTreeList.HitInfoType.Cell)
            {
                if (hitInfo.Node != null)
                {
                    // Only leaves can be chosen, so a parent node stops here with a warning and no
                    // event.
                    if (hitInfo.Node.HasChildren)
                    {
                        Messager.ShowWarning(this, "The sequence has children, it can't be selected.");
                        return;
                    }

                    if (this.NodeDoubleClick != null)
                    {
                        // A record of any other type is ignored without a message.
                        var field = this.treeList.GetDataRecordByNode(hitInfo.Node) as HL7HierarchicalSystemField;
                        if (field != null)
                        {
                            if (this.NodeDoubleClick != null)
                            {
                                this.NodeDoubleClick(this.treeList, new HL7SequenceTreeListEventArgs(field));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.treeList = new DevExpress.XtraTreeList.TreeList();
            this.colSequence = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // treeList
            // 
            this.treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colSequence,
            this.colDescription});
            this.treeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeList.ImageIndexFieldName = "";
            this.treeList.Location = new System.Drawing.Point(0, 0);
            this.treeList.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.treeList.Name = "treeList";
            this.treeList.OptionsBehavior.Editable = false;
            this.treeList.OptionsView.ShowVertLines = false;
            this.treeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1});
            this.treeList.Size = new System.Drawing.Size(470, 368);
            this.treeList.TabIndex = 0;
            this.treeList.DoubleClick += new System.EventHandler(this.treeList_DoubleClick);
            // 
            // colSequence
            // 
            this.colSequence.Caption = "Sequence";
            this.colSequence.FieldName = "FullID";
            this.colSequence.Name = "colSequence";
            this.colSequence.OptionsColumn.AllowMove = false;
            this.colSequence.OptionsColumn.AllowSort = false;
            this.colSequence.Visible = true;
            this.colSequence.VisibleIndex = 0;
            this.colSequence.Width = 200;
            // 
            // colDescription
            // 
            this.colDescription.Caption = "Description";
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.Visible = true;
            this.colDescription.VisibleIndex = 1;
            this.colDescription.Width = 330;
            // 
            // repositoryItemCheckEdit1
            // 
            this.repositoryItemCheckEdit1.AutoHeight = false;
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            // 
            // HL7SequenceTreeList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.treeList);
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.Name = "HL7SequenceTreeList";
            this.Size = new System.Drawing.Size(470, 368);
            ((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraTreeList.TreeList treeList;
        /// <summary>
        /// colSequence reads FullID and colDescription reads Description from each record, as set
        /// up in InitializeComponent.
        /// </summary>
        private DevExpress.XtraTreeList.Columns.TreeListColumn colSequence;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colDescription;
        private RepositoryItemCheckEdit repositoryItemCheckEdit1;
    }
}
