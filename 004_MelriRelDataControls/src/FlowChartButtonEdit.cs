/*
 * Configures the base button editor for flow charts: the pick list comes from FlowChartList, a
 * typed code is resolved through FlowChartMgr, and the quick-add form factory is found by this
 * control's type.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MelriRel.BussinessManager.Configuration;
using MelriRel.BussinessManager.ListData;
using WinApp.DataAccess.Interfaces;
using WinApp.Editors.Controls;
using WinApp.GeneralModules.Interfaces;
using WinApp.UICommon;

namespace MelriRel.DataControls
{
    public class FlowChartButtonEdit : BaseButtonEdit
    {
        protected override object DataSource
        {
            get { return FlowChartList.GetList(); }
        }

        protected override INameCodeEntity DoGetEntity(string code)
        {
            return FlowChartMgr.GetSingleByCode(code);
        }

        protected override Func<Form> QuickFormFactory
        {
            // Matches the key against the literal type, so a subclass of this control still
            // receives the flow-chart factory.
            get { return L.Get<IQuickAddHelper>().GetQuickAddForms().FirstOrDefault(p => p.Key == typeof(FlowChartButtonEdit)).Value; }
        }

        protected override string FormCaption
        {
            get { return "Flow Charts"; }
        }
    }
}
