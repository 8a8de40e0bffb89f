/*
 * Grid lookup of lab names used as an in-place editor, registered under its own editor name. The
 * constructor sets up a read-only grid with an ID column, a Name column and an Inactive column. On
 * every popup the grid is set up again and filtered: it shows active labs, or only the current lab
 * if that lab is inactive. Items come from LoadDataSouce, which the caller must call because the
 * constructor sets no data source.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using MelriRel.BussinessManager.Guides;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using WinApp.DataHelpers;
using WinApp.Editors.Controls;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.Objects;
using WinApp.UICommon;

namespace MelriRel.DataControls
{

    [UserRepositoryItem("Register")]
    public class RepositoryItemInPlaceLabNameGridLookUpEdit : RepositoryItemGridLookUpEdit
    {
        #region Static members
        /// <summary>
        /// The key that ties LabNameInPlaceGridLookUpEdit to this repository item; EditorTypeName
        /// returns the same value.
        /// </summary>
        internal const string EditorName = "LabNameInPlaceGridLookUpEdit";
        static RepositoryItemInPlaceLabNameGridLookUpEdit() 
        {
            Register();
        }
        /// <summary>
        /// Also called from the static constructor, so the editor is registered once before the
        /// type is first used. The attribute above names this method.
        /// </summary>
        internal static void Register()
        {
            EditorHelper.RegisterEditor(EditorName, typeof(LabNameInPlaceGridLookUpEdit), typeof(RepositoryItemInPlaceLabNameGridLookUpEdit));
        }
        #endregion

        public RepositoryItemInPlaceLabNameGridLookUpEdit() 
        {
            // The handler is attached here, so every instance filters its popup when it opens.
            this.Popup += RepositoryItemLabNameGridLookUpEdit_Popup;

            // Design view: ID is hidden and left out of the customization form, Name filters by
            // "contains" in the auto-filter row, and the view is read-only, so rows can only be
            // picked, not edited.
            this.View = new BaseGridView()
            {
                Columns =
                {
                    new GridColumn() { FieldName = "ID",  Visible =  false, VisibleIndex = -1, OptionsColumn = { ShowInCustomizationForm = false } },
                    new GridColumn() { FieldName = "Name", Visible =  true, VisibleIndex = 0, OptionsFilter = { AutoFilterCondition =  AutoFilterCondition.Contains }},
                     new GridColumn()
                    {
                        FieldName = "Inactive",
                        Visible = true,
                        VisibleIndex =1,
                    }
                },
                OptionsView =
                {
                    ShowAutoFilterRow = true
                },
                OptionsBehavior =
                {
                    ReadOnly = true,
                    Editable = false
                }
            };

            ViewType = GridLookUpViewType.GridView;
        }

        /// <summary>
        /// Nothing is shown when there is no value.
        /// </summary>
        public override string NullText { get { return string.Empty; } }

        /// <summary>
        /// Name is shown and ID is stored. Both must match the property names of the items from
        /// GetDataSouce and the FieldName of each column.
        /// </summary>
        public override string DisplayMember { get { return "Name"; } }
        public override string ValueMember { get { return "ID"; } }


        private void RepositoryItemLabNameGridLookUpEdit_Popup(object sender, EventArgs e)
        {
            var ownerEdit = (GridLookUpEdit)sender;
            // Cast straight to the DevExpress popup form type; if the popup window is null, the
            // grid search is skipped.
            var popup = (DevExpress.XtraEditors.Popup.PopupGridLookUpEditForm)ownerEdit.PopupWindow;
            // Searches the popup's child controls for the first GridControl, because the popup
            // form does not expose its grid here.
            var popupGrid = popup == null ? null : popup.Descendants<GridControl>().FirstOrDefault();
            if (popupGrid != null)
            {
                var view = (GridView)popupGrid.MainView;
                // The popup grid does not keep the design-time column settings, so hiding, order
                // and the filter row are applied again on each popup.
                view.Columns["ID"].Visible = false;
                view.Columns["ID"].OptionsColumn.ShowInCustomizationForm = false;

                view.Columns["Name"].VisibleIndex = 0;
                view.Columns["Inactive"].VisibleIndex = 1;

                view.OptionsView.ShowAutoFilterRow = true;


                // Loads the lab that matches the current EditValue, after NumericHelper.GetInt
                // converts the value, using a new context.
                LabName labName = LabNameMgr.GetSingle(L.Get<IDataContextWrapperFactory>().Create(false), NumericHelper.GetInt(ownerEdit.EditValue));
                // With no matching lab, or an active one, only active labs are listed. Example: a
                // row whose value is an active lab sees every lab with Inactive=False.
                if (labName == null || !labName.Inactive)
                {
                    view.ActiveFilterString = "Inactive=False";
                }
                else
                {
                    // The current lab is inactive, so the list shows only that row. Example: if
                    // lab 7 is inactive, the filter is "ID= 7", so the existing value still shows
                    // and can be kept, but no other lab is listed.
                    view.ActiveFilterString =
                        "ID= " + labName.ID.ToString();
                }
            }

        }

        public override string EditorTypeName
        {
            get { return EditorName; }
        }


      

        /// <summary>
        /// The constructor sets no data source, so a caller must call this before the list has any
        /// items.
        /// </summary>
        public void LoadDataSouce()
        {
            this.DataSource = GetDataSouce();
        }

        public static List<IDNameInactive> GetDataSouce()
        {
            // Loads every lab name, active or not, into memory with ToList. It then maps them to
            // IDNameInactive and sorts them by name. Inactive labs stay in the data so the popup
            // filter can still show an inactive current value.
            return WinApp.UICommon.L.Get<DataAccess.IDataContextWrapperFactory>().Create(false).LabNames.ToList().Select(c => new IDNameInactive(c.ID, c.Name, c.Inactive)).OrderBy(c => c.Name).ToList();
        }
    }
}
