namespace MelriRel.DataControls
{
    #region Using Directives

    using System.Collections.Generic;
    using MelriRel.DataAccess.Enums;
    using WinApp.Editors.Controls;
    using WinApp.Objects;

    #endregion

    /// <summary>
    /// Uses the ID and name items exposed by the marital status entity as they are, with no sorting
    /// here.
    /// </summary>
    public class MaritalStatusLookUpEdit : BaseLookUpEdit
    {
        #region Protected Properties

        /// <summary>
        /// Gets the data source.
        /// </summary>
        protected override List<IDName> DataSource => MaritalStatusEntity.IDNameItems;

        /// <summary>
        /// Gets the label / titile/ caption.
        /// </summary>
        protected override string Caption => "Marital Statuses";

        #endregion
    }
}
