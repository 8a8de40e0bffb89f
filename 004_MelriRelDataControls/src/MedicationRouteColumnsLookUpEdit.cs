/*
 * Provides a lookup editor for medication routes. Each time the list is read, it is loaded from a
 * new data context, with each route's SnomedCode shown as its code.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using MelriRel.DataAccess.DrFirstTool;
using WinApp.Editors.Controls;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MelriRel.DataAccess;
using WinApp.DataAccess.Interfaces;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.Objects;
using WinApp.UICommon;
using DevExpress.XtraEditors.Registrator;
using System.Windows.Forms;

namespace MelriRel.DataControls
{ 
    public class MedicationRouteColumnsLookUpEdit : BaseIDCodeNameLookUpEdit
    {

        protected override string Caption => "Route";
        /// <summary>
        /// Creates a new context on every read, maps each route to ID, Name and SnomedCode, and
        /// sorts the result by Name.
        /// </summary>
        protected override List<IDNameCode> DataSource => L.Get<IDataContextWrapperFactory>().Create().Routes.Select(e => new IDNameCode { ID = e.ID, Name = e.Name, Code = e.SnomedCode }).OrderBy(e => e.Name).ToList();
        
    }
}
