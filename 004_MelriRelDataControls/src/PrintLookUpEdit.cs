/*
 * Lookup editor over the constant print options, captioned "Print Options". The options are sorted
 * by ID rather than by name.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.XtraEditors.Repository;
using MelriRel.BussinessManager.ListData;
using MelriRel.DataAccess;
using WinApp.Editors.Controls;
using WinApp.Objects;
using WinApp.UICommon;

namespace MelriRel.DataControls
{
    public class PrintLookUpEdit : BaseLookUpEdit
    {
        protected override List<IDName> DataSource
        {
            get {

                // OrderBy builds a new sorted sequence, so the shared ConstantList.PrintOptions
                // collection itself keeps its order.
                return

                                            ConstantList.PrintOptions
                                            .OrderBy(e => e.ID)
                                            .ToList()
                ;
            }
        }

        protected override string Caption
        {
            get { return "Print Options"; }
        }
    }
}
