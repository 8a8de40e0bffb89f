/*
 * A drop-down of locations. It projects LocationList entries to ID/Name pairs sorted by name, and
 * a new list is made on each read of DataSource.
 */
namespace MelriRel.DataControls
{
    #region Using Directives

    using System.Collections.Generic;
    using System.Linq;
    using MelriRel.BussinessManager.ListData;
    using WinApp.Editors.Controls;
    using WinApp.Objects;

    #endregion

    public class LocationLookUpEdit : BaseLookUpEdit
    {
        #region Protected Properties

        /// <summary>
        /// Gets the data source.
        /// </summary>
        protected override List<IDName> DataSource => LocationList.GetList().Select(
            e => new IDName { ID = e.ID, Name = e.Name }).OrderBy(e => e.Name).
            ToList();

        /// <summary>
        /// Gets the label / titile/ caption.
        /// </summary>
        protected override string Caption => "Locations";

        #endregion
    }
}
