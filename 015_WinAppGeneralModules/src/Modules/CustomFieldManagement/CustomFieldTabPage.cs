using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Linq;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using WinApp.DataAccess;
using WinApp.DataHelpers;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.GeneralModules.Interfaces;
using WinApp.UICommon;

namespace WinApp.GeneralModules.Modules.CustomFieldManagement
{
    /// <summary>
    /// Base tab page for one custom tab. Subclasses decide how field values are laid out and read
    /// back through GetOrCreateCellDatas; the shared code keeps the tab definition and its page
    /// data.
    /// </summary>
    public abstract class CustomFieldTabPage : XtraTabPage
    {
        private CustomFieldTabPageData _data;

        private readonly SlimCustomTab _tab;

        public abstract CustomTabDisplayWay DisplayWay { get; }

        /// <summary>
        /// Leaves both fields unset, so Data falls back to an empty page data for this DisplayWay,
        /// and anything that needs _tab or _data cannot be used.
        /// </summary>
        protected CustomFieldTabPage()
        {

        }

        protected CustomFieldTabPage(SlimCustomTab tab)
        {
            _data = CustomFieldTabPageData.CreateInstance(tab);
            _tab = tab;
            // The page name is "tp_" plus the tab ID, so it is unique only as long as tab IDs are
            // unique among the pages.
            Name = "tp_" + tab.ID;
            Text = tab.Name;
            Tag = _data;
        }

        public PanelControl ControlContainer
        {
            // Only the first PanelControl is returned. This is null until
            // CreateControlsWithoutValue has added a panel.
            get { return Controls.OfType<PanelControl>().FirstOrDefault(); }
        }
        public Control GetControlByField(int customTabFieldID)
        {
            // Returns null when no template holds the field, because the null-conditional skips
            // CustomControl.
            return this.FirstOrDefault<CustomFieldTemplate>(ctrl => ctrl.CustomField.ID == customTabFieldID)?.CustomControl;
        }
        #region CreateTabPage
        public static CustomFieldTabPage CreateTabPage(SlimCustomTab tab)
        {
            // Only General gets the general page. Every other display way, including values added
            // later, falls through to the grid page.
            if (tab.DisplayWay == CustomTabDisplayWay.General)
            {
                return new GeneralCustomFieldTabPage(tab);
            }

            return new GridCustomFieldTabPage(tab);
        }
        #endregion

        #region Save
        [Obsolete("Can be called in OrderSystem Project")]
        internal void Save(GMDataContextWrapper dc, EntityIDDefaultValue value)
        {
            // A record that has not been saved yet has no ID, so there is nothing to attach values
            // to.
            if (value.EntityID <= 0) return;

            var cellDatas = GetOrCreateCellDatas(dc, value);

            var dbDatas = CustomFieldDataDAO.GetList(dc, value.EntityID, _data.EntityTypeID);

            // The calculator compares stored row IDs with the IDs collected from the controls. IDs
            // in both are updated, and stored IDs that are missing from the controls are deleted.
            var seq = new SequenceCalculator<int>(dbDatas.Select(x => x.ID).ToList(), cellDatas.Select(x => x.ID).ToList());
            foreach (int id in seq.ToBeUpdatedSequence)
            {
                // First throws if an ID from the update sequence is missing from either list, so
                // both lists must contain every ID that the calculator reports.
                cellDatas.First(x => x.ID == id).Map(dbDatas.First(x => x.ID == id));
            }

            foreach (var data in cellDatas)
            {
                // Rows whose ID is still 0 come from the controls and have no stored row, so they
                // are queued for insert.
                if (data.ID == 0)
                {
                    dc.InsertOnSubmit(data);
                }
            }

            // Nothing is written here; the caller must call SubmitChanges on dc to apply the
            // inserts, updates and deletes.
            foreach (int id in seq.ToBeDeletedSequence)
            {
                dc.DeleteOnSubmit(dbDatas.First(x => x.ID == id));
            }
        }

        /// <summary>
        /// Get the data from the controls.
        /// </summary>
        /// <param name="dc">The Data Context to get the system action.</param>
        /// <param name="value">Indicate the entity which need get the data.</param>
        /// <returns>The data values from the controls.</returns>
        public abstract IList<CustomFieldData> GetOrCreateCellDatas(IGMDataContextWrapper dc, EntityIDDefaultValue value);
        #endregion

        #region AssignValue
        /// <summary>
        /// Assigns the data from the DB to the controls according to the layout.
        /// </summary>
        /// <param name="dc">The Data Context the get the system action.</param>
        /// <param name="entityID">The entity id. To get the data from db.</param>
        /// <param name="isDefaultValue">Identifies the datas whether default value of entity.</param>
        public void AssignValue(IGMDataContextWrapper dc, int entityID, bool isDefaultValue, params bool[] isGrid)
        {
            // Only the first flag is read. Passing true switches the page data to Grid before
            // loading, and it stays Grid on later calls.
            if (isGrid != null && isGrid.Length > 0 && isGrid[0] == true)
            {
                _data.DisplayWay = CustomTabDisplayWay.Grid;
            }
            // Zero or negative IDs skip loading, but the grid switch above has already taken
            // effect.
            if (entityID <= 0)
            {
                return;
            }
            var assigner = CustomControlAssign.CreateInstance(dc, entityID, this, isDefaultValue);
            assigner.AssignValueToControl(false);
        }

        /// <summary>
        /// Unlike the overload above, this one does not check entityID, and the caller chooses
        /// whether old control values are cleared first.
        /// </summary>
        public void AssignValue(IGMDataContextWrapper dc, bool clearOldValue, int entityID, bool isDefaultValue)
        {
            var assigner = CustomControlAssign.CreateInstance(dc, entityID, this, isDefaultValue);
            assigner.AssignValueToControl(clearOldValue);
        }
        /// <summary>
        /// Assigns the data from the DB to the controls according to the layout.
        /// </summary>
        /// <param name="dc">The Data Context the get the system action.</param>
        /// <param name="entityID">The entity id. To get the data from db.</param>
        /// <param name="isDefaultValue">Identifies the datas whether default value of entity.</param>
        public void AssignValue(IGMDataContextWrapper dc, int entityID, bool isDefaultValue, int rowIDForEditForm)
        {
            var assigner = CustomControlAssign.CreateInstance(dc, entityID, this, isDefaultValue);
            assigner.AssignValueToControl(rowIDForEditForm);
        }

        public virtual void RefreshFieldLayout(ReadOnlyCollection<CustomTabField> visibleFields)
        {
        }
        internal IList<CustomFieldData> GetCustomFieldDatas(int entityID, bool isDefaultValue)
        {
            // Each call creates a new data context, so the returned rows are not tracked by any
            // context the caller already holds.
            var dc = new GMDataContextWrapper();
            return GetOrCreateCellDatas(dc, new EntityIDDefaultValue(entityID,isDefaultValue));
        }
        #endregion

        #region CreateControlsWithoutValue
        /// <summary>
        /// Create the controls on tab page without value, set controls inactive base on the visible fields of normal user,then add it to the tab page.
        /// </summary>
        public PanelControl CreateControlsWithoutValue()
        {
            return CustomTabLayoutCreator.CreateInstance(_tab).CreateControls(this);
        }
        #endregion

        public CustomFieldTabPageData Data
        {
            // The setter is allowed to store null, so the getter returns a fresh empty instance
            // whenever no data is set.
            get { return _data ?? CustomFieldTabPageData.Empty(DisplayWay); }
            protected set { _data = value; }
        }

        public virtual bool RemoveBeforeCreating
        {
            get { return true; }
        }
    }
}
