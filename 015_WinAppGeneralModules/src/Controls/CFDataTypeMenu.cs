/*
 * Turns each registered custom-field property factory into an ID/name menu entry keyed by its data
 * type.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using WinApp.GeneralModules.Modules.CustomFieldManagement;
using WinApp.Objects;

namespace WinApp.GeneralModules.Controls {
    public class CFDataTypeMenu : DataTypeMenuBase {
        public CFDataTypeMenu(IContainer container) {
            this.InitializeComponent();
            container.Add(this);
        }

        /// <summary>
        /// Every read of this property calls each factory again and drops entries whose DataTypeID
        /// is 0. FID is always 0 and Name comes from the created instance.
        /// </summary>
        protected override List<ID2Name> Menus => CustomFieldPropBase.Factories.Select(x => x()).Where(x => x.DataTypeID != 0).Select(x => new ID2Name { ID = (int)x.DataTypeID, FID = 0, Name = x.Name }).ToList();
    }
}
