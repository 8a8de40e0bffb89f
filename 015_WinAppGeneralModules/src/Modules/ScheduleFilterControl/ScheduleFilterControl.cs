/*
 * Filters the appointments shown in a DevExpress scheduler by provider, status and resource, using
 * three checked combo boxes filled from dashboard data. SetSource must run first, because it
 * stores the full schedule list and binds it to the storage. DoInit_Common fills the combos and
 * then wires their EditValueChanged events, so each change of checks calls RefreshAppointments.
 * That method either rebinds the full list or builds a filtered one. The nested combo classes
 * share the logic for reading and restoring checked IDs, and each subclass supplies where its
 * checked IDs are saved.
 */
using DevExpress.XtraScheduler;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Linq;
using WinApp.DataAccess;
using WinApp.Objects;
using WinApp.DataHelpers;
using WinApp.Editors.Controls;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.UICommon;
using WinApp.GeneralModules.Modules.ScheduleManagement;

namespace WinApp.GeneralModules.Modules.ScheduleFilterControl
{
    public class ScheduleFilterControl : BaseUserControl
    {
        #region Variables
        SchedulerStorage _schedulerStorage;

        /// <summary>
        /// Holds the unfiltered list, and every filter pass starts from it; only the storage's
        /// DataSource is swapped for a subset.
        /// </summary>
        ScheduleList _appointments;

        private ProviderCheckedComboBoxEdit cboProvider;
        private ResourceCheckedComboBoxEdit cboResource;
        private StatusCheckedComboBoxEdit cboStatus;
        private LabelControl lblStatus;
        private LabelControl lblResource;
        private LabelControl lblProvider;

        #endregion

        #region Constructor
        public ScheduleFilterControl()
        {
            InitializeComponent();
        }
        #endregion

        #region Set

        /// <summary>
        /// Must run before RefreshAppointments, which reads both fields set here.
        /// </summary>
        public void SetSource(ScheduleList appointments,
            SchedulerStorage schedulerStorage)
        {
            _schedulerStorage = schedulerStorage;
            this._schedulerStorage.Appointments.DataSource = appointments;
            this._appointments = appointments;
        }

