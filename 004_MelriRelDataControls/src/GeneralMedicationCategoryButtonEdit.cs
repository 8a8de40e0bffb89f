/*
 * A button editor for general medication categories. It lists categories, resolves a typed code to
 * an entity and opens a quick-add form, if one is registered for this editor type, under the
 * caption "General Medication Categories".
 */
using System.Linq;
using WinApp.Editors.Controls;
using WinApp.DataAccess.Interfaces;
using WinApp.UICommon;
using WinApp.GeneralModules.Interfaces;
using System.Windows.Forms;
using MelriRel.BussinessManager.ListData;
using MelriRel.BussinessManager.Configuration;

namespace MelriRel.DataControls
{
    public class GeneralMedicationCategoryButtonEdit : BaseButtonEdit
    {
        protected override object DataSource
        {
            get
            {
                return GeneralMedicationCategoryList.GetList();
            }
        }

        protected override INameCodeEntity DoGetEntity(string code)
        {
            var entity = GeneralMedicationCategoryMgr.GetSingleByCode(code);
            // The "as" cast gives null when the manager returns something that is not an
            // INameCodeEntity.
            return entity as INameCodeEntity;
        }

        protected override System.Func<Form> QuickFormFactory
        {
            get
            {
                // The quick-add form is found by this editor's type. When none is registered,
                // FirstOrDefault gives a default pair whose Value is null, so no factory is
                // offered.
                return L.Get<IQuickAddHelper>().GetQuickAddForms().FirstOrDefault(p => p.Key == typeof(GeneralMedicationCategoryButtonEdit)).Value;
            }
        }

        protected override string FormCaption => "General Medication Categories";
    }
}
