/*
 * Lookup editor listing organisms by ID and name, read through a new DataContextWrapper on every
 * data source access and registered through its repository item.
 */
using MelriRel.DataAccess;
using WinApp.Editors.Controls;
using WinApp.Objects;
using System.Collections.Generic;
using System.Linq;

namespace MelriRel.DataControls
{
    public class OrgnismLookUpEdit : BaseLookUpEdit
    {
        static OrgnismLookUpEdit()
        {
            RepositoryItemOrgnismLookUpEdit.Register();
        }

        protected override List<IDName> DataSource
        {
            get
            {
                // Rows keep the order the data context returns; no sorting is applied here.
                return new DataContextWrapper(false).Organisms.Select(x => new IDName(x.ID, x.Name)).ToList();
            }
        }

        protected override string Caption
        {
            get
            {
                return "Orgnism";
            }
        }

        public override string EditorTypeName => RepositoryItemOrgnismLookUpEdit.EditorName;
    }
}
