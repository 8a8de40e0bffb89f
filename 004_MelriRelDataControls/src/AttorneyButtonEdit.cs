/*
 * Lets the user pick an attorney, by code or from the attorney list. The base control's hooks
 * supply the list, turn a typed code into an AttorneyMgr entity, find a quick-add form and give
 * the pick form a caption.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using MelriRel.BussinessManager.Dictionaries;
using MelriRel.BussinessManager.ListData;
using WinApp.DataAccess.Interfaces;
using WinApp.Editors.Controls;
using WinApp.GeneralModules.Interfaces;
using WinApp.UICommon;

namespace MelriRel.DataControls
{
    /// <summary>
    /// The designer toolbox takes this control's icon from the AttorneyButtonEdit.bmp resource next
    /// to this type.
    /// </summary>
    [ToolboxBitmap(typeof(AttorneyButtonEdit), "AttorneyButtonEdit.bmp")]
    public class AttorneyButtonEdit : BaseButtonEdit
    {

        protected override object DataSource
        {
            get
            {
                return (AttorneyList.GetList());
            }
        }


        protected override INameCodeEntity DoGetEntity(string code)
        {
            // The base control calls this to turn a typed code into one attorney record.
            return AttorneyMgr.GetSingleByCode(code);
        }

        protected override Func<Form> QuickFormFactory
        {
            get
            {
                // Matches on typeof(AttorneyButtonEdit) and not on the runtime type, so a subclass
                // would still open the attorney quick-add form.
                var pair = L.Get<IQuickAddHelper>().GetQuickAddForms().FirstOrDefault(p => p.Key == typeof(AttorneyButtonEdit));
                return pair.Value;
            }
        }

        protected override string FormCaption
        {
            get
            {
                return "Attorneys";
            }
        }
    }
}
