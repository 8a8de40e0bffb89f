/*
 * Offers the VFC funding source constants as a name-sorted lookup list.
 */
using System.Collections.Generic;
using System.Linq;
using WinApp.Editors.Controls;
using WinApp.Objects;
using MelriRel.DataAccess;

namespace MelriRel.DataControls
{
    public class VFCFundingSourceLookUpEdit : BaseLookUpEdit
	{
		protected override List<IDName> DataSource
		{
            // OrderBy builds a new sorted list, leaving ConstantList.VFCFundingSource in its own
            // order.
            get { return ConstantList.VFCFundingSource.OrderBy(c => c.Name).ToList(); }
		}

		protected override string Caption
		{
            get { return "VFC Funding Source"; }
		}
   }
}
