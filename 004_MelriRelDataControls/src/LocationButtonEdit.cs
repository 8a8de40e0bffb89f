/*
 * A button editor for choosing a location. Its list comes from LocationList, and typed codes are
 * resolved through LocationMgr. A quick-add form is looked up by this editor type. Two SetValues
 * overloads let callers fill the editor and its label either from a Location object or from a
 * nullable location ID.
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
    using MelriRel.DataAccess;
    using MelriRel.DataAccess.Entities;
    using WinApp;
    using WinApp.DataAccess;
    using WinApp.DataAccess.Interfaces;
    using WinApp.Editors.Controls;
    using WinApp.GeneralModules.Interfaces;
    using WinApp.Objects;
    using WinApp.UICommon;

    #endregion

    /// <summary>
    /// Implementation for Location class.
    /// </summary>
    [ToolboxBitmap(typeof(LocationButtonEdit), "LocationButtonEdit.bmp")]
    public class LocationButtonEdit : BaseButtonEdit
    {
        #region Public Methods

        public void SetValues(LabelTextEdit txt, Location location)
        {
            // Converts the Location with GetNameCodeEntity and passes the result to the base
            // overload.
            base.SetValues(txt, location.GetNameCodeEntity());
        }

        public void SetValues(LabelTextEdit txt, int? locationID)
        {
            if (locationID != null)
            {
                // Opens a data context through the registered factory and loads the location by ID
                // before converting it the same way as the Location overload.
                var location = LocationMgr.GetSingle(L.Get<IDataContextWrapperFactory>().Create(false), locationID.Value);
                base.SetValues(txt, location.GetNameCodeEntity());
            }
            else
            {
                // The cast picks the base overload that takes IDNameCodeEntity. A bare null would
                // be ambiguous here, since both the Location and the int? overloads accept it.
                base.SetValues(txt, ((IDNameCodeEntity)null));
            }
        }

        #endregion

        #region Protected Properties

        protected override object DataSource => LocationList.GetList();

        #endregion

        #region Protected Methods

        protected override INameCodeEntity DoGetEntity(string code)
        {
            return LocationMgr.GetSingleByCode(code);
        }

        /// <summary>
        /// Get the factory function for creating quick add form, or null when no factory registered.
        /// </summary>
        protected override Func<Form> QuickFormFactory
        {
            get
            {
                var themap = L.Get<IQuickAddHelper>().GetQuickAddForms();
                // Keyed on typeof(LocationButtonEdit) rather than GetType(), so a subclass
                // resolves to the same quick-add form.
                return themap.FirstOrDefault(p => p.Key == typeof(LocationButtonEdit)).Value;
            }
        }

        /// <summary>
        /// Gets the form caption.
        /// </summary>
        protected override string FormCaption => "Locations";

        #endregion
    }
}
