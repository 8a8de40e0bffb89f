/*
 * Lookup editor whose items come from the diagnosis category manager. The manager reads from a
 * data context created through the service locator, and each category is mapped to an ID/name
 * pair.
 */
using System.Collections.Generic;
using System.Linq;
using WinApp.Editors.Controls;
using WinApp.UICommon;
using WinApp.Objects;
using MelriRel.DataAccess;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.DataAccess.Entities;

namespace MelriRel.DataControls
{
        public class DiagnosisCategoriesLookUpEdit : BaseLookUpEdit
        {
            /// <summary>
            /// Each read creates a new data context and queries it again, and this expression
            /// applies no ordering.
            /// </summary>
            protected override List<IDName> DataSource => DiagnosisCategoriesMgr.GetList(L.Get<IDataContextWrapperFactory>().Create(false)).Select(f => new IDName(f.ID, f.Name)).ToList();

            protected override string Caption => "Diagnosis Categories";
        }
}
