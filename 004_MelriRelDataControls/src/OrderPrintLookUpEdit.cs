/*
 * Lookup editor offering print layouts of the order type, queried from the general-modules data
 * context each time the data source is read.
 */
using System.Collections.Generic;
using System.Linq;
using WinApp.GeneralModules;
using WinApp.GeneralModules.DataAccess;
using WinApp.GeneralModules.DataAccess.Entities;
using WinApp.GeneralModules.DataAccess.Enums;
using WinApp.Editors.Controls;
using WinApp.Objects;
using WinApp.UICommon;

namespace MelriRel.DataControls
{
    public class OrderPrintLookUpEdit : BaseLookUpEdit
    {
        protected override List<IDName> DataSource
        {
            get
            {
                return GetPrintOrder();
            }
        }
        protected override string Caption
        {
            get
            {
                return "Order From";
            }
        }

        /// <summary>
        /// Resolves the factory through L, opens a new context, and keeps layouts whose Type string
        /// equals the Order enum member's name, projecting each to ID and Name; an empty list
        /// results when none match.
        /// </summary>
        private static List<IDName> GetPrintOrder()
        {
            var list = (from p in L.Get<IGMDataContextWrapperFactory>().Create().GetEntities<PrintLayout>()
                        where p.Type == PrintLayoutType.Order.ToString()
                        select new IDName
                        {
                            ID = p.ID,
                            Name = p.Name,
                        })
                       .ToList();
            return list;
        }
    }
}
