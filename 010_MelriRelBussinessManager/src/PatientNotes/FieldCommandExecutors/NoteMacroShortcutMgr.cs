// The note macros the editor offers: every fixed note field; custom tab fields come in through their own executors.
using System.Collections.Generic;
using System.Linq;
using MelriRel.DataAccess;
using MelriRel.DataAccess.BizEntities;
using MelriRel.DataAccess.Enums;
using MelriRel.DataAccess.FieldIDs;
using WinApp.GeneralModules.DataAccess.BizEntities;

namespace MelriRel.BussinessManager.Configuration
{
    public static class NoteMacroShortcutMgr
    {
        public static List<NoteMacroShortcutWrapper> GetNoteMacroShortcutWrappers(IDataContextWrapper dc, IList<SlimCustomTab> customTabs)
        {
            return FieldID.GetNoteFieldIDs().Select(x => new NoteMacroShortcutWrapper(x, NoteMacroShortcutType.Fixed)).ToList();
        }
    }
}
