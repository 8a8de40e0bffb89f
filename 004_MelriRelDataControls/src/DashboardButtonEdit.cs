/*
 * Backs a button editor for dashboards by overriding the members the base editor asks for: the
 * list to pick from, a lookup by code, a quick-add form factory fetched through L.Get, and the
 * caption.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using WinApp.DataAccess.Interfaces;
using WinApp.Editors.Controls;
using WinApp.GeneralModules.Interfaces;
using WinApp.Objects;
using MelriRel.BussinessManager.ListData;
using MelriRel.DataAccess.Entities;
using MelriRel.BussinessManager.Tools;
using WinApp.UICommon;

namespace MelriRel.DataControls
{
    public class DashboardButtonEdit : BaseButtonEdit
    {
        protected override object DataSource
        {
            // The list is rebuilt on each read and drops dashboards flagged Inactive, so those
            // cannot be chosen from this editor.
            get { return DashboardList.GetList().Where(p => !p.Inactive).ToList(); }
        }

        protected override INameCodeEntity DoGetEntity(string code)
        {
            return DashboardMgr.GetSingleByCode(code);
        }

        protected override Func<Form> QuickFormFactory
        {
            // Looks up the quick-add form registered under this editor's own type.
            get { return L.Get<IQuickAddHelper>().GetQuickAddForms().FirstOrDefault(p => p.Key == typeof(DashboardButtonEdit)).Value; }
        }

        protected override string FormCaption { get { return "Dashboards"; } }
    }
}
