/*
 * Lookup editor listing multimedia categories from the shared MultimediaCategoryDAO instance. Only
 * categories not flagged Inactive are kept, each is turned into an ID/Name pair, and the list is
 * sorted alphabetically by name.
 */
using System.Collections.Generic;
using System.Linq;
using WinApp.Editors.Controls;
using WinApp.GeneralModules.DataAccess.Accessor;
using WinApp.Objects;

namespace WinApp.GeneralModules.DataControls
{
    public class MultimediaCategoryLookUpEdit : BaseLookUpEdit
    {
        protected override List<IDName> DataSource =>
            MultimediaCategoryDAO.Instance.GetList().Where(p => !p.Inactive).Select(e => new IDName() { ID = e.ID, Name = e.Name }).OrderBy(e => e.Name).ToList();

        protected override string Caption => "Multimedia";
    }
}
