/*
 * Lets the user pick an allergy by code, or from the list of all allergies. It fills in the base
 * control's hooks: the allergy list to pick from, how a typed code becomes one entity, which
 * quick-add form to open and the caption of the pick form.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using MelriRel.BussinessManager.Guides;
using MelriRel.BussinessManager.ListData;
using WinApp.DataAccess.Interfaces;
using WinApp.Editors.Controls;
using WinApp.GeneralModules.Interfaces;
using WinApp.Objects;
using WinApp.UICommon;

namespace MelriRel.DataControls
{
    public class AllergyButtonEdit : BaseButtonEdit
    {
        protected override object DataSource
        {
            get
            {
              return (AllergyList.GetList());
            }
        }

        protected override Func<Form> QuickFormFactory
        {
            get
            {
                // Takes the Value of the first quick-add entry whose Key is exactly
                // AllergyButtonEdit, so a subclass still gets this class's form.
                var pair = L.Get<IQuickAddHelper>().GetQuickAddForms().FirstOrDefault(p => p.Key == typeof(AllergyButtonEdit));
                return pair.Value;
            }
        }

        protected override INameCodeEntity DoGetEntity(string code)
        {
            // The base control calls this to turn a typed code into one allergy record.
            return AllergyMgr.GetSingleByCode(code);
        }

        protected override string FormCaption
        {
            get
            {
                return "Allergies";
            }
        }
    }
}
