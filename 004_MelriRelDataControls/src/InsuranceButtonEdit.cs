/*
 * A button editor for choosing an insurance company. The base class lists InsuranceCompanyList,
 * resolves a typed code through InsuranceCompanyMgr, and looks up a quick-add form registered for
 * this editor type.
 */
namespace MelriRel.DataControls
{
    #region Using Directives

    using System;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using DevExpress.Data;
    using DevExpress.Data.Filtering;
    using MelriRel.BussinessManager.Dictionaries;
    using MelriRel.BussinessManager.ListData;
    using WinApp;
    using WinApp.DataAccess.Interfaces;
    using WinApp.Editors.Controls;
    using WinApp.GeneralModules.Interfaces;
    using WinApp.UICommon;

    #endregion

    /// <summary>
    /// Implementation for Insurance class.
    /// </summary>
    [ToolboxBitmap(typeof(InsuranceButtonEdit), "InsuranceButtonEdit.bmp")]
    public class InsuranceButtonEdit : BaseButtonEdit
    {
        #region Protected Properties

        /// <summary>
        /// InsuranceCompanyList.GetList is called again on every read of this property.
        /// </summary>
        protected override object DataSource => InsuranceCompanyList.GetList();

        #endregion

        #region Protected Methods

        protected override INameCodeEntity DoGetEntity(string code)
        {
            return InsuranceCompanyMgr.GetSingleByCode(code);
        }

        /// <summary>
        /// Get the factory function for creating quick add form, or null when no factory registered.
        /// </summary>
        protected override Func<Form> QuickFormFactory
        {
            get
            {
                var themap = L.Get<IQuickAddHelper>().GetQuickAddForms();
                // The key is typeof(InsuranceButtonEdit), not GetType(), so a subclass matches the
                // same entry. When no entry matches, FirstOrDefault yields a default pair whose
                // Value is null.
                return themap.FirstOrDefault(p => p.Key == typeof(InsuranceButtonEdit)).Value;
            }
        }

        /// <summary>
        /// Gets the form caption.
        /// </summary>
        protected override string FormCaption => "Insurances";

        #endregion
    }
}
