/*
 * Builds ID/name lists of providers and of referring physicians that have direct email.
 */
using System.Collections.Generic;
using System.Linq;
using MelriRel.BussinessManager.ListData;
using MelriRel.DataAccess.Entities;
using WinApp;
using WinApp.GeneralModules.Interfaces;
using WinApp.Objects;

namespace MelriRel.DataControls.GeneralModuleHelpers
{
    public class ProviderHelper : IProviderHelper
    {
        public List<IDName> GetProviderNames(IGetSequenceNumber dc)
        {
            // All vProvider rows are returned, including inactive ones, in the order the context
            // yields them.
            return dc.GetEntities<vProvider>().Select(x => new IDName { ID = x.ID, Name = x.NAME }).ToList();
        }

        public List<IDName> GetDirectEmailProviderNames()
        {
            // Inactive entries are dropped first, and the projected names are then sorted
            // ascending.
            return ProviderList.GetListByDirectEmail()
                .Where(p => !p.Inactive)
                .Select(e => new IDName {ID = e.ID, Name = e.Name})
                .OrderBy(e => e.Name)
                .ToList();
        }
        
        public List<IDName> GetDirectEmailReferringPhysicianNames()
        {
            // Uses the same filtering and ordering as the provider list above.
            return ReferringPhysicianList.GetListByDirectEmail()
                .Where(p => !p.Inactive)
                .Select(e => new IDName {ID = e.ID, Name = e.Name})
                .OrderBy(e => e.Name)
                .ToList();
        }
    }
}
