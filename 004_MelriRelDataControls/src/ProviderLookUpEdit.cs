/*
 * Supplies a provider lookup with ID/name pairs from ProviderList, optionally filtered by the
 * Inactive flag and sorted by name.
 */
namespace MelriRel.DataControls
{
    using BussinessManager.ListData;
    using System.Collections.Generic;
    using System.Linq;
    using WinApp.Editors.Controls;
    using WinApp.Objects;

    public class ProviderLookUpEdit : BaseLookUpEdit
    {
        protected override List<IDName> DataSource
        {
            get 
            {
                // Each read of DataSource calls ProviderList.GetList again, so the list is rebuilt
                // every time.
                var list = ProviderList.GetList();
                // A null Inactive keeps every provider; true keeps only inactive ones and false
                // only active ones.
                if (Inactive != null)
                {
                    list = list.Where(p => p.Inactive == Inactive.Value).ToList();
                }
                return list.Select(e => new IDName { ID = e.ID, Name = e.Name }).OrderBy(e => e.Name).ToList();
            }
        }

        protected override string Caption
        {
            get { return "Providers"; }
        }

        public bool? Inactive
        {
            set; get;
        }
    }
}
