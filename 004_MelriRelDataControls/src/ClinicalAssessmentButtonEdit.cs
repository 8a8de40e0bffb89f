/*
 * Button-edit for clinical assessments. ClinicalAssessmentMgr feeds both the item list and the
 * code lookup, and a quick-add entry keyed by this control's type provides the add form.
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
    public class ClinicalAssessmentButtonEdit : BaseButtonEdit
    {
        protected override object DataSource
        {
            get
            {
                // Maps each assessment to a plain IDNameCode holding only ID, Code and Name. The
                // mapping is deferred, so it runs again each time the result is enumerated.
                return ClinicalAssessmentMgr.GetList().Select(c => new IDNameCode() { ID = c.ID, Code = c.Code, Name = c.Name });          
            }
        }

        protected override INameCodeEntity DoGetEntity(string code)
        {
            // The base control calls this to turn a typed code into one clinical assessment.
            return ClinicalAssessmentMgr.GetSingleByCode(code);

        }

        protected override Func<Form> QuickFormFactory
        {
            get
            {
                // Matches the quick-add entry on the exact type ClinicalAssessmentButtonEdit.
                var pair = L.Get<IQuickAddHelper>().GetQuickAddForms().FirstOrDefault(p => p.Key == typeof(ClinicalAssessmentButtonEdit));
                return pair.Value;
            }
        }

        protected override string FormCaption
        {
            get
            {
                return "Clinical Assessment";
            }
        }


    }
}
