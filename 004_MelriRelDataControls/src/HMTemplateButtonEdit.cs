/*
 * Configures the base button editor for HM guide templates: the pick list comes from
 * HMTemplateList, a typed code is resolved through HMTemplateMgr, and the quick-add form factory
 * is found by this control's type.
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
    public class HMTemplateButtonEdit : BaseButtonEdit
    {
        protected override object DataSource
        {
            get { return HMTemplateList.GetList(); }
        }

        protected override INameCodeEntity DoGetEntity(string code)
        {
            return HMTemplateMgr.GetSingleByCode(code);
        }

        protected override Func<Form> QuickFormFactory
        {
            // Matches the key against the literal type, so a subclass of this control still
            // receives the HM template factory.
            get { return L.Get<IQuickAddHelper>().GetQuickAddForms().FirstOrDefault(p => p.Key == typeof(HMTemplateButtonEdit)).Value; }
        }

        protected override string FormCaption
        {
            get { return "HM Guides"; }
        }
    }
}
