/*
 * A drop-down of insurance company types. It copies InsuranceCompanyType.Items into ID/Name pairs
 * sorted by name, making a new list on each read of DataSource.
 */
namespace MelriRel.DataControls
{
    #region Using Directives

    using System.Collections.Generic;
    using System.Linq;
    using MelriRel.DataAccess.BizEntities;
    using WinApp.Editors.Controls;
    using WinApp.Objects;

    #endregion

    public class InsuranceCompanyTypeLookUpEdit : BaseLookUpEdit
    {
        #region Protected Properties

        /// <summary>
        /// Gets the data source.
        /// </summary>
        protected override List<IDName> DataSource => InsuranceCompanyType.Items.Select(
            e => new IDName { ID = e.ID, Name = e.Name }).OrderBy(e => e.Name).
            ToList();

        /// <summary>
        /// Gets the label / titile/ caption.
        /// </summary>
        protected override string Caption => "Types";

        #endregion
    }
}
