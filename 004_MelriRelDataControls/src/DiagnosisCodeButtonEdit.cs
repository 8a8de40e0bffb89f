/*
 * A button editor for picking diagnosis codes. Its grid reads from a server-mode XPO source over
 * ActiveDiagnosisCodeListXPO, and a typed code is resolved through DiagnosisCodeMgr. When the base
 * class builds the find dialog, CreateOrChangeControls adds an "Only Family Hx" check box and a
 * Smart Search button. It routes the inactive box, the new box and grid filter changes to
 * CheckedChanged. CheckedChanged strips any Inactive and IsFamilyHx equality terms from the
 * current filter and re-adds them from the check box states, so toggling never leaves a stale or
 * doubled term.
 */
namespace MelriRel.DataControls
{
    #region Using Directives
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.Data;
    using DevExpress.Data.Filtering;
    using DevExpress.XtraEditors;
    using MelriRel.BussinessManager.Dictionaries;
    using MelriRel.BussinessManager.ListData;
    using MelriRel.DataAccess;
    using MelriRel.DataAccess.Accessor.Tools;
    using MelriRel.DataAccess.Entities;
    using MelriRel.DataControls.GeneralModuleHelpers;
    using WinApp;
    using WinApp.DataAccess.Interfaces;
    using WinApp.Editors.Controls;
    using WinApp.Editors.DXUtil.Extensions;
    using WinApp.Editors.Forms;
    using WinApp.GeneralModules.Interfaces;
    using WinApp.UICommon;

    #endregion

    /// <summary>
    /// Implementation for DiagnosisCodeButtonEdit.
    /// </summary>
    [ToolboxItem(true)]
    [ToolboxBitmap(typeof(DiagnosisCodeButtonEdit), "DiagnosisCodeButtonEdit.bmp")]
    public class DiagnosisCodeButtonEdit : BaseButtonEdit
    {
        #region Protected Properties

        /// <summary>
        /// Gets the columns which should be hidden in Advanced search.
        /// </summary>
        /// <value>The columns to hide.</value>
        private List<string> ColumnsToHide
        {
            // A new list is built on every read, so a caller that edits the returned list does not
            // change what later reads see.
            get
            {
                return
                    new List<string>
                        {
                            "Name",
                            "Code",
                            "Inactive",
                            "ICDCode",
                            "Description",
                            "Notes",
                            "IsFavorite",
                            "IsFamilyHx",
                            "Laterality",
                            "SnomedCode",
                        };
            }
        }

        /// <summary>
        /// Returns the one XPOSource created with this control, so every dialog opened from the
        /// same editor shares it.
        /// </summary>
        protected override object DataSource => _xpAsyncServerModeSource;

        #endregion

        #region Protected Methods

        protected override void GridDataSourceChanged(FindDialog findDialog)
        {
            // Hides the listed columns from the dialog's filter editor each time this hook runs.
            findDialog.FilterControl.HideColumns(this.ColumnsToHide);
        }

        protected override void CreateOrChangeControls(FindDialog findDialog)
        {
            // Called before this control hooks its own handler to the Show Inactive box, so the
            // box's changes reach CheckedChanged below.
            findDialog.UnsubscribeInactiveCheckedChange();
            var chk = findDialog.ShowInactiveEdit;
            chk.CheckedChanged += (c, e) => this.CheckedChanged(findDialog);

            // Gets the same size as the inactive box and sits 20 pixels below it; an inactive box
            // at (10, 40) puts this one at (10, 60). The name "chkFamilyHx" must stay as it is,
            // because GetFilterString finds the box by that name.
            var chkFamilyHx = new CheckEdit
                                  {
                                      Name = "chkFamilyHx",
                                      Text = "Only Family Hx",
                                      Size = chk.Size,
                                      Location = new Point(chk.Location.X, chk.Location.Y + 20)
                                  };
            chkFamilyHx.CheckedChanged += (c, e) => this.CheckedChanged(findDialog);
            findDialog.AddToButtonPanel(chkFamilyHx);

            findDialog.AddToButtonPanel(this.CreateSmartSearch(findDialog));

            // A filter the user edits in the grid also goes through CheckedChanged, so the
            // check-box terms are put back onto it.
            findDialog.FilterControl.GridView.ActiveFilterStringChanged += (sender, e) => this.CheckedChanged(findDialog);
            // The base runs after the extra controls and handlers are in place.
            base.CreateOrChangeControls(findDialog);
        }

