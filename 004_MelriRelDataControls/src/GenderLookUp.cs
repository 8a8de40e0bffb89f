/*
 * Gives a lookup editor the caption "Gender". It overrides no data source here, so its items come
 * from whatever BaseLookUpEdit supplies.
 */
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using WinApp.DataAccess.Interfaces;
using WinApp.Editors.Controls;
using WinApp.Editors.DXUtil;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.Objects;
using WinApp.UICommon;
using MelriRel.BussinessManager;
using MelriRel.DataAccess;

namespace MelriRel.DataControls
{
    public class GenderLookUp : BaseLookUpEdit
    {
        protected override string Caption
        {
            get { return "Gender"; }
        }
    }
}