        /// <summary>
        /// Returns true as soon as one ID from the first sequence is found in the second, and false
        /// for an empty first sequence. RefreshAppointments passes the schedule's resource IDs
        /// first, so a schedule with resources {2,5} passes a selection of {5,9}.
        /// </summary>
        private static bool IsContainResource(IEnumerable<int> checkedResourceIDs, ICollection<int> currentResources)
        {
            foreach (var checkResourceID in checkedResourceIDs)
            {
                if (currentResources.Contains(checkResourceID))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// True only when no item is checked in any of the three combos, which means no filter
        /// applies.
        /// </summary>
        private bool IsInitOptions()
        {
            var selectedProviderIDs = cboProvider.GetSelectedIDs();
            var selectedStatusIDs = cboStatus.GetSelectedIDs();
            var selectedResourceIDs = cboResource.GetSelectedIDs();

            return selectedProviderIDs.Count == 0 && selectedStatusIDs.Count == 0 && selectedResourceIDs.Count == 0;
        }

        /// <summary>
        /// Filters combine with AND, and within one combo any checked ID matches. A combo with
        /// nothing checked places no restriction on that field.
        /// </summary>
        public void RefreshAppointments()
        {
            if (IsInitOptions())
            {
                _schedulerStorage.Appointments.DataSource = _appointments;

                try
                {
                    _schedulerStorage.RefreshData();
                }
                catch (Exception) { }
            }
            else
            {
                var selectedProviderIDs = cboProvider.GetSelectedIDs();
                var selectedStatusIDs = cboStatus.GetSelectedIDs();
                var selectedResourceIDs = cboResource.GetSelectedIDs();

                // A new list is built instead of editing _appointments, so clearing all checks
                // later can restore the full list.
                var newAppointments = new ScheduleList();
                foreach (Schedule schedule in _appointments)
                {
                    var isSatisfactoryProvider = true;
                    var isSatisfactoryStatus = true;
                    var isSatisfactoryResource = true;

                    if (selectedProviderIDs.Count > 0)
                    {
                        // A missing provider ID is compared as 0, so such a schedule passes only
                        // if an item with ID 0 is checked.
                        isSatisfactoryProvider = selectedProviderIDs.Contains(schedule.CustomFieldProviderID.GetValueOrDefault());
                    }

                    if (selectedStatusIDs.Count > 0)
                    {
                        isSatisfactoryStatus = selectedStatusIDs.Contains(schedule.CustomFieldStatusID.GetValueOrDefault());
                    }

                    if (selectedResourceIDs.Count > 0)
                    {
                        isSatisfactoryResource = IsContainResource(schedule.ResourceIDs, selectedResourceIDs);
                    }

                    if (isSatisfactoryProvider && isSatisfactoryStatus && isSatisfactoryResource) 
                    {
                        newAppointments.Add(schedule);
                    }

                }

                // For example, with provider 4 checked and status and resource empty, only
                // schedules whose provider ID is 4 reach this list.
                _schedulerStorage.Appointments.DataSource = newAppointments;
            }
        }

        #endregion

        protected override void DoInit_Common()
        {
            base.DoInit_Common();

            // Each combo gets both a DataSource and one item per entry, and GetSelectedIDs later
            // casts each item's Value back to IDName.
            var stream = ScheduleDashboardData.GetScheduleDashboardData(L.Get<IGMDataContextWrapperFactory>().Create());

            #region cboProvider
            cboProvider.Properties.DataSource = stream.Providers;

            foreach (IDName obj in stream.Providers)
            {
                CheckedListBoxItem item = new CheckedListBoxItem(obj);
                cboProvider.Properties.Items.Add(item);
            }
            #endregion

            #region cboResource
            cboResource.Properties.DataSource = stream.ScheduleResources;

            foreach (IDName obj in stream.ScheduleResources)
            {
                cboResource.Properties.Items.Add(obj);
            }
            #endregion

            #region cboStatus
            cboStatus.Properties.DataSource = stream.ScheduleStatus;

            foreach (IDName obj in stream.ScheduleStatus)
            {
                cboStatus.Properties.Items.Add(obj);
            }
            #endregion

            this.cboResource.EditValueChanged += this.Filter_EditValueChanged;
            this.cboProvider.EditValueChanged += this.Filter_EditValueChanged;
            this.cboStatus.EditValueChanged += this.Filter_EditValueChanged;
        }

        #region Events

        /// <summary>
        /// Shared by all three combos, so any change reruns the whole filter against the full list.
        /// </summary>
        private void Filter_EditValueChanged(object sender, EventArgs e)
        {
            this.RefreshAppointments();
        }
        #endregion

        #region Designer

        private void InitializeComponent()
        {
            this.cboProvider = new ProviderCheckedComboBoxEdit();
            this.cboResource = new ResourceCheckedComboBoxEdit();
            this.cboStatus = new StatusCheckedComboBoxEdit();
            this.lblStatus = new LabelControl();
            this.lblResource = new LabelControl();
            this.lblProvider = new LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.cboProvider.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboResource.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboStatus.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // cboProvider
            // 
            this.cboProvider.EditValue = "(None)";
            this.cboProvider.Location = new System.Drawing.Point(58, 3);
            this.cboProvider.Margin = new Padding(3, 2, 3, 2);
            this.cboProvider.Name = "cboProvider";
            this.cboProvider.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.cboProvider.Size = new System.Drawing.Size(300, 20);
            this.cboProvider.TabIndex = 14;
            // 
            // cboResource
            // 
            this.cboResource.EditValue = "(None)";
            this.cboResource.Location = new System.Drawing.Point(690, 3);
            this.cboResource.Margin = new Padding(3, 2, 3, 2);
            this.cboResource.Name = "cboResource";
            this.cboResource.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.cboResource.Size = new System.Drawing.Size(300, 20);
            this.cboResource.TabIndex = 14;
            // 
            // cboStatus
            // 
            this.cboStatus.EditValue = "(None)";
            this.cboStatus.Location = new System.Drawing.Point(427, 3);
            this.cboStatus.Margin = new Padding(3, 2, 3, 2);
            this.cboStatus.Name = "cboStatus";
            this.cboStatus.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.cboStatus.Size = new System.Drawing.Size(180, 20);
            this.cboStatus.TabIndex = 12;
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(386, 6);
            this.lblStatus.Margin = new Padding(3, 6, 3, 2);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(35, 14);
            this.lblStatus.TabIndex = 11;
            this.lblStatus.Text = "Status";
            // 
            // lblResource
            // 
            this.lblResource.Location = new System.Drawing.Point(631, 6);
            this.lblResource.Margin = new Padding(3, 6, 3, 2);
            this.lblResource.Name = "lblResource";
            this.lblResource.Size = new System.Drawing.Size(50, 14);
            this.lblResource.TabIndex = 9;
            this.lblResource.Text = "Resource";
            // 
            // lblProvider
            // 
            this.lblProvider.Location = new System.Drawing.Point(8, 6);
            this.lblProvider.Margin = new Padding(3, 6, 3, 2);
            this.lblProvider.Name = "lblProvider";
            this.lblProvider.Size = new System.Drawing.Size(44, 14);
            this.lblProvider.TabIndex = 15;
            this.lblProvider.Text = "Provider";
            // 
            // ScheduleFilterControl
            // 
            this.Controls.Add(this.lblProvider);
            this.Controls.Add(this.cboProvider);
            this.Controls.Add(this.cboResource);
            this.Controls.Add(this.cboStatus);
            this.Controls.Add(this.lblStatus);
            this.Controls.Add(this.lblResource);
            this.Name = "ScheduleFilterControl";
            this.Size = new System.Drawing.Size(1000, 25);
            ((System.ComponentModel.ISupportInitialize)(this.cboProvider.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboResource.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cboStatus.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        #region ProviderCheckComboEdit

        /// <summary>
        /// Saves the checked IDs under a setting key that is made specific to the current user.
        /// </summary>
        private class ProviderCheckedComboBoxEdit : StorageCheckedComboBoxEdit
        {
            protected override void SaveDatabase(string checkedResouceIDs)
            {
                SettingDAO.SaveSetting(checkedResouceIDs, App.AppendUserID("SCHEDULE_Provider_CHOSEN"));
            }
        }
        #endregion

        #region ResourceCheckComboEdit

        /// <summary>
        /// Saves through a resource-specific settings call instead of a keyed setting.
        /// </summary>
        private class ResourceCheckedComboBoxEdit : StorageCheckedComboBoxEdit
        {
            protected override void SaveDatabase(string checkedResourceIDs)
            {
                SettingDAO.SaveResourceSetting(checkedResourceIDs);
            }
        }
        #endregion

        #region StatusCheckComboEdit

        private class StatusCheckedComboBoxEdit : StorageCheckedComboBoxEdit
        {
            protected override void SaveDatabase(string checkedStatusIDs)
            {
                SettingDAO.SaveSetting(checkedStatusIDs, App.AppendUserID("SCHEDULE_SCHEDULE_STATUS_CHOSEN"));
            }
        }
        #endregion

        #region StorageCheckedComboBoxEdit

        /// <summary>
        /// Base class for the three filter combos. It reads checked IDs and restores checks from a
        /// saved string, and its SaveDatabase is empty so that each subclass supplies the target.
        /// </summary>
        private class StorageCheckedComboBoxEdit : CheckedComboBoxEdit
        {
            protected StorageCheckedComboBoxEdit()
            {
                this.Properties.SeparatorChar = ';';
            }

            /// <summary>
            /// Assumes every item's Value is an IDName, since an item holding another type would
            /// throw InvalidCastException. The result follows the order of the items.
            /// </summary>
            public List<int> GetSelectedIDs()
            {
                var ret = this.Properties.Items.Where(x => x.CheckState == System.Windows.Forms.CheckState.Checked)
                    .Select(x => (IDName)x.Value).Select(x => x.ID).ToList();

                return ret;
            }

            /// <summary>
            /// Unchecks all items, then splits value on commas and checks each item whose ID is in
            /// the parsed list. For "3,7", the items with IDs 3 and 7 end up checked and all others
            /// unchecked.
            /// </summary>
            public void CheckItems(string value)
            {
                var items = this.Properties.Items;

                for (var i = 0; i < items.Count; i++)
                {
                    items[i].CheckState = CheckState.Unchecked;
                }
                var numbers = value.Split(',').Select(new Func<string, int>(NumericHelper.GetInt)).ToList();
                foreach (CheckedListBoxItem obj in Properties.Items)
                {
                    var item = (IDName)obj.Value;
                    obj.CheckState = numbers.Contains(NumericHelper.GetInt(item.ID)) ? CheckState.Checked : CheckState.Unchecked;
                }
            }

            protected virtual void SaveDatabase(string checkedResourceIDs)
            {

            }
        }

        #endregion
    }
}
