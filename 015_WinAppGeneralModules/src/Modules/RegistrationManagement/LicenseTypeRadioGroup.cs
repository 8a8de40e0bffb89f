/*
 * Defines a DevExpress radio group editor and its repository item and registers them under the
 * editor name "LicenseTypeRadioGroup". When no items are supplied, it fills the group with the
 * Trial and Standard license names.
 */
using System;
using AppRegistrationHelper.Enums;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;

namespace WinApp.GeneralModules.Modules.RegistrationManagement
{
    public class LicenseTypeRadioGroup : RadioGroup
    {
        /// <summary>
        /// Calling Register first runs the repository item's static constructor, which assigns
        /// EditorName before Register reads it.
        /// </summary>
        static LicenseTypeRadioGroup() { RepositoryItemLicenseTypeRadioGroup.Register(); }
        public override string EditorTypeName { get { return RepositoryItemLicenseTypeRadioGroup.EditorName; } }
    }

    [UserRepositoryItem("RegisterLicenseTypeRadioGroup")]
    public class RepositoryItemLicenseTypeRadioGroup : RepositoryItemRadioGroup
    {
        #region Constructors and destructor

        static RepositoryItemLicenseTypeRadioGroup()
        {
            EditorName = "LicenseTypeRadioGroup";
            Register();
        }

        #endregion Constructors and destructor

        internal static string EditorName;

        internal static void Register()
        {
            EditorRegistrationInfo.Default.Editors.Add(new EditorClassInfo(EditorName, typeof(LicenseTypeRadioGroup),
                typeof(RepositoryItemLicenseTypeRadioGroup), typeof(DevExpress.XtraEditors.ViewInfo.RadioGroupViewInfo), new DevExpress.XtraEditors.Drawing.RadioGroupPainter(), true));
        }

        public override string EditorTypeName { get { return EditorName; } }

        public override void BeginInit()
        {
            base.BeginInit();

            // Clearing at the start of initialization lets items added between BeginInit and
            // EndInit, such as by designer code, replace any previous set.
            Items.Clear();
        }

        public override void EndInit()
        {
            base.EndInit();

            // Defaults are added only when initialization left the list empty.
            if (Items.Count <= 0)
                InitItems();
        }

        private void InitItems()
        {
            // BeginUpdate paired with EndUpdate in try/finally keeps the update count balanced
            // even if adding an item throws.
            BeginUpdate();
            try
            {

                var enumType = typeof(LicenseType);

                // Each item uses the enum member name as both value and caption, so the default
                // order is Trial at index 0 and Standard at index 1.
                var licenseText = Enum.GetName(enumType, LicenseType.Trial);
                Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(licenseText, licenseText));

                licenseText = Enum.GetName(enumType, LicenseType.Standard);
                Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(licenseText, licenseText));
            }
            finally
            {
                EndUpdate();
            }
        }
    }
}
