/*
 * Provides a DevExpress popup-container editor whose EditValue is a comma-separated ID string and
 * whose popup is a MultiSelectComBoxPopupContainerControl. Both static constructors register the
 * editor under EditorName. Each repository item builds its own popup, and PopulateDataSource fills
 * it from Field. Setting EditValue checks the matching rows, and closing the popup reads
 * SelectedIDs back through QueryResultValue. Display text maps the IDs to names using the popup's
 * current list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using DevExpress.Accessibility;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.Editors.Controls;
using WinApp.Editors.DXUtil.Extensions;
using DevExpress.XtraEditors.Controls;
using WinApp.DataHelpers;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    /// <summary>
    /// The Edit which place MultiSelectComBoxPopupContainerControl
    /// </summary>
    public class MultiSelectPopupContainerEdit : DevExpress.XtraEditors.PopupContainerEdit
    {
        /// <summary>
        /// Registers the editor before the first instance exists.
        /// </summary>
        static MultiSelectPopupContainerEdit()
        {
            RepositoryItemMultiSelectPopupContainerEdit.Register();
        }

        /// <summary>
        /// Value of check box selected
        /// </summary>
        public override object EditValue
        {
            get
            {
                return base.EditValue;
            }
            set
            {
                base.EditValue = value;
                // Parses the value as comma-separated IDs and checks the matching rows; each ?.
                // step makes this a no-op when the item, popup or inner control is absent.
                this.Properties?.PopupControl?.FirstOrDefault<MultiSelectComBoxPopupContainerControl>()?.CheckListDatas(CollectionHelper.GetIDCollection(value?.ToString(), ','));
            }
        }

        /// <summary>
        /// The name of edit  
        /// </summary>
        public override string EditorTypeName
        {
            get
            {
                return RepositoryItemMultiSelectPopupContainerEdit.EditorName;
            }
        }

        /// <summary>
        /// Available RepositoryItemMultiSelectPopupContainerEdit
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        
        public new RepositoryItemMultiSelectPopupContainerEdit Properties
        {
            get
            {
                return base.Properties as RepositoryItemMultiSelectPopupContainerEdit;
            }
        }
    }

    /// <summary>
    /// Use to edit  properties of MultiSelectComBoxPopupContainerControl
    /// </summary>
    [UserRepositoryItem("Register")]
    public class RepositoryItemMultiSelectPopupContainerEdit : RepositoryItemPopupContainerEdit
    {
        /// <summary>
        /// Key used for registration; both EditorTypeName overrides return it so the editor and its
        /// item resolve to each other.
        /// </summary>
        internal static string EditorName
        {
            get
            {
                return "RepositoryItemMultiSelectPopupContainerEdit";
            }
        }



        /// <summary>
        /// The field which need to show  checkList on PopupContainerControl
        /// </summary>
        public SlimCustomTabField Field { get; set; }

        /// <summary>
        /// Registers from the item side too, so creating an item alone also makes the pair known.
        /// </summary>
        static RepositoryItemMultiSelectPopupContainerEdit()
        {
            RepositoryItemMultiSelectPopupContainerEdit.Register();
        }

        /// <summary>
        /// Required Min size
        /// </summary>
        public override System.Drawing.Size PopupFormMinSize
        {
            get
            {
                // The popup never opens smaller than 220 by 420.
                return new System.Drawing.Size(220, 420);
            }
        }

        /// <summary>
        /// The name of edit
        /// </summary>
        public override string EditorTypeName
        {
            get
            {
                return RepositoryItemMultiSelectPopupContainerEdit.EditorName;
            }
        }

        /// <summary>
        /// The popup is built once per item at construction; the display-text and result handlers
        /// depend on finding it later.
        /// </summary>
        public RepositoryItemMultiSelectPopupContainerEdit()
        {
            this.CreatePopupContainerControl();
            this.CustomDisplayText += Me_CustomDisplayText;
            this.QueryResultValue += pce_QueryResultValue;

        }


        /// <summary>
        /// Shares GetDisplayTextCore with the CustomDisplayText handler so both paths produce the
        /// same text.
        /// </summary>
        public override string GetDisplayText(object editValue)
        {
            return this.GetDisplayTextCore(editValue);
        }

        /// <summary>
        /// Return selected value and reload customDisplayText
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pce_QueryResultValue(object sender, DevExpress.XtraEditors.Controls.QueryResultValueEventArgs e)
        {
            var popup = this.PopupControl?.FirstOrDefault<MultiSelectComBoxPopupContainerControl>();
            if (popup != null)
            {
                // Posts a pending checkbox edit into its row first; otherwise the last click would
                // be missing from SelectedIDs.
                popup.GridControl.MainView.PostEditor();
                e.Value = popup.SelectedIDs;
            }
        }

        /// <summary>
        /// Assign RepositoryItem
        /// </summary>
        /// <param name="item"></param>
        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            var multiItem = item as RepositoryItemMultiSelectPopupContainerEdit;
            if (multiItem != null)
            {
                // Field is copied only when the source is the same item type.
                this.Field = multiItem.Field;
            }
        }

        /// <summary>
        /// Reload displayText
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Me_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            e.DisplayText = this.GetDisplayTextCore(e.Value);
        }

        internal static void Register()
        {
            EditorHelper.RegisterEditor(RepositoryItemMultiSelectPopupContainerEdit.EditorName, typeof(MultiSelectPopupContainerEdit), typeof(RepositoryItemMultiSelectPopupContainerEdit));
        }

        /// <summary>
        /// Populate PopupContainerControl
        /// </summary>
        internal void PopulateDataSource()
        {
            // Does nothing without Field. The grid source is assigned before SetField because
            // SetField reads that source.
            if (this.Field != null)
            {
                var popup = this.PopupControl?.FirstOrDefault<MultiSelectComBoxPopupContainerControl>();
                popup.GridControl.DataSource = this.Field.FieldListDatas.ToEntitySet();
                popup.SetField(this.Field);
            }
        }

        private void CreatePopupContainerControl()
        {
            // A popup that is already assigned is left as it is.
            if (this.PopupControl == null)
            {
                this.PopupControl = new DevExpress.XtraEditors.PopupContainerControl();
                var control = new MultiSelectComBoxPopupContainerControl { Dock = System.Windows.Forms.DockStyle.Fill };
                this.PopupControl.Controls.Add(control);
            }
        }

        /// <summary>
        /// Example: "2,5" over rows A(2), B(3), C(5) gives "A,C". Names follow list order, unknown
        /// IDs are skipped, and the result is empty when editValue is null or no list is bound.
        /// </summary>
        private string GetDisplayTextCore(object editValue)
        {
            if (editValue == null)
            {
                return string.Empty;
            }
           
            var ids = CollectionHelper.GetIDCollection(editValue.ToString(), ',');
            var controlRepositoryItemMultiSelectPopupContainerEdit = this.PopupControl?.FirstOrDefault<MultiSelectComBoxPopupContainerControl>();
            if (controlRepositoryItemMultiSelectPopupContainerEdit?.DataSource != null)
            {
                return string.Join(",", controlRepositoryItemMultiSelectPopupContainerEdit.DataSource.Where(x => ids.Contains(x.ID)).Select(x => x.Name));
            }
            return string.Empty;
        }

    }
}
