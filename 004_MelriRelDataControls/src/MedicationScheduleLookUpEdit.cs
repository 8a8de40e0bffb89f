/*
 * Provides a lookup editor that fills its drop-down from the constant medication schedule list
 * once the control has loaded.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Registrator;
using DevExpress.XtraEditors.Repository;
using MelriRel.DataAccess.DrFirstTool;
using MelriRel.DataAccess.Entities;
using WinApp.DataAccess;
using WinApp.DataAccess.Interfaces;
using WinApp.Editors.Controls;
using WinApp.Editors.DXUtil.Extensions;
using WinApp.GeneralModules.Interfaces;
using WinApp.Objects;
using WinApp.UICommon;

namespace MelriRel.DataControls
{
    public class MedicationScheduleLookUpEdit : LookUpEdit
    {
        protected override void OnLoaded()
        {
            base.OnLoaded();
            // Skips binding at design time, so the designer never touches the data access layer.
            if (DesignMode) return;
            // Passes the ID and Name member names, taken by nameof from MedicationScheduleList,
            // along with the "Schedule" caption.
            this.BindDDL(MelriRel.DataAccess.DrFirstTool.DrFirstConstantList.MedicationSchedules, nameof(MedicationScheduleList.ID), nameof(MedicationScheduleList.Name), "Schedule");
        }
    }
}
