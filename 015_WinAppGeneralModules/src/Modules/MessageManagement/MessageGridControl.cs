/*
 * Makes a DevExpress grid whose default view is asked for by the name "MessageGridView".
 * RegisterAvailableViewsCore keeps the base registrations and adds MessageGridViewInfoRegistrator,
 * and CreateView looks the name up among those registrations.
 */
using DevExpress.XtraGrid.Registrator;
using DevExpress.XtraGrid.Views.Base;

using WinApp.Editors.Controls;

namespace WinApp.GeneralModules.Modules.MessageManagement
{
    public class MessageGridControl : BaseGrid
    {
        protected override BaseView CreateDefaultView()
        {
            var viewName = "MessageGridView";
            return CreateView(viewName);
        }

        #region Methods

        protected override void RegisterAvailableViewsCore(InfoCollection collection)
        {
            base.RegisterAvailableViewsCore(collection);

            collection.Add(new MessageGridViewInfoRegistrator());
        }

        #endregion
    }
}