        #endregion

        #region Private Methods

        private void CheckedChanged(FindDialog findDialog)
        {
            var filterString = GetFilterString(findDialog);
            // The round trip through CriteriaOperator normalizes the joined text. An empty string
            // parses to null, and the ?. then hands null to ApplyFilter, which clears the filter.
            filterString = CriteriaOperator.Parse(filterString)?.ToString();
            findDialog.FilterControl.ApplyFilter(filterString);
        }

        private static string GetFilterString(FindDialog findDialog)
        {
            // The first part is the dialog's current filter with every Inactive and IsFamilyHx
            // equality removed; the check boxes below decide whether they come back.
            IList<string> operators = new List<string> { DiagnosisCodeButtonEditCriteriaVisitor.RemoveInactiveIsFamilyFx(findDialog.GetFilterString()) };
            if (!findDialog.ShowInactiveEdit.Checked)
            {
                operators.Add(" [Inactive]=False");
            }

            // Depends on CreateOrChangeControls having added the box with this exact name before
            // any filter change fires.
            if (findDialog.FirstOrDefault<CheckEdit>(x => x.Name == "chkFamilyHx").Checked)
            {
                operators.Add(" [IsFamilyHx]=True");
            }

            // Blank parts are dropped before joining. For a current filter "[Inactive]=False" with
            // Show Inactive unchecked and Family Hx checked, the stripped part is blank, giving "
            // [Inactive]=False And  [IsFamilyHx]=True".
            return string.Join(" And ", operators.Where(x => !string.IsNullOrWhiteSpace(x)));
        }

        private SimpleButton CreateSmartSearch(FindDialog findDialog)
        {
            // Fixed at (11, 99), 75×23, and anchored top-right within the dialog's button panel.
            var smartButton = new SimpleButton
                                   {
                                       Anchor = AnchorStyles.Top | AnchorStyles.Right,
                                        Text = "Smart Search",
                                        Name = "btnSmartSearch",
                                        Location = new Point(11, 99),
                                        Size = new Size(75, 23),
                                    };

            smartButton.Click += (c, e) =>
            {
                var healthLanguageForm = this.GetHealthLanguageFormFactory();

                // No form means the setting disables the feature, so the click does nothing; the
                // dialog is refreshed only when the form closes with OK.
                if (healthLanguageForm != null && healthLanguageForm.ShowDialog(this.FindForm()) == DialogResult.OK)
                {
                    findDialog.PerformRefresh();
                }
            };

            return smartButton;
        }

        #endregion

        protected override INameCodeEntity DoGetEntity(string code)
        {
            return DiagnosisCodeMgr.GetSingleByCode(code);
        }

        /// <summary>
        /// Get the factory function for creating quick add form, or null when no factory registered.
        /// </summary>
        protected override Func<Form> QuickFormFactory
        {
            get
            {
                var themap = L.Get<IQuickAddHelper>().GetQuickAddForms();
                return themap.FirstOrDefault(p => p.Key == typeof(DiagnosisCodeButtonEdit)).Value;
            }
        }

        private Form GetHealthLanguageFormFactory()
        {
            var dataContextWrapper = new DataContextWrapper(false);
            var currentSetting = HealthLanguageSettingDAO.Instance.GetSingle(dataContextWrapper);
            // Only a stored setting with IsEable false turns the feature off; when no setting row
            // exists, the form is still offered.
            if (currentSetting != null && !currentSetting.IsEable)
            {
                return null;
            }

            return L.Get<IHealthLanguageHelper>().GetHealthLanguageForm();
        }

        /// <summary>
        /// Gets the form caption which will be display in inherited dialog form.
        /// </summary>
        protected override string FormCaption => "Diagnosis Code";

        private readonly XPOSource _xpAsyncServerModeSource = new XPOSource(typeof(ActiveDiagnosisCodeListXPO));
    }
}
