/*
 * Lookup editor that binds the super bill follow-up units from the constant list itself. Each unit
 * string is used as both code and name, under the caption "Follow up Unit".
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors;
using WinApp.Editors.Controls;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.Objects;
using MelriRel.DataAccess;

namespace MelriRel.DataControls
{
    public class SuperBillFollowupLookUpEdit : BaseLookUpEdit
    {
        #region Public Methods and Operators

        /// <summary>
        /// Overrides the base binding instead of supplying DataSource and Caption, so the code/name
        /// list can be bound directly.
        /// </summary>
        protected override void BindDataSourceCore()
        {
            IList<NameCode> dataSource =
                ConstantList.SuperBillFollowupUnits.Select(x => new NameCode(x, x)).ToList();
            this.BindDDL(dataSource, "Code", "Name", "Follow up Unit");
        }

        #endregion
    }
}
