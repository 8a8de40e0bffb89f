/*
 * Lookup editor with two fixed items: Yes with ID 1 and No with ID 0.
 */
namespace MelriRel.DataControls
{
    using System.Collections.Generic;
    using WinApp.Editors.Controls;
    using WinApp.Objects;

    public class YesNoLookUpEdit : BaseLookUpEdit
    {
        protected override List<IDName> DataSource => new List<IDName> {new IDName(1, "Yes"), new IDName(0, "No")};

        /// <summary>
        /// Turned off so Yes stays above No instead of being sorted after it by name.
        /// </summary>
        protected override bool SortByName => false;

        protected override string Caption => "Yes/No";
    }
}
