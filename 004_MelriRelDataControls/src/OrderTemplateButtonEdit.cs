/*
 * Configures the base button editor for order templates: the pick list comes from
 * OrderTemplateList, a typed code is resolved through OrderTemplateMgr, and the quick-add form
 * factory is found by this control's type.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MelriRel.BussinessManager.Guides;
using MelriRel.BussinessManager.ListData;
using WinApp.DataAccess.Interfaces;
using WinApp.Editors.Controls;
using WinApp.GeneralModules.Interfaces;
using WinApp.UICommon;

namespace MelriRel.DataControls
{
    public class OrderTemplateButtonEdit : BaseButtonEdit
    {
        protected override object DataSource
        {
            get { return OrderTemplateList.GetList(); }
        }

        protected override INameCodeEntity DoGetEntity(string code)
        {
            return OrderTemplateMgr.GetSingleByCode(code);
        }

        protected override Func<Form> QuickFormFactory
        {
            // Matches the key against the literal type, so a subclass of this control still
            // receives the order-template factory.
            get { return L.Get<IQuickAddHelper>().GetQuickAddForms().FirstOrDefault(p => p.Key == typeof(OrderTemplateButtonEdit)).Value; }
        }

        protected override string FormCaption
        {
            get { return "Order Templates"; }
        }
    }
}
