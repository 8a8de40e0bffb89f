/*
 * Lookup of allergy reactions, read straight from a data context rather than through a manager
 * class.
 */
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using WinApp.Editors.Controls;
using WinApp.Objects;
using WinApp.UICommon;

namespace MelriRel.DataControls
{
    public class AllergyReactionLookUpEdit : BaseLookUpEdit
    {
        protected override List<IDName> DataSource
        {
            // Each read creates a fresh context with Create(false), maps reactions to IDName,
            // sorts them by name and builds the list with ToList, so the list shows the data as it
            // stands at that read.
            get { return L.Get<IDataContextWrapperFactory>().Create(false).AllergyReactions.Select(e => new IDName() { ID = e.ID, Name = e.Name }).OrderBy(e => e.Name).ToList(); }
        }

        protected override string Caption
        {
            get
            {
                return "Reactions";
            }
        }
    }
}
