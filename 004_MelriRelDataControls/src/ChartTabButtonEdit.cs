/*
 * Button-edit for chart tabs. It builds its items from ChartTabMgr instead of a list class, and
 * uses the same manager to resolve a typed code and a quick-add entry to create new tabs.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MelriRel.BussinessManager.Configuration;
using MelriRel.BussinessManager.ListData;
using WinApp.DataAccess.Interfaces;
using WinApp.Editors.Controls;
using WinApp.GeneralModules.Interfaces;
using WinApp.Objects;
using WinApp.UICommon;

namespace MelriRel.DataControls
{
    public class ChartTabButtonEdit : BaseButtonEdit
    {
        protected override object DataSource
        {
            get
            {
                // GetList runs when the property is read, but Select is deferred: the mapping to
                // IDNameCode, which keeps only ID, Code and Name, runs each time the base control
                // enumerates the result.
                return ChartTabMgr.GetList().Select(c => new IDNameCode() { ID = c.ID, Code = c.Code, Name = c.Name });    
            }
        }

        protected override INameCodeEntity DoGetEntity(string code)
        {
            // The base control calls this to turn a typed code into one chart tab.
            return ChartTabMgr.GetSingleByCode(code);
        }

        protected override Func<Form> QuickFormFactory
        {
            get
            {
                // Matches the quick-add entry on the exact type ChartTabButtonEdit.
                var pair = L.Get<IQuickAddHelper>().GetQuickAddForms().FirstOrDefault(p => p.Key == typeof(ChartTabButtonEdit));
                return pair.Value;
            }
        }

        protected override string FormCaption
        {
            get
            {
                return "Chart Tabs";
            }
        }
    }
}
