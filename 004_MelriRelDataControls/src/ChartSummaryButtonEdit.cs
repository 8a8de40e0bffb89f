/*
 * Button-edit for chart summaries: it supplies ChartSummaryList as the items and ChartSummaryMgr
 * for code lookup. It does not override FormCaption, so the pick form keeps the base control's
 * caption.
 */
using System;
using System.Windows.Forms;
using MelriRel.BussinessManager.Configuration;
using MelriRel.BussinessManager.ListData;
using WinApp.DataAccess.Interfaces;
using WinApp.Editors.Controls;
using WinApp.GeneralModules.Interfaces;
using WinApp.UICommon;
using System.Linq;

namespace MelriRel.DataControls
{
    public class ChartSummaryButtonEdit : BaseButtonEdit
    {
        protected override object DataSource
        {
            get
            {
                return (ChartSummaryList.GetList());
            }
        }

        protected override INameCodeEntity DoGetEntity(string code)
        {
            return ChartSummaryMgr.GetSingleByCode(code);
        }

        protected override Func<Form> QuickFormFactory
        {
            get
            {
                // Looks for the quick-add entry whose Key is exactly ChartSummaryButtonEdit and
                // returns that entry's Value as the form factory.
                var pair = L.Get<IQuickAddHelper>().GetQuickAddForms().FirstOrDefault(p => p.Key == typeof(ChartSummaryButtonEdit));
                return pair.Value;
            }
        }
    }
}
