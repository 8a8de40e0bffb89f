/*
 * Feeds a relationship lookup with the ID/name pairs from RelationshipEntity.IDNames, sorted by
 * name into a new list on every read, under the caption Relationships.
 */
namespace MelriRel.DataControls
{
    using DataAccess.BizEntities;
    using System.Collections.Generic;
    using System.Linq;
    using WinApp.Editors.Controls;
    using WinApp.Objects;

    public class RelationshipLookUpEdit : BaseLookUpEdit
    {
        protected override List<IDName> DataSource
        {
            get { return RelationshipEntity.IDNames.OrderBy(e => e.Name).ToList(); }
        }

        protected override string Caption
        {
            get { return "Relationships"; }
        }
    }
}
