/*
 * A button editor for lab names. It supplies the list of names, resolves a code to its entity and
 * looks up a quick-add form under the caption "Lab Names".
 */
using System.Linq;
using WinApp.Editors.Controls;
using WinApp.DataAccess.Interfaces;
using WinApp.UICommon;
using WinApp.GeneralModules.Interfaces;
using System.Windows.Forms;
using MelriRel.BussinessManager.ListData;
using MelriRel.BussinessManager.Guides;

namespace MelriRel.DataControls
{
    public class LabNameButtonEdit : BaseButtonEdit
    {
        protected override object DataSource
        {
            get
            {
                return LabNameList.GetList();
            }
        }

        protected override INameCodeEntity DoGetEntity(string code)
        {
            var entity = LabNameMgr.GetSingleByCode(code);
            // The manager's result is passed through an "as" cast, so a result that is not an
            // INameCodeEntity becomes null.
            return entity as INameCodeEntity;
        }

        protected override System.Func<Form> QuickFormFactory
        {
            get
            {
                // The form is matched on this exact editor type. With no match, the default
                // key-value pair makes the factory null.
                return L.Get<IQuickAddHelper>().GetQuickAddForms().FirstOrDefault(p => p.Key == typeof(LabNameButtonEdit)).Value;
            }
        }

        protected override string FormCaption => "Lab Names";
    }
}
