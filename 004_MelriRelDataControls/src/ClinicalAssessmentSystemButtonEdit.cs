/*
 * Button-edit for clinical assessment systems. Items are mapped from ClinicalAssessmentSystemMgr
 * to IDNameCode, and code lookup runs against a new data context. The quick-add form is chosen by
 * the runtime type, unlike the sibling controls, which match a fixed type.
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
using MelriRel.DataAccess;

namespace MelriRel.DataControls
{
    public class ClinicalAssessmentSystemButtonEdit : BaseButtonEdit
    {
        protected override object DataSource
        {
            get
            {
                // Select is deferred, so the mapping to IDNameCode runs when the base control
                // enumerates the result, not when this property is read.
                return ClinicalAssessmentSystemMgr.GetList().Select(p => new IDNameCode() { ID = p.ID, Name = p.Name, Code = p.Code });                
            }
        }

        protected override INameCodeEntity DoGetEntity(string code)
        {
            // Each lookup creates a new context with Create(false) and passes it to the manager
            // together with the typed code.
            return ClinicalAssessmentSystemMgr.GetSingleByCode(L.Get<IDataContextWrapperFactory>().Create(false), code);
        }

        protected override Func<Form> QuickFormFactory
        {
            get
            {
                // Uses this.GetType(), so a subclass looks up the quick-add entry registered for
                // its own type and not for this class.
                var pair = L.Get<IQuickAddHelper>().GetQuickAddForms().FirstOrDefault(p => p.Key == this.GetType());
                return pair.Value;
            }
        }

        protected override string FormCaption
        {
            get
            {
                return "Clinical Assessment System";
            }
        }
    }
}
