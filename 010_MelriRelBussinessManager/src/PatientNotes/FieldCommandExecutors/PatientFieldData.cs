/*
 * Loads once per patient the data that field executor builders share: every custom tab, the
 * patient's orders and the note macro shortcuts. Builders read it through their patient field data
 * instead of querying again.
 */
using System.Collections.Generic;
using System.Linq;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.DataAccess;
using MelriRel.DataAccess.Entities;
using MelriRel.BussinessManager.Configuration;
using MelriRel.DataAccess.BizEntities;
using WinApp.GeneralModules.DataAccess.BizEntities;
using WinApp.UICommon;

namespace MelriRel.BussinessManager.PatientNotes.FieldCommandExecutors
{
    /// <summary>
    /// 里面存放每一类需要Reload的数据
    /// </summary>
    public sealed class PatientFieldData
    {
        /// <summary>
        /// Private, so instances come only from CreateInstance.
        /// </summary>
        private PatientFieldData(IList<SlimCustomTab> customTabs, IList<PatientOrder> patientOrders, List<NoteMacroShortcutWrapper> noteMacroShortcuts)
        {
            CustomTabs = customTabs;
            PatientOrders = patientOrders;
            NoteMacroShortcuts = noteMacroShortcuts;
        }

        public IList<SlimCustomTab> CustomTabs { get; private set; }
        public IList<PatientOrder> PatientOrders { get; private set; }
        public List<NoteMacroShortcutWrapper> NoteMacroShortcuts { get; private set; }

        public static PatientFieldData CreateInstance(IDataContextWrapper dc, int patientID)
        {
            var customTabs = L.Get<ISlimCustomTabFactory>().GetList(dc);
            // The false argument is passed as given to PatientOrderMgr; ToList takes a snapshot of
            // the orders.
            var patientOrders = PatientOrderMgr.GetList(dc, patientID, false).ToList();
            // The shortcuts are derived from the custom tabs loaded just above, so the tabs must
            // be fetched first.
            var noteMacroShortcuts = NoteMacroShortcutMgr.GetNoteMacroShortcutWrappers(dc, customTabs);
            return new PatientFieldData(customTabs, patientOrders, noteMacroShortcuts);
        }
    }
}
